using System.Collections.Generic;

namespace ActivationSoftware.Utils.QuickLog
{
    /// <summary>
    /// Rows of the quick log: each device log line "timestamp|origin|level|text" as its timestamp
    /// and the rest; a line of another shape stays whole.
    /// </summary>
    public static class QuickLogFormatter
    {
        public static List<PelrizoPair> format(List<string> lines)
        {
            List<PelrizoPair> rows = new List<PelrizoPair>();
            foreach (string line in lines)
            {
                string[] fields = line.Split(new[] { '|' }, 2);
                rows.Add(fields.Length == 2 ? new PelrizoPair(fields[0], fields[1]) : new PelrizoPair("", line));
            }
            return rows;
        }
    }
}
