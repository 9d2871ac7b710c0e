using System;
using System.Collections.Generic;
using System.Linq;

namespace Garverio.IO
{
    public class IniFile
    {
        /// <summary>
        /// Nome del file contenente le impostazioni.
        /// </summary>
        private string _fileName;

        private List<string> _fileContent;

        private bool _autoSave;

        private readonly object _lock = new object();

        /// <summary>
        /// Inizializza e/o apre le impostazioni.
        /// </summary>
        /// <param name="fileName">Nome del file delle impostazioni. </param>
        public IniFile(string fileName)
        {
            _fileContent = new List<string>();
            _fileName = fileName;

            if (!System.IO.File.Exists(_fileName))
                CreateFile();
            else
                LoadFile();
            _autoSave = true;
        }

        /// <summary>
        /// Abilita o disabilita il salvataggio automatico delle impostazioni.
        /// </summary>
        public bool AutoSave
        {
            get { return _autoSave; }
            set { _autoSave = value; }
        }

        /// <summary>
        /// Crea il file di configurazione.
        /// </summary>
        private void CreateFile()
        {
            System.IO.File.Create(_fileName).Close();
        }

        /// <summary>
        /// Carica il file di configurazione.
        /// </summary>
        private void LoadFile()
        {
            string line;
            var application = new System.IO.StreamReader(_fileName);

            while ((line = application.ReadLine()) != null)
            {
                _fileContent.Add(line);
            }

            application.Close();
        }

        private void SaveFile()
        {
            var application = new System.IO.StreamWriter(_fileName);
            application.Flush();

            for (int i = 0; i < _fileContent.Count; i++)
            {
                application.WriteLine(_fileContent[i]);
            }

            application.Close();
        }

        /// <summary>
        /// Restituisce il valore di un parametro di tipo Integer.
        /// </summary>
        /// <param name="parameter">Il nome del parametro da restituire. </param>
        /// <param name="defValue">Il valore di default da utilizzare se il parametro non viene trovato. </param>
        public int GetValue(string parameter, int defValue)
        {
            return Convert.ToInt32(GetValue(parameter, defValue.ToString()));
        }

        /// <summary>
        /// Restituisce il valore di un parametro di tipo Double.
        /// </summary>
        /// <param name="parameter">Il nome del parametro da restituire. </param>
        /// <param name="defValue">Il valore di default da utilizzare se il parametro non viene trovato. </param>
        public double GetValue(string parameter, double defValue)
        {
            return Convert.ToDouble(GetValue(parameter, defValue.ToString()));
        }

        /// <summary>
        /// Restituisce il valore di un parametro di tipo Float.
        /// </summary>
        /// <param name="parameter">Il nome del parametro da restituire.</param>
        /// <param name="defValue">Il valore di default da utilizzare se il parametro non viene trovato.</param>
        public float GetValue(string parameter, float defValue)
        {
            return (float) Convert.ToDouble(GetValue(parameter, defValue.ToString()));
        }

        /// <summary>
        /// Restituisce il valore di un parametro di tipo String.
        /// </summary>
        /// <param name="parameter">Il nome del parametro da restituire. </param>
        /// <param name="defValue">Il valore di default da utilizzare se il parametro non viene trovato. </param>
        public string GetValue(string parameter, string defValue)
        {
            lock (_lock)
            {
                for (int i = 0; i < _fileContent.Count; i++)
                {
                    if (_fileContent[i].Trim() != "" && _fileContent[i].IndexOf("=") >= 0)
                    {
                        if (_fileContent[i].Substring(0, _fileContent[i].IndexOf("=")).Trim() == parameter.Trim())
                        {
                            return _fileContent[i].Substring(_fileContent[i].IndexOf("=") + 1);
                        }
                    }
                }
                return defValue;
            }
        }

        /// <summary>
        /// Restituisce il valore di un parametro di tipo Boolean.
        /// </summary>
        /// <param name="parameter">Il nome del parametro da restituire. </param>
        /// <param name="defValue">Il valore di default da utilizzare se il parametro non viene trovato. </param>
        public bool GetValue(string parameter, bool defValue)
        {
            return Convert.ToBoolean(GetValue(parameter, defValue.ToString()));
        }

        /// <summary>
        /// Modifica un parametro di tipo Boolean.
        /// </summary>
        /// <param name="parameter">Il parametro da modificare.</param>
        /// <param name="value">Il nuovo valore del parametro.</param>
        public void SetValue(string parameter, bool value)
        {
            SetValue(parameter, value.ToString());
        }

        /// <summary>
        /// Modifica un parametro di tipo Float.
        /// </summary>
        /// <param name="parameter">Il parametro da modificare.</param>
        /// <param name="value">Il nuovo valore del parametro.</param>
        public void SetValue(string parameter, float value)
        {
            SetValue(parameter, value.ToString());
        }

        /// <summary>
        /// Modifica un parametro di tipo Integer.
        /// </summary>
        /// <param name="parameter">Il parametro da modificare.</param>
        /// <param name="value">Il nuovo valore del parametro.</param>
        public void SetValue(string parameter, int value)
        {
            SetValue(parameter, value.ToString());
        }

        private KeyValuePair<string, string> ParseLine(string sLine)
        {
            try
            {
                string[] parts = sLine.Split(new[] { '=' }, 2);
                var kvp = new KeyValuePair<string, string>(parts[0], parts[1]);
                return kvp;
            }
            catch
            {
                return new KeyValuePair<string, string>("", "");
            }

        }

        /// <summary>
        /// Modifica un parametro di tipo String.
        /// </summary>
        /// <param name="parameter">Il parametro da modificare.</param>
        /// <param name="value">Il nuovo valore del parametro.</param>
        public void SetValue(string parameter, string value)
        {
            lock (_lock)
            {
                bool exists = false;
                string data = parameter + "=" + value;

                for (int i = 0; i < _fileContent.Count; i++)
                {
                    if (_fileContent[i].Trim().Length > 0 && _fileContent[i].IndexOf('=') >= 0)
                    {
                        if (!_fileContent[i].Contains('\0'))
                        {
                            if (_fileContent[i].Substring(0, _fileContent[i].IndexOf('=')).Trim() == parameter.Trim())
                            {
                                _fileContent[i] = data;
                                exists = true;
                            }
                        }
                    }
                }

                if (!exists)
                {
                    _fileContent.Add(data);
                }

                if (_autoSave)
                {
                    SaveFile();
                }
            }
        }

        /// <summary>
        /// Salva gli ultimi cambiamenti.
        /// </summary>
        public void Save()
        {
            SaveFile();
        }

        public List<KeyValuePair<string, string>> GetKeyValues()
        {
            var listOfKeyValuePairs = new List<KeyValuePair<string, string>>();

            for (int i = 0; i < _fileContent.Count; i++)
            {
                KeyValuePair<string, string> kvp = ParseLine(_fileContent[i]);
                listOfKeyValuePairs.Add(kvp);
            }
            return listOfKeyValuePairs;
        }
    }
}
