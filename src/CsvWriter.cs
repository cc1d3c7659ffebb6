/*
 * Writes rows of strings as delimited text to a StreamWriter, one line per row, using the
 * delimiter and quote character inherited from CsvFileCommon. WriteRow builds its quoting strings
 * from the current Quote and caches them, so a change to Quote takes effect on the next row.
 * WriteAll and WriteFile only feed rows to WriteRow.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class CsvWriter : Mono.Csv.CsvFileCommon, IDisposable
{
    #region Private Members
    private StreamWriter stream;
    private string m_line;
    private string m_quotedSpecial;
    private string m_escapedQuote;
    #endregion

    #region Constructor
    public CsvWriter(Stream writeStream)
    {
        stream = new StreamWriter(writeStream);
    }
    public CsvWriter(StreamWriter writeStream)
    {
        stream = writeStream;
    }
    public CsvWriter(string path)
    {
        stream = new StreamWriter(path);
    }
    #endregion

    #region WriteRow

    public void WriteRow(List<string> row)
    {
        if (row == null)
            throw new ArgumentNullException("columns");

        // The cached strings are rebuilt whenever Quote differs from the one they were built with;
        // with Quote set to a double quote, m_line becomes the format string "{0}" and
        // m_escapedQuote becomes two quotes.
        if (m_quotedSpecial == null || m_quotedSpecial[0] != Quote)
        {
            m_quotedSpecial = string.Format("{0}", Quote);
            m_escapedQuote = string.Format("{0}{0}", Quote);
            m_line = string.Format("{0}{{0}}{0}", Quote);
        }

        for (int i = 0; i < row.Count; i++)
        {
            if (i > 0)
                stream.Write(Delimiter);

            // A cell containing the delimiter, the quote, CR or LF is wrapped in quotes with its
            // inner quotes doubled, so a"b is written as "a""b".
            if (row[i].IndexOfAny(SpecialChars) == -1)
                stream.Write(row[i]);
            else
                stream.Write(m_line, row[i].Replace(m_quotedSpecial, m_escapedQuote));
        }
        // Every row ends with CRLF, whatever the platform's line ending.
        stream.Write("\r\n");
    }

    #endregion

    public void WriteAll(List<List<string>> dataGrid)
    {
        foreach (List<string> row in dataGrid)
        {
            WriteRow(row);
        }
    }

    public static void WriteFile(List<List<string>> dataGrid, string filePath, Encoding encoding)
    {
        // Disposing the StreamWriter at the end of this block flushes the written rows and closes
        // the file.
        using (StreamWriter streamWriter = new StreamWriter(filePath, false, encoding))
        {
            CsvWriter csvWriter = new CsvWriter(streamWriter);

            foreach (List<string> row in dataGrid)
            {
                csvWriter.WriteRow(row);
            }
        }
    }

    #region Dispose
    public void Dispose()
    {
        stream.Dispose();
    }
    #endregion
}
