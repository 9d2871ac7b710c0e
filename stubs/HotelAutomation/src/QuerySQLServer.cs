// Stands in for the QuerySQL cursor of the Hotel automation server (Hotel.QuerySQL): the rows that
// a QuerySQL/CfgQuerySQL statement returned, walked with First/Next/Prior/Last/Locate and read by
// field name (case-insensitive); a NULL reads as DBNull, as a COM VARIANT of type VT_NULL does.
using System;
using System.Runtime.InteropServices;

namespace HotelAutomationServer
{
    public sealed class QuerySQLServer
    {
        private readonly Risultato _risultato;
        private int _pos;
        private bool _bof;

        internal QuerySQLServer(Risultato risultato)
        {
            _risultato = risultato;
            First();
        }

        public object get_Field(string Name)
        {
            if (Eof)
            {
                throw new COMException("Nessun record corrente");
            }
            int campo = Array.FindIndex(_risultato.Campi, c => String.Equals(c, Name, StringComparison.OrdinalIgnoreCase));
            if (campo < 0)
            {
                throw new COMException("Campo inesistente: " + Name);
            }
            return _risultato.Righe[_pos][campo];
        }

        public int RecordCount
        {
            get { return _risultato.Righe.Count; }
        }

        public bool Bof
        {
            get { return _bof || _risultato.Righe.Count == 0; }
        }

        public bool Eof
        {
            get { return _pos >= _risultato.Righe.Count; }
        }

        public void First()
        {
            _pos = 0;
            _bof = true;
        }

        public void Next()
        {
            if (!Eof)
            {
                _pos++;
                _bof = false;
            }
        }

        public void Prior()
        {
            _bof = _pos <= 0;
            _pos = Math.Max(_pos - 1, 0);
        }

        public void Last()
        {
            _pos = Math.Max(_risultato.Righe.Count - 1, 0);
            _bof = _pos == 0;
        }

        /// <summary>KeyField: campi separati da ';'; KeyValue: un valore o un array con un valore per campo.</summary>
        public bool Locate(string KeyField, object KeyValue)
        {
            string[] campi = KeyField.Split(';');
            Array valori = KeyValue as Array ?? new object[] { KeyValue };
            int[] indici = new int[campi.Length];
            for (int k = 0; k < campi.Length; k++)
            {
                indici[k] = Array.FindIndex(_risultato.Campi, c => String.Equals(c, campi[k].Trim(), StringComparison.OrdinalIgnoreCase));
                if (indici[k] < 0)
                {
                    throw new COMException("Campo inesistente: " + campi[k]);
                }
            }
            for (int r = 0; r < _risultato.Righe.Count; r++)
            {
                bool trovato = true;
                for (int k = 0; k < campi.Length && trovato; k++)
                {
                    trovato = String.Equals(Convert.ToString(_risultato.Righe[r][indici[k]]), Convert.ToString(valori.GetValue(k)), StringComparison.OrdinalIgnoreCase);
                }
                if (trovato)
                {
                    _pos = r;
                    _bof = r == 0;
                    return true;
                }
            }
            return false;
        }
    }
}
