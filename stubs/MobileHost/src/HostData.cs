// Stand-in for the host server of the handheld terminals (not in the repository): the data that the
// real host read from the restaurant and hotel database, here loaded from a seed file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MobileHost
{
    public class HostData
    {
        public static readonly CultureInfo Italian = new CultureInfo("it-IT");

        public Dictionary<string, List<string[]>> Sections = new Dictionary<string, List<string[]>>();

        public static HostData Load(string path)
        {
            HostData data = new HostData();
            List<string[]> rows = null;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    rows = new List<string[]>();
                    data.Sections[line.Substring(1, line.Length - 2).ToLowerInvariant()] = rows;
                    continue;
                }
                if (rows != null)
                    rows.Add(line.Split('|'));
            }
            return data;
        }

        public List<string[]> Rows(string section)
        {
            List<string[]> rows;
            return Sections.TryGetValue(section, out rows) ? rows : new List<string[]>();
        }

        public static string Field(string[] row, int index)
        {
            return index < row.Length ? row[index].Trim() : "";
        }

        public static int IntField(string[] row, int index)
        {
            int value;
            return int.TryParse(Field(row, index), out value) ? value : 0;
        }

        public static decimal DecimalField(string[] row, int index)
        {
            decimal value;
            return decimal.TryParse(Field(row, index), NumberStyles.Number, Italian, out value) ? value : 0;
        }

        public string[] FindRow(string section, int id)
        {
            return FindRow(section, id, 0);
        }

        public string[] FindRow(string section, int id, int column)
        {
            foreach (string[] row in Rows(section))
                if (IntField(row, column) == id)
                    return row;
            return null;
        }
    }
}
