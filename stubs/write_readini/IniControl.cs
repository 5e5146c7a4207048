// Stand-in for the INI file control (COM coclass write_readini1.write_readini, CLSID 0CBBC754-3F39-4A67-9095-4C9A357B4E74).
// ReadINI and PutINI really read and write a key of a section of an INI file; an absent file, section or key
// reads as "". The appearance properties are kept, nothing is drawn; Raise raises the control's events.
namespace write_readiniStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using AxStandIn;
    using write_readini1;

    public class IniControl : EventSource<__write_readini>, _write_readini
    {
        public string keydisp { get; set; } = "";

        public int BackColor { get; set; }

        public int ForeColor { get; set; }

        public bool Enabled { get; set; } = true;

        public stdole.StdFont Font { get; set; }

        public short BackStyle { get; set; }

        public short BorderStyle { get; set; }

        public void Refresh()
        {
        }

        public string ReadINI(ref string appName, ref string keyName, ref string fileName)
        {
            if (!File.Exists(fileName))
            {
                return "";
            }
            string[] lines = File.ReadAllLines(fileName, Encoding.Default);
            int end;
            int at = Find(lines, appName, keyName, out end);
            return at < 0 ? "" : lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Returns 1 when the value is written, 0 when the file cannot be written.
        /// </summary>
        public int PutINI(ref string appName, ref string keyName, ref string strinp, ref string fileName)
        {
            try
            {
                List<string> lines = new List<string>();
                if (File.Exists(fileName))
                {
                    lines.AddRange(File.ReadAllLines(fileName, Encoding.Default));
                }
                string entry = keyName + "=" + strinp;
                int end;
                int at = Find(lines, appName, keyName, out end);
                if (at >= 0)
                {
                    lines[at] = entry;
                }
                else if (end >= 0)
                {
                    lines.Insert(end, entry);
                }
                else
                {
                    lines.Add("[" + appName + "]");
                    lines.Add(entry);
                }
                File.WriteAllLines(fileName, lines.ToArray(), Encoding.Default);
                return 1;
            }
            catch (IOException)
            {
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                return 0;
            }
            catch (ArgumentException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the line of key in section, or -1; end is the line after the section's last entry, or -1
        /// when there is no such section. Names are compared without regard to case, as Windows does.
        /// </summary>
        private static int Find(IList<string> lines, string section, string key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    if (inSection)
                    {
                        return -1;
                    }
                    inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        end = i + 1;
                    }
                    continue;
                }
                if (!inSection || line.Length == 0)
                {
                    continue;
                }
                end = i + 1;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
