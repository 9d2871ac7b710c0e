// Stands in for the Hotel automation COM server (coclass Hotel.HotelAutomation of the hotel
// front-office program): the members that Garverio.OLE calls, answered from the hotel database
// (HotelDatabase). The logged-in company and user are the row of hotelcfg.SESSIONE.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Hotel;

namespace HotelAutomationServer
{
    public sealed class ServerHotel
    {
        private readonly HotelDatabase _db;
        private readonly string _azienda;
        private readonly string _utente;

        public event IHotelAutomationEvents_OnQuitEventHandler OnQuit;

        internal ServerHotel(HotelDatabase db)
        {
            _db = db;
            Risultato sessione = _db.Esegui(HotelDatabase.SCHEMA_CONFIG, "SELECT AZIENDA, UTENTE FROM SESSIONE");
            if (sessione.Righe.Count == 0)
            {
                throw new COMException("Nessuna azienda aperta");
            }
            _azienda = (string)sessione.Righe[0][0];
            _utente = (string)sessione.Righe[0][1];
        }

        internal HotelDatabase Db
        {
            get { return _db; }
        }

        internal string SchemaAzienda
        {
            get { return _azienda.ToLowerInvariant(); }
        }

        internal object ValoreAzienda(string sql, params object[] valori)
        {
            return _db.Valore(SchemaAzienda, sql, valori);
        }

        internal int EseguiAzienda(string sql, params object[] valori)
        {
            return _db.Esegui(SchemaAzienda, sql, valori).Modificate;
        }

        #region Ambiente

        public string Azienda
        {
            get { return _azienda; }
        }

        public string Utente
        {
            get { return _utente; }
        }

        public DateTime DataCorrente
        {
            get { return DateTime.Today; }
        }

        public int CopertoCorrente
        {
            get
            {
                int coperto;
                int.TryParse(Convert.ToString(ValoreAzienda("SELECT VALORE FROM PARAMETRI WHERE NOME = 'R_Coperto'")), out coperto);
                return coperto;
            }
        }

        public string get_ValParametro(string NomeParametro)
        {
            Risultato res = _db.Esegui(SchemaAzienda, "SELECT VALORE FROM PARAMETRI WHERE NOME = @p0", NomeParametro);
            if (res.Righe.Count == 0)
            {
                throw new COMException("Parametro inesistente: " + NomeParametro);
            }
            return Convert.ToString(res.Righe[0][0]);
        }

        public string get_Palmari(string Tipo)
        {
            Risultato res = _db.Esegui(SchemaAzienda, "SELECT CODICE FROM PALMARI WHERE TIPO = @p0 ORDER BY CODICE", Tipo);
            return String.Join("\0", res.Righe.Select(r => (string)r[0]).ToArray());
        }

        public int get_ListinoDefault(int Tavolo)
        {
            return Convert.ToInt32(LeggiTavolo(Tavolo, "LISTINO"));
        }

        #endregion

        #region Query

        public QuerySQL get_QuerySQL(string SqlString)
        {
            return ComStandIn.Crea<QuerySQL>(new QuerySQLServer(_db.Esegui(SchemaAzienda, SqlString)));
        }

        public QuerySQL get_CfgQuerySQL(string SqlString)
        {
            return ComStandIn.Crea<QuerySQL>(new QuerySQLServer(_db.Esegui(HotelDatabase.SCHEMA_CONFIG, SqlString)));
        }

        #endregion

        #region Oggetti

        public Tavolo get_Tavolo(int Codice)
        {
            LeggiTavolo(Codice, "CODICE");
            return ComStandIn.Crea<Tavolo>(new TavoloServer(this, Codice));
        }

        public Conto Conto
        {
            get { return ComStandIn.Crea<Conto>(new ContoServer(this)); }
        }

        public Mappa Mappa
        {
            get { return ComStandIn.Crea<Mappa>(new MappaServer(this)); }
        }

        public string MappaToStr
        {
            get { return new MappaServer(this).ToString(); }
        }

        public Destinazioni Destinazioni
        {
            get
            {
                Risultato res = _db.Esegui(SchemaAzienda, "SELECT ID, DESCRIZIONE, TIPO FROM DESTINAZIONI ORDER BY ID");
                return ComStandIn.Crea<Destinazioni>(new DestinazioniServer(res.Righe.Select(r => ComStandIn.Crea<Destinazione>(
                    new DestinazioneServer((int)r[0], (string)r[1], (TipoDestMessaggio)(int)r[2]))).ToList()));
            }
        }

        #endregion

        #region Tavoli e piatti

        internal object LeggiTavolo(int codice, string campo)
        {
            Risultato res = _db.Esegui(SchemaAzienda, "SELECT " + campo + " FROM TAVOLI WHERE CODICE = @p0", codice);
            if (res.Righe.Count == 0)
            {
                throw new COMException(String.Format("Tavolo {0} inesistente", codice));
            }
            return res.Righe[0][0];
        }

        private void ControllaLibero(int codice)
        {
            string lockedBy = Convert.ToString(LeggiTavolo(codice, "LOCKEDBY"));
            if (lockedBy != "" && lockedBy != _utente)
            {
                throw new COMException(String.Format("Tavolo {0} aperto da {1}", codice, lockedBy));
            }
        }

        public void SpostaTavolo(int Origine, int Destinaz, bool SpostaSuRifConto, string RifConto)
        {
            if (Origine == Destinaz)
            {
                throw new COMException("Tavolo di origine e destinazione coincidono");
            }
            ControllaLibero(Origine);
            ControllaLibero(Destinaz);
            if (Convert.ToInt32(ValoreAzienda("SELECT COUNT(*) FROM MOVTAV WHERE TAVOLO = @p0", Origine)) == 0)
            {
                throw new COMException(String.Format("Tavolo {0} vuoto", Origine));
            }
            if (!SpostaSuRifConto && Convert.ToInt32(ValoreAzienda("SELECT COUNT(*) FROM MOVTAV WHERE TAVOLO = @p0", Destinaz)) > 0)
            {
                throw new COMException(String.Format("Tavolo {0} occupato", Destinaz));
            }
            EseguiAzienda("UPDATE MOVTAV SET TAVOLO = @p1, RIFCONTO = CASE WHEN @p2 THEN @p3 ELSE RIFCONTO END WHERE TAVOLO = @p0", Origine, Destinaz, SpostaSuRifConto, RifConto ?? "");
            EseguiAzienda("UPDATE TAVOLI d SET PERSONE = d.PERSONE + o.PERSONE, CAMERIERE = o.CAMERIERE, PROGRSEQ = GREATEST(d.PROGRSEQ, o.PROGRSEQ), " +
                "CCORRENTE = COALESCE(d.CCORRENTE, o.CCORRENTE) FROM TAVOLI o WHERE o.CODICE = @p0 AND d.CODICE = @p1", Origine, Destinaz);
            EseguiAzienda("UPDATE TAVOLI SET PERSONE = 0, PROGRSEQ = 0, CCORRENTE = NULL, NOTE = NULL WHERE CODICE = @p0", Origine);
        }

        public void CollegaTavolo(int Principale, int Secondario)
        {
            if (Principale == Secondario)
            {
                throw new COMException("Un tavolo non si collega a se stesso");
            }
            LeggiTavolo(Principale, "CODICE");
            if (!(LeggiTavolo(Secondario, "TAVPRINC") is DBNull) || !(LeggiTavolo(Principale, "TAVPRINC") is DBNull))
            {
                throw new COMException(String.Format("Tavolo {0} già collegato", Secondario));
            }
            EseguiAzienda("UPDATE TAVOLI SET TAVPRINC = @p0 WHERE CODICE = @p1", Principale, Secondario);
        }

        public void ScollegaTavolo(int Tavolo)
        {
            if (LeggiTavolo(Tavolo, "TAVPRINC") is DBNull)
            {
                throw new COMException(String.Format("Tavolo {0} non collegato", Tavolo));
            }
            EseguiAzienda("UPDATE TAVOLI SET TAVPRINC = NULL WHERE CODICE = @p0", Tavolo);
        }

        /// <summary>QtaDaSpostare 0 (o almeno la quantità della riga) sposta l'intera riga, altrimenti la divide.</summary>
        public void SpostaPiatto(int IdMovTav, int DestTav, int DestSeq, decimal QtaDaSpostare, bool SpostaSuRifConto, string RifConto)
        {
            Risultato mov = _db.Esegui(SchemaAzienda, "SELECT QUANT, TAVOLO FROM MOVTAV WHERE ID = @p0", IdMovTav);
            if (mov.Righe.Count == 0)
            {
                throw new COMException(String.Format("Piatto {0} inesistente", IdMovTav));
            }
            LeggiTavolo(DestTav, "CODICE");
            ControllaLibero(DestTav);
            if (QtaDaSpostare <= 0 || QtaDaSpostare >= (decimal)mov.Righe[0][0])
            {
                EseguiAzienda("UPDATE MOVTAV SET TAVOLO = @p1, SEQ = @p2, RIFCONTO = CASE WHEN @p3 THEN @p4 ELSE RIFCONTO END WHERE ID = @p0", IdMovTav, DestTav, DestSeq, SpostaSuRifConto, RifConto ?? "");
            }
            else
            {
                EseguiAzienda("INSERT INTO MOVTAV (TAVOLO, PIATTO, DESCR, QUANT, SEQ, PREZZO, TIPOSTAMPA, CARD, IDPOOLMENU, RIFCONTO, NOTE, CAMERIERE) " +
                    "SELECT @p1, PIATTO, DESCR, @p3, @p2, PREZZO, TIPOSTAMPA, CARD, IDPOOLMENU, CASE WHEN @p4 THEN @p5 ELSE RIFCONTO END, NOTE, CAMERIERE FROM MOVTAV WHERE ID = @p0",
                    IdMovTav, DestTav, DestSeq, QtaDaSpostare, SpostaSuRifConto, RifConto ?? "");
                EseguiAzienda("UPDATE MOVTAV SET QUANT = QUANT - @p1 WHERE ID = @p0", IdMovTav, QtaDaSpostare);
            }
        }

        #endregion

        public void SendMessage(TipoDestMessaggio Tipo, int Id, int IdFrom, string Messaggio, bool Fax, bool Critico)
        {
            if (Tipo != TipoDestMessaggio.tdGalvonia && Convert.ToInt32(ValoreAzienda("SELECT COUNT(*) FROM DESTINAZIONI WHERE ID = @p0 AND TIPO = @p1", Id, (int)Tipo)) == 0)
            {
                throw new COMException(String.Format("Destinazione {0} ({1}) inesistente", Id, Tipo));
            }
            EseguiAzienda("INSERT INTO MESSAGGI (TIPODEST, IDDEST, IDMITT, TESTO, FAX, CRITICO) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                (int)Tipo, Id, IdFrom, Messaggio, Fax ? "S" : "N", Critico ? "S" : "N");
        }
    }
}
