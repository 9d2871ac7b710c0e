/*
 * Keeps log lines in memory, optionally prefixed with a timestamp, and rewrites the whole list to
 * a file after each addition. Add builds the line, stores it in _content, calls Save, then raises
 * OnLogAdded with the same text. Save writes only when the log is active and a file name is set,
 * and it ignores any error. Clear and ClearDirectory both empty the list; Clear also truncates the
 * file, while ClearDirectory deletes every file in the log file's folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Garverio.IO
{
    public class LogManager
    {
        /// <summary>
        /// Handlers receive the finished line, including its timestamp when one is added.
        /// </summary>
        public delegate void LogAdded(object sender, string s);

        public event LogAdded OnLogAdded;

        private List<string> _content;

        private string _fileName;

        private bool _active;

        private bool _printTimestamp;

        public LogManager()
        {
            // By default the log is active, adds timestamps and has no file, so lines stay only in
            // memory.
            Initialize(true, true, "");
        }

        public LogManager(bool active, bool printTimestamp, string fileName)
        {
            Initialize(active, printTimestamp, fileName);
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public bool PrintTimestamp
        {
            get { return _printTimestamp; }
            set { _printTimestamp = value; }
        }

        /// <summary>
        /// Restituisce o imposta il file nel quale salvare i log.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                // Blank names skip folder creation, and a bare name such as "app.log" has no
                // directory part, so nothing is created.
                if (_fileName.Trim() != "")
                {
                    string dirName = Path.GetDirectoryName(_fileName);
                    if (!string.IsNullOrEmpty(dirName) && !Directory.Exists(dirName)) Directory.CreateDirectory(dirName);
                }
            }
        }

        private void Initialize(bool active, bool printTimestamp, string fileName)
        {
            _active = active;
            _printTimestamp = printTimestamp;
            _content = new List<string>();
            // The field starts as "" so the later Trim checks work when no file is given; a real
            // name goes through the FileName setter so its folder is created.
            _fileName = "";
            if (fileName.Trim() != "")
            {
                FileName = fileName;
            }

        }

        /// <summary>
        /// Salva il file delle log.
        /// </summary>
        public void Save()
        {
            try
            {
                if (_active && _fileName.Trim() != "")
                {
                    // With append set to false, each save overwrites the file with the entire
                    // list, so the file always matches _content.
                    using (var tw = new StreamWriter(_fileName, false))
                    {
                        foreach (string line in _content)
                        {
                            tw.WriteLine(line);
                        }
                        tw.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rimuove le informazioni inserite.
        /// </summary>
        public void Clear()
        {
            if (_fileName.Trim() != "")
            {
                // A StreamWriter opened without append truncates the file to zero length.
                var stream = new StreamWriter(_fileName);
                stream.Flush();
                stream.Close();
            }
            _content.Clear();
        }

        /// <summary>
        /// Elimina i file della cartella delle log e le informazioni inserite.
        /// </summary>
        public void ClearDirectory()
        {
            _content.Clear();
            if (_fileName.Trim() != "")
            {
                // Every file in the log file's folder is deleted, not just the log; a relative
                // name is resolved against the current directory.
                foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(_fileName))))
                {
                    File.Delete(file);
                }
            }
        }

        private void Add(string sData, bool logTime, bool saveLog, bool fireEvent)
        {
            // When the log is inactive, nothing is stored, saved or raised.
            if (_active)
            {
                DateTime now = DateTime.Now;
                string timestamp = "";

                if (logTime)
                {
                    // The pattern gives day/month/year and the time with milliseconds inside
                    // brackets, followed by a space.
                    timestamp = now.ToString("[dd/MM/yyyy HH:mm:ss.fff] ");
                }

                string log = timestamp + sData;
                _content.Add(log);

                // Save runs before the event, so handlers see a file that already holds the new
                // line.
                if (saveLog) Save();
                if (fireEvent) if (OnLogAdded != null) OnLogAdded.Invoke(this, log);
            }
        }

        /// <summary>
        /// Aggiunge una frase con il timestamp.
        /// </summary>
        /// <param name="sData">La frase da aggiungere.</param>
        public void Add(string sData)
        {
            // Public additions always save and raise the event, and the timestamp follows
            // PrintTimestamp.
            Add(sData, _printTimestamp, true, true);
        }

        /// <summary>
        /// Aggiunge una frase con il timestamp.
        /// </summary>
        /// <param name="sData">La frase da aggiungere.</param>
        /// <param name="parameters">Parametri di formattazione.</param>
        public void Add(string sData, params object[] parameters)
        {
            // The placeholders {0}, {1} and so on in sData are filled from parameters; a call with
            // only one string uses the overload above instead.
            Add(string.Format(sData, parameters));
        }
    }
}
