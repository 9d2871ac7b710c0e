// Stand-in for SQL Server: rewrites the T-SQL forms the code sends into PostgreSQL's dialect.
// Only the forms that occur in the code are handled; text inside quotes is never touched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public static class TSql
    {
        const RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        public static string Traducir(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            var s = sql.Trim();

            // sp_X @a=1, @b='x'  ->  select * from sp_X(a=>1, b=>'x')
            var m = Regex.Match(s, @"^(?:exec(?:ute)?\s+)?(?:dbo\.)?(sp_\w+)\s*(.*)$", IC);
            if (m.Success)
            {
                var args = PartirFueraDeComillas(m.Groups[2].Value, ',').Where(a => a.Trim() != "")
                    .Select(a => Regex.Replace(a.Trim(), @"^@(\w+)\s*=\s*", "$1 => "));
                return "select * from " + m.Groups[1].Value + "(" + string.Join(", ", args) + ")";
            }

            // DECLARE @v int SET @v = 0 UPDATE t SET @v = col = @v + 1  ->  numbers the rows 1, 2, 3...
            m = Regex.Match(s, @"^declare\s+@(\w+)\s+int\s+set\s+@\1\s*=\s*(\d+)\s+update\s+(?:dbo\.)?(\w+)\s+set\s+@\1\s*=\s*(\w+)\s*=\s*@\1\s*\+\s*1\s*$", IC);
            if (m.Success)
                return string.Format("update {0} set {1} = n.num from (select ctid as fila, {2} + row_number() over () as num from {0}) n where {0}.ctid = n.fila",
                    m.Groups[3].Value, m.Groups[4].Value, m.Groups[2].Value);

            var trozos = PartirLiterales(s);
            string limite = null;
            for (int i = 0; i < trozos.Count; i += 2)
            {
                var t = trozos[i];
                t = Regex.Replace(t, @"\bisnull\s*\(", "coalesce(", IC);
                t = Regex.Replace(t, @"\bdbo\.", "", IC);
                // glued tokens such as 123and
                t = Regex.Replace(t, @"(?<![\w.@])(\d+(?:\.\d+)?)(?=[A-Za-z_])", "$1 ");
                if (limite == null)
                {
                    var top = Regex.Match(t, @"^(\s*select\s+(?:distinct\s+)?)top\s+(\d+)\s+", IC);
                    if (top.Success && i == 0)
                    {
                        limite = top.Groups[2].Value;
                        t = top.Groups[1].Value + t.Substring(top.Length);
                    }
                }
                trozos[i] = t;
            }
            s = string.Concat(trozos);
            s = Convertir(s);
            if (limite != null) s = s.TrimEnd().TrimEnd(';') + " limit " + limite;
            return s;
        }

        /// <summary>convert(tipo, x) -> cast(x as tipo); convert(varchar(n), x, 108) -> the time of x as hh:mi:ss.</summary>
        static string Convertir(string s)
        {
            int pos;
            while ((pos = IndiceFueraDeComillas(s, "convert(")) >= 0)
            {
                int ini = pos + "convert(".Length, fin = CierreParentesis(s, ini);
                var args = PartirFueraDeComillas(s.Substring(ini, fin - ini), ',');
                string tipo = args[0].Trim(), expr = args[1].Trim();
                string r = args.Count > 2 && args[2].Trim() == "108"
                    ? "left(to_char(" + expr + ", 'HH24:MI:SS'), " + (Regex.Match(tipo, @"\d+").Success ? Regex.Match(tipo, @"\d+").Value : "8") + ")"
                    : "cast(" + expr + " as " + tipo + ")";
                s = s.Substring(0, pos) + r + s.Substring(fin + 1);
            }
            return s;
        }

        static int CierreParentesis(string s, int desde)
        {
            int nivel = 1; bool comillas = false;
            for (int i = desde; i < s.Length; i++)
            {
                if (s[i] == '\'') comillas = !comillas;
                else if (!comillas && s[i] == '(') nivel++;
                else if (!comillas && s[i] == ')' && --nivel == 0) return i;
            }
            throw new FormatException("Unbalanced parentheses: " + s);
        }

        static int IndiceFueraDeComillas(string s, string buscado)
        {
            bool comillas = false;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\'') comillas = !comillas;
                else if (!comillas && string.Compare(s, i, buscado, 0, buscado.Length, StringComparison.OrdinalIgnoreCase) == 0
                    && (i == 0 || !char.IsLetterOrDigit(s[i - 1]))) return i;
            }
            return -1;
        }

        /// <summary>Splits by the separator at the top level, outside quotes and parentheses.</summary>
        static List<string> PartirFueraDeComillas(string s, char sep)
        {
            var r = new List<string>(); var sb = new StringBuilder(); bool comillas = false; int nivel = 0;
            foreach (var c in s)
            {
                if (c == '\'') comillas = !comillas;
                else if (!comillas && c == '(') nivel++;
                else if (!comillas && c == ')') nivel--;
                if (c == sep && !comillas && nivel == 0) { r.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(c);
            }
            r.Add(sb.ToString());
            return r;
        }

        /// <summary>Even positions hold SQL text, odd positions quoted literals (quotes included).</summary>
        static List<string> PartirLiterales(string s)
        {
            var r = new List<string>(); var sb = new StringBuilder(); bool comillas = false;
            foreach (var c in s)
            {
                if (c == '\'' && !comillas) { r.Add(sb.ToString()); sb.Clear(); sb.Append(c); comillas = true; }
                else if (c == '\'' && comillas) { sb.Append(c); r.Add(sb.ToString()); sb.Clear(); comillas = false; }
                else sb.Append(c);
            }
            r.Add(sb.ToString());
            return r;
        }
    }
}
