using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QuickBooksApp.Data
{
    /// <summary>
    /// One row of a CSV file, one string a value.
    /// </summary>
    public class CsvRow : List<string>
    {
    }

    /// <summary>
    /// Writes rows as plain CSV: values split by commas, a value holding a comma or a double quote
    /// is quoted, with its quotes doubled.
    /// </summary>
    public class CsvFileWriter : StreamWriter
    {
        public CsvFileWriter(string path) : base(path)
        {
        }

        public void WriteRow(CsvRow row)
        {
            var values = new List<string>();
            foreach (var value in row)
            {
                if (value.Contains(",") || value.Contains("\""))
                    values.Add("\"" + value.Replace("\"", "\"\"") + "\"");
                else
                    values.Add(value);
            }
            WriteLine(string.Join(",", values));
        }
    }

    /// <summary>
    /// Reads the rows that CsvFileWriter writes, one line a row.
    /// </summary>
    public class CsvFileReader : StreamReader
    {
        public CsvFileReader(string path) : base(path)
        {
        }

        //Fills row with the next line's values; false at the end of the file
        public bool ReadRow(CsvRow row)
        {
            string line = ReadLine();
            row.Clear();
            if (line == null)
                return false;

            var value = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (quoted && line[i] == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    value.Append(line[++i]);
                else if (line[i] == '"')
                    quoted = !quoted;
                else if (line[i] == ',' && !quoted)
                {
                    row.Add(value.ToString());
                    value.Clear();
                }
                else
                    value.Append(line[i]);
            }
            row.Add(value.ToString());
            return true;
        }
    }
}
