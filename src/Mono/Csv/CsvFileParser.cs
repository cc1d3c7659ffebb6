/*
 * Parses delimited text line by line into lists of strings, using the delimiter and quote settings
 * it shares with CsvWriter through CsvFileCommon. ReadRow pulls a line, applies the empty-line
 * policy, then splits it column by column. ReadQuotedColumn may consume further lines when a
 * quoted value contains line breaks, so one row can span several lines. NextColumnStart and
 * m_currentRow form a cursor that ReadRow and the two column readers advance in turn.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Mono.Csv
{
    public abstract class CsvFileCommon
    {
        private const int DelimiterIndex = 0;
        private const int QuoteIndex = 1;
        /// <summary>
        /// Delimiter sits at index 0 and Quote at index 1, and the setters write into this array,
        /// so IndexOfAny checks follow any change. Each instance gets its own array.
        /// </summary>
        protected char[] SpecialChars = { ',', '\"', '\r', '\n' };

        public char Quote
        {
            get
            {
                return SpecialChars[QuoteIndex];
            }
            set
            {
                SpecialChars[QuoteIndex] = value;
            }
        }

        public char Delimiter
        {
            get
            {
                return SpecialChars[DelimiterIndex];
            }
            set
            {
                SpecialChars[DelimiterIndex] = value;
            }
        }
    }
}


public class CsvReader : Mono.Csv.CsvFileCommon, IDisposable
{
    #region Private Members

    private StreamReader m_streamReader;
    private string m_currentRow;
    private int NextColumnStart = 0;
    private EmptyLineMode m_dataPolicy;

    #endregion

    #region Constructor

    public CsvReader(StreamReader reader,
        EmptyLineMode dataPolicy = EmptyLineMode.NoColumns)
    {
        m_streamReader = reader;
        m_dataPolicy = dataPolicy;
    }
    public CsvReader(Stream readStream,
        EmptyLineMode dataPolicy = EmptyLineMode.NoColumns)
    {
        m_streamReader = new StreamReader(readStream);
        m_dataPolicy = dataPolicy;
    }
    public CsvReader(string path,
        EmptyLineMode dataPolicy = EmptyLineMode.NoColumns)
    {
        m_streamReader = new StreamReader(path);
        m_dataPolicy = dataPolicy;
    }
    #endregion

    #region ReadRow
    /// <summary>
    /// Read the next row of the file.
    /// </summary>
    /// <param name="row">The row to write the data to.</param>
    public bool ReadRow(List<string> row)
    {
        if (row == null)
            throw new System.ArgumentNullException("columns");

        while (true)
        {
            m_currentRow = m_streamReader.ReadLine();
            NextColumnStart = 0;
            // If we're at the end of the file ReadLine will return null so return false.
            if (m_currentRow == null)
                return false;

            if (m_currentRow.Length == 0)
            {
                switch (m_dataPolicy)
                {
                    case EmptyLineMode.NoColumns:
                        // With NoColumns a blank line counts as a row with no columns.
                        row.Clear();
                        return true;
                    case EmptyLineMode.Ignore:
                        continue;
                    case EmptyLineMode.EndOfFile:
                        return false;
                }
            }
            break;
        }

        int columnIndex = 0;
        // The <= lets a trailing delimiter yield a final empty column: for a, the column a is
        // read, the cursor steps past the comma to 2, which equals the length, and an empty string
        // is added.
        while (NextColumnStart <= m_currentRow.Length)
        {
            string result;
            if ((NextColumnStart < m_currentRow.Length) && (m_currentRow[NextColumnStart] == Quote))
                result = ReadQuotedColumn();
            else
                result = ReadUnquotedColumn();
            // The caller's list is reused: existing entries are overwritten and surplus ones
            // removed below, so rows of different lengths can share one list.
            if (columnIndex < row.Count)
                row[columnIndex] = result;
            else
                row.Add(result);
            columnIndex++;

            // m_currentRow is null when a quoted column ran to the end of input.
            if ((m_currentRow == null) || (NextColumnStart == m_currentRow.Length))
                break;
            // Steps over the delimiter that the column stopped on.
            NextColumnStart++;
        }

        if (columnIndex < row.Count)
            row.RemoveRange(columnIndex, row.Count - columnIndex);

        return true;
    }
    #endregion

    private string ReadQuotedColumn()
    {
        // Skips the opening quote; the loop then appends characters until it reaches a quote that
        // is not doubled.
        NextColumnStart++;

        StringBuilder sb = new StringBuilder();
        while (true)
        {
            while (NextColumnStart == m_currentRow.Length)
            {
                // ReadLine strips the line ending, so the break is restored as Environment.NewLine
                // rather than as the characters in the input.
                m_currentRow = m_streamReader.ReadLine();
                NextColumnStart = 0;

                if (m_currentRow == null)
                    return sb.ToString();

                // A line break inside a quoted column belongs to the value.
                sb.Append(Environment.NewLine);
            }

            if (m_currentRow[NextColumnStart] ==
                Quote)
            {
                int quoteIndex = NextColumnStart + 1;
                // A doubled quote stands for one quote character: the first is skipped and the
                // second appended, so "a""b" yields a"b.
                if (quoteIndex < m_currentRow.Length && m_currentRow[quoteIndex] == Quote)
                    NextColumnStart++;
                else
                    break;
            }

            sb.Append(m_currentRow[NextColumnStart++]);
        }

        // if there are some characters after a quote to the next delimiter add those characters on too.
        if (NextColumnStart < m_currentRow.Length)
        {
            // Steps past the closing quote; any text after it, up to the next delimiter, is
            // appended unquoted.
            NextColumnStart++;
            sb.Append(ReadUnquotedColumn());
        }

        return sb.ToString();
    }
    private string ReadUnquotedColumn()
    {
        int start = NextColumnStart;
        // Leaves the cursor on the delimiter, or at the line's length when none follows.
        NextColumnStart = m_currentRow.IndexOf(Delimiter, NextColumnStart);
        if (NextColumnStart == -1)
            NextColumnStart = m_currentRow.Length;

        if (NextColumnStart > start)
            return m_currentRow.Substring(start, NextColumnStart - start);
        else
            return string.Empty;
    }
    #region Read
    /// <summary>
    /// Reads the entire file into a list of rows represented by a list of strings.
    /// </summary>
    public bool ReadAll(List<List<string>> dataGrid)
    {
        if (dataGrid == null)
            throw new System.ArgumentNullException("dataGrid");

        List<string> row = new List<string>();
        while (ReadRow(row))
        {
            // Copies the row because ReadRow reuses the same list on each call.
            dataGrid.Add(new List<string>(row));
        }

        return true;
    }
    #endregion

    #region ParseFile - static
    public static List<List<string>> ReadFile(string path, Encoding encoding)
    {
        using (StreamReader reader = new StreamReader(path, encoding))
        {
            // NoColumns turns each blank line into an empty row in the result.
            CsvReader csvReader = new CsvReader(reader, EmptyLineMode.NoColumns);
            List<List<string>> dataGrid = new List<List<string>>();

            if (csvReader.ReadAll(dataGrid))
                return dataGrid;
        }

        return null;
    }
    #endregion

    #region Dispose
    public void Dispose()
    {
        m_streamReader.Dispose();
    }
    #endregion
}
