// Stand-in for WordReplacer's WordRep3.exe (WordReplacer is not on these machines), which CaldaRa's WordRepExecutor
// starts as  WordRep3.exe /AUTO "<config.wr3>"  from the folder in HKLM\SOFTWARE\SOLDETRO\WordReplacer InstallPath.
// The config (INI, ANSI, written by WordRepExecutor) names InFile, OutFile, MultiLine and TableMax in [INOUTFILE],
// and TableUsed/TableName in [TableFileNo1]..[TableFileNo<TableMax>]. Each used table is applied in turn to the text.
// A table is a text file with one replacement a line: the search text, a tab, the replacement text. With
// MultiLine="True" a "\n" in a table stands for a line break. The output keeps the input's encoding
// (CaldaRa writes UTF-16). Exit code 0 on success, 1 on a bad call or a file it cannot find.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WordRep3
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2 || !args[0].Equals("/AUTO", StringComparison.OrdinalIgnoreCase) || !File.Exists(args[1]))
            {
                return 1;
            }

            // "セクション/キー" → 値 (引用符を外す)
            Dictionary<string, string> ini = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string section = "";
            foreach (string line in File.ReadAllLines(args[1], Encoding.Default))
            {
                string s = line.Trim();
                int eq = s.IndexOf('=');
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    section = s.Substring(1, s.Length - 2);
                }
                else if (eq > 0)
                {
                    ini[section + "/" + s.Substring(0, eq).Trim()] = s.Substring(eq + 1).Trim().Trim('"');
                }
            }

            string inFile = Get(ini, "INOUTFILE/InFile");
            string outFile = Get(ini, "INOUTFILE/OutFile");
            bool multiLine = Get(ini, "INOUTFILE/MultiLine").Equals("True", StringComparison.OrdinalIgnoreCase);
            int tableMax;
            int.TryParse(Get(ini, "INOUTFILE/TableMax"), out tableMax);
            if (!File.Exists(inFile) || outFile.Length == 0)
            {
                return 1;
            }

            string text;
            Encoding enc;
            using (StreamReader sr = new StreamReader(inFile, Encoding.Default, true))
            {
                text = sr.ReadToEnd();
                enc = sr.CurrentEncoding;
            }

            for (int i = 1; i <= tableMax; i++)
            {
                string table = Get(ini, "TableFileNo" + i + "/TableName");
                if (!Get(ini, "TableFileNo" + i + "/TableUsed").Equals("True", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (!File.Exists(table))
                {
                    return 1;
                }
                foreach (string row in File.ReadAllLines(table, Encoding.Default))
                {
                    int tab = row.IndexOf('\t');
                    if (tab <= 0)
                    {
                        continue;
                    }
                    string from = row.Substring(0, tab);
                    string to = row.Substring(tab + 1);
                    if (multiLine)
                    {
                        from = from.Replace("\\n", "\r\n");
                        to = to.Replace("\\n", "\r\n");
                    }
                    text = text.Replace(from, to);
                }
            }

            File.WriteAllText(outFile, text, enc);
            return 0;
        }

        private static string Get(Dictionary<string, string> ini, string key)
        {
            string value;
            return ini.TryGetValue(key, out value) ? value : "";
        }
    }
}
