/*
 * Keeps a key=value settings file in memory as a list of lines. The constructor creates an empty
 * file or loads the file's nonblank lines. GetValue scans the list for the first matching key, and
 * SetValue rewrites every matching line or appends a new one. With AutoSave on, which is the
 * default, each SetValue rewrites the whole file; with it off, changes stay in memory until Save
 * is called.
 */
namespace Garverio.Mobile.IO
{
    using System.Collections.Generic;
    using System;
    using System.IO;
    using System.Linq;

    public class IniFile
    {
        string _fileName;
        List<string> _fileContent;
        bool _autoSave;

        public IniFile(string fileName)
        {
            _fileContent = new List<string>();

            _fileName = fileName;
            if(!File.Exists(_fileName))
                CreateFile();
            else
                LoadFile();

            _autoSave = true;
        }

        public bool AutoSave
        {
            get
            {
                return _autoSave;
            }
            set
            {
                _autoSave = value;
            }
        }

        private void CreateFile()
        {
            TextWriter tw = new StreamWriter(_fileName);
            tw.Flush();
            tw.Close();
        }

        private void LoadFile()
        {
            string line;
            TextReader tr = new StreamReader(_fileName);

            while((line = tr.ReadLine()) != null)
            {
                // Blank lines are dropped here, so the next save writes the file back without
                // them.
                if(line.Trim() != "")
                    _fileContent.Add(line);
            }

            tr.Close();
        }

        private void SaveFile()
        {
            // The file is overwritten with the whole list on every save.
            TextWriter tw = new StreamWriter(_fileName);
            tw.Flush();
            int i;

            for(i = 0; i < _fileContent.Count; i++)
                tw.WriteLine(_fileContent[i]);
            tw.Close();
        }

        public int GetValue(string parameter, int defValue)
        {
            try
            {
                // A missing key gives back defValue by way of its own text, and text that won't
                // parse or overflows gives defValue instead of throwing.
                return Convert.ToInt32(GetValue(parameter, defValue.ToString()));
            }
            catch
            {
                return defValue;
            }
        }

        public double GetValue(string parameter, double defValue)
        {
            try
            {
                // Both the text stored by the setters and this parse follow the current culture's
                // number format.
                return Convert.ToDouble(GetValue(parameter, defValue.ToString()));
            }
            catch
            {
                return defValue;
            }
        }

        public float GetValue(string parameter, float defValue)
        {
            try
            {
                // Parsed as a double and then narrowed to float.
                return (float)Convert.ToDouble(GetValue(parameter, defValue.ToString()));
            }
            catch
            {
                return defValue;
            }
        }

        public string GetValue(string parameter, string defValue)
        {
            int i;
            for(i = 0; i < _fileContent.Count; i++)
            {
                if(_fileContent[i].Trim() != "")
                {
                    if(_fileContent[i].IndexOf("=") >= 0)
                    {
                        // The key is the text before the first '='. Keys are compared after
                        // trimming, but the value keeps everything after that '=', so the line
                        // "Port = COM1" returns " COM1" for the key "Port".
                        string paramName = _fileContent[i].Substring(0, _fileContent[i].IndexOf("="));
                        if(paramName.Trim() == parameter.Trim())
                            return _fileContent[i].Substring(_fileContent[i].IndexOf("=") + 1);
                    }
                }
            }

            // Reached only when no line matches; otherwise the first matching line wins.
            return defValue;
        }

        public void SetValue(string parameter, float value)
        {
            SetValue(parameter, value.ToString());
        }

        public void SetValue(string parameter, int value)
        {
            SetValue(parameter, value.ToString());
        }

        public void SetValue(string parameter, string value)
        {
            bool set = false;
            string lineToAdd = parameter + "=" + value;

            for(int i = 0; i < _fileContent.Count; i++)
            {
                // Lines holding a NUL character are skipped. Unlike GetValue, keys here are
                // compared without trimming, so a line written as "Port =x" is not replaced by
                // SetValue("Port", ...), and a new line is appended instead.
                if(_fileContent[i].Trim().Length > 0 && !_fileContent[i].Contains('\0') && _fileContent[i].IndexOf('=') >= 0)
                {
                    string name = _fileContent[i].Substring(0, _fileContent[i].IndexOf('='));
                    // Every matching line is replaced, not just the first one.
                    if(name == parameter)
                    {
                        _fileContent[i] = lineToAdd;
                        set = true;
                    }
                }
            }
            if(!set)
                _fileContent.Add(lineToAdd);

            if(_autoSave)
                SaveFile();
        }

        /// <summary>
        /// Needed to write pending changes when AutoSave is off.
        /// </summary>
        public void Save()
        {
            SaveFile();
        }
    }
}
