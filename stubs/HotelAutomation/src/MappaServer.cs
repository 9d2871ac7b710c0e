// Stands in for the table map and the destinations of the Hotel automation server (Hotel.Mappa,
// Hotel.Zona, Hotel.Destinazioni, Hotel.Destinazione): zones from ZONE, the tables of each zone
// from TAVOLI, destinations (workstations, printers, waiters) from DESTINAZIONI.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Hotel;

namespace HotelAutomationServer
{
    public sealed class MappaServer
    {
        private readonly ServerHotel _server;
        private readonly List<object[]> _zone;

        internal MappaServer(ServerHotel server)
        {
            _server = server;
            _zone = server.Db.Esegui(server.SchemaAzienda, "SELECT ID, DESCRIZIONE FROM ZONE ORDER BY ID").Righe;
        }

        public int CountZone
        {
            get { return _zone.Count; }
        }

        public Zona get_Zona(int Index)
        {
            if (Index < 0 || Index >= _zone.Count)
            {
                throw new COMException(String.Format("Zona {0} inesistente", Index));
            }
            return ComStandIn.Crea<Zona>(new ZonaServer((int)_zone[Index][0], (string)_zone[Index][1]));
        }

        public int GetZonaOggetto(int idOggetto)
        {
            object zona = _server.LeggiTavolo(idOggetto, "ZONA");
            return zona is DBNull ? -1 : (int)zona;
        }

        /// <summary>Una riga per zona: id;descrizione;codici dei tavoli separati da virgole.</summary>
        public override string ToString()
        {
            List<object[]> tavoli = _server.Db.Esegui(_server.SchemaAzienda, "SELECT ZONA, CODICE FROM TAVOLI ORDER BY CODICE").Righe;
            return String.Join("\r\n", _zone.Select(z => String.Format("{0};{1};{2}", z[0], z[1],
                String.Join(",", tavoli.Where(t => Equals(t[0], z[0])).Select(t => t[1].ToString()).ToArray()))).ToArray());
        }
    }

    public sealed class ZonaServer
    {
        internal ZonaServer(int id, string descrizione)
        {
            Id = id;
            this.descrizione = descrizione;
        }

        public int Id { get; private set; }
        public string descrizione { get; private set; }
    }

    public sealed class DestinazioniServer
    {
        private readonly List<Destinazione> _destinazioni;

        internal DestinazioniServer(List<Destinazione> destinazioni)
        {
            _destinazioni = destinazioni;
        }

        public int Count
        {
            get { return _destinazioni.Count; }
        }

        public Destinazione get_Item(int Index)
        {
            return _destinazioni[Index];
        }
    }

    public sealed class DestinazioneServer
    {
        internal DestinazioneServer(int id, string descrizione, TipoDestMessaggio tipo)
        {
            Id = id;
            this.descrizione = descrizione;
            Tipo = tipo;
        }

        public int Id { get; private set; }
        public string descrizione { get; private set; }
        public TipoDestMessaggio Tipo { get; private set; }
    }
}
