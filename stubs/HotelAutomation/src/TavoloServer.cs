// Stands in for the Tavolo object of the Hotel automation server (Hotel.Tavolo): Apri locks the
// table for the logged-in user and reads its header, AggiungiPiatto queues order lines that
// Conferma writes to MOVTAV (advancing the course sequence when AvanzaSeq), Chiudi unlocks it,
// Azzera empties it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Hotel;

namespace HotelAutomationServer
{
    public sealed class TavoloServer
    {
        private readonly ServerHotel _server;
        private readonly int _codice;
        private readonly List<object[]> _righe = new List<object[]>();
        private bool _aperto;
        private int _progrSeq;

        internal TavoloServer(ServerHotel server, int codice)
        {
            _server = server;
            _codice = codice;
        }

        public int codice
        {
            get { return _codice; }
        }

        public int Cameriere { get; set; }
        public int Listino { get; set; }
        public int Persone { get; set; }
        public string Note { get; set; }
        public bool AvanzaSeq { get; set; }

        public int ProgrSeq
        {
            get { return _progrSeq; }
        }

        public int Seq
        {
            get { return AvanzaSeq ? _progrSeq + 1 : Math.Max(_progrSeq, 1); }
        }

        private void ControllaAperto()
        {
            if (!_aperto)
            {
                throw new COMException(String.Format("Tavolo {0} non aperto", _codice));
            }
        }

        public void Apri()
        {
            string utente = _server.Utente;
            if (_server.EseguiAzienda("UPDATE TAVOLI SET LOCKEDBY = @p1 WHERE CODICE = @p0 AND (LOCKEDBY IS NULL OR LOCKEDBY = @p1)", _codice, utente) == 0)
            {
                throw new COMException(String.Format("Tavolo {0} aperto da {1}", _codice, _server.LeggiTavolo(_codice, "LOCKEDBY")));
            }
            Risultato res = _server.Db.Esegui(_server.SchemaAzienda, "SELECT CAMERIERE, LISTINO, PERSONE, NOTE, AVANZSEQ, PROGRSEQ FROM TAVOLI WHERE CODICE = @p0", _codice);
            object[] t = res.Righe[0];
            Cameriere = (int)t[0];
            Listino = (int)t[1];
            Persone = (int)t[2];
            Note = Convert.ToString(t[3]);
            AvanzaSeq = (string)t[4] == "S";
            _progrSeq = (int)t[5];
            _righe.Clear();
            _aperto = true;
        }

        public void AggiungiPiatto(int Id, int Piatto, string Descr, double Quant, int Seq, decimal Prezzo, TipoStampaComanda TipoStampa, string Card, int IdPoolMenu, bool IsCompPMix,
            string RifConto, string ImgData, int CodPiattoKit, int Prioritario, int Omaggio, string Note, int OrigineOmaggio, int ExternalLineId, int AyceTypeId)
        {
            ControllaAperto();
            if (Convert.ToInt32(_server.ValoreAzienda("SELECT COUNT(*) FROM PIATTI WHERE CODICE = @p0", Piatto)) == 0)
            {
                throw new COMException(String.Format("Piatto {0} inesistente", Piatto));
            }
            _righe.Add(new object[] { Piatto, Descr ?? "", (decimal)Quant, Seq > 0 ? Seq : this.Seq, Prezzo, (int)TipoStampa, Card ?? "", IdPoolMenu, RifConto ?? "", Note ?? "" });
        }

        public void Conferma()
        {
            ControllaAperto();
            foreach (object[] riga in _righe)
            {
                _server.EseguiAzienda("INSERT INTO MOVTAV (TAVOLO, PIATTO, DESCR, QUANT, SEQ, PREZZO, TIPOSTAMPA, CARD, IDPOOLMENU, RIFCONTO, NOTE, CAMERIERE) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                    _codice, riga[0], riga[1], riga[2], riga[3], riga[4], riga[5], riga[6], riga[7], riga[8], riga[9], Cameriere);
            }
            if (_righe.Count > 0)
            {
                _progrSeq = Seq;
            }
            _server.EseguiAzienda("UPDATE TAVOLI SET CAMERIERE = @p1, LISTINO = @p2, PERSONE = @p3, NOTE = @p4, AVANZSEQ = @p5, PROGRSEQ = @p6 WHERE CODICE = @p0",
                _codice, Cameriere, Listino, Persone, Note ?? "", AvanzaSeq ? "S" : "N", _progrSeq);
            _righe.Clear();
        }

        public void Chiudi()
        {
            if (_aperto)
            {
                _server.EseguiAzienda("UPDATE TAVOLI SET LOCKEDBY = NULL WHERE CODICE = @p0 AND LOCKEDBY = @p1", _codice, _server.Utente);
            }
            _righe.Clear();
            _aperto = false;
        }

        public void Azzera(bool liberaTavolo, bool inviaComande, int idMotivoStorno, string descMotivoStorno, bool filtraRifConto, string curRifConto)
        {
            ControllaAperto();
            _server.EseguiAzienda("DELETE FROM MOVTAV WHERE TAVOLO = @p0 AND (NOT @p1 OR RIFCONTO = @p2)", _codice, filtraRifConto, curRifConto ?? "");
            _server.EseguiAzienda("UPDATE TAVOLI SET PERSONE = 0, PROGRSEQ = 0, NOTE = NULL, CCORRENTE = NULL WHERE CODICE = @p0", _codice);
            _righe.Clear();
            _progrSeq = 0;
            if (liberaTavolo)
            {
                _server.EseguiAzienda("UPDATE TAVOLI SET LOCKEDBY = NULL, TAVPRINC = NULL WHERE CODICE = @p0", _codice);
                _aperto = false;
            }
        }
    }
}
