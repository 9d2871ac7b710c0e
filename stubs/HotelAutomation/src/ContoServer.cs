// Stands in for the Conto (bill) object of the Hotel automation server (Hotel.Conto) and its
// lines (Hotel.LineaConto): lines added by hand or read from the table set in Tavolo, the
// customer, the total; Stampa records the document in DOCUMENTI/DOCUMENTI_RIGHE and returns its number.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Hotel;

namespace HotelAutomationServer
{
    public sealed class ContoServer
    {
        private readonly ServerHotel _server;
        private readonly List<LineaContoServer> _linee = new List<LineaContoServer>();
        private int _tavolo;
        private int _numDoc;
        private string _cliente = "";
        private string _codFisc = "";
        private string _partIva = "";

        internal ContoServer(ServerHotel server)
        {
            _server = server;
            TipoDoc = TipoDocumento.docRicevuta;
            Note = "";
        }

        public TipoDocumento TipoDoc { get; set; }
        public string Note { get; set; }
        public int IdCliente { get; set; }

        public int NumDoc
        {
            get { return _numDoc; }
        }

        /// <summary>Impostare il tavolo porta nel conto le sue righe confermate.</summary>
        public int Tavolo
        {
            get { return _tavolo; }
            set
            {
                Risultato res = _server.Db.Esegui(_server.SchemaAzienda, "SELECT ID, PIATTO, DESCR, QUANT, PREZZO, RIFCONTO FROM MOVTAV WHERE TAVOLO = @p0 ORDER BY SEQ, ID", value);
                _server.LeggiTavolo(value, "CODICE");
                _tavolo = value;
                _linee.Clear();
                foreach (object[] r in res.Righe)
                {
                    _linee.Add(new LineaContoServer((int)r[0], (int)r[1], (string)r[2], (double)(decimal)r[3], (decimal)r[4], 0, false, (string)r[5]));
                }
            }
        }

        public int AddLinea(int Id, int Piatto, string descrizione, double Quant, decimal Prezzo, int IdMovColleg, bool IsCompPMix, string RifConto, int CodPiattoKit, int Omaggio, int IdCameriere, string Note, int OrigineOmaggio)
        {
            _linee.Add(new LineaContoServer(Id, Piatto, descrizione, Quant, Prezzo, IdMovColleg, IsCompPMix, RifConto));
            return _linee.Count - 1;
        }

        public LineaConto get_Linea(int Index)
        {
            return ComStandIn.Crea<LineaConto>(Linea(Index));
        }

        private LineaContoServer Linea(int index)
        {
            if (index < 0 || index >= _linee.Count)
            {
                throw new COMException(String.Format("Linea {0} inesistente", index));
            }
            return _linee[index];
        }

        public int CountLinee
        {
            get { return _linee.Count; }
        }

        public void RemoveLinea(int Index)
        {
            _linee.Remove(Linea(Index));
        }

        public void ModificaLinea(int Index, double Quant)
        {
            Linea(Index).Quant = Quant;
        }

        public void ClearLinee()
        {
            _linee.Clear();
        }

        public decimal TotaleConto
        {
            get { return _linee.Sum(l => Math.Round((decimal)l.Quant * l.Prezzo, 2)); }
        }

        public void SetCliente(int Id, string Cognome, string nome, string Indirizzo, string Cap, string Citta, string Provincia, string Nazione, string PartIva, string CodFisc,
            string Telefono, string Cellulare, int Tessera, string Sesso, bool Privacy, bool Marketing, bool TerzeParti, string EMailPEC)
        {
            IdCliente = Id;
            _cliente = ((Cognome ?? "") + " " + (nome ?? "")).Trim();
            _partIva = PartIva ?? "";
            _codFisc = CodFisc ?? "";
        }

        public string CodiceFiscale
        {
            get { return _codFisc; }
            set { _codFisc = value ?? ""; }
        }

        public string PartitaIVA
        {
            get { return _partIva; }
            set { _partIva = value ?? ""; }
        }

        public int Stampa
        {
            get
            {
                if (_linee.Count == 0)
                {
                    throw new COMException("Conto senza righe");
                }
                if (TipoDoc == TipoDocumento.docFattura && _cliente == "")
                {
                    throw new COMException("La fattura richiede il cliente");
                }
                _numDoc = Convert.ToInt32(_server.ValoreAzienda("INSERT INTO DOCUMENTI (TIPODOC, DATADOC, TAVOLO, IDCLIENTE, CLIENTE, CODFISC, PARTIVA, NOTE, TOTALE) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8) RETURNING NUMDOC",
                    (int)TipoDoc, _server.DataCorrente, _tavolo, IdCliente, _cliente, _codFisc, _partIva, Note ?? "", TotaleConto));
                for (int i = 0; i < _linee.Count; i++)
                {
                    _server.EseguiAzienda("INSERT INTO DOCUMENTI_RIGHE (NUMDOC, RIGA, PIATTO, DESCR, QUANT, PREZZO) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                        _numDoc, i + 1, _linee[i].Piatto, _linee[i].descrizione, (decimal)_linee[i].Quant, _linee[i].Prezzo);
                }
                return _numDoc;
            }
        }
    }

    public sealed class LineaContoServer
    {
        internal LineaContoServer(int id, int piatto, string descrizione, double quant, decimal prezzo, int idMovColleg, bool isCompPMix, string rifConto)
        {
            Id = id;
            Piatto = piatto;
            this.descrizione = descrizione ?? "";
            Quant = quant;
            Prezzo = prezzo;
            IdMovColleg = idMovColleg;
            IsCompPMix = isCompPMix;
            RifConto = rifConto ?? "";
        }

        public int Id { get; private set; }
        public int Piatto { get; private set; }
        public string descrizione { get; private set; }
        public double Quant { get; internal set; }
        public decimal Prezzo { get; private set; }
        public int IdMovColleg { get; private set; }
        public bool IsCompPMix { get; private set; }
        public string RifConto { get; private set; }
    }
}
