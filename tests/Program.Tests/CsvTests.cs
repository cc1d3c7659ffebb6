/*
 * Runs CsvReader and CsvWriter over in-memory UTF-8 streams. On the reading side it covers quoted
 * fields, doubled quotes, a quoted value spanning two lines, the three EmptyLineMode behaviours
 * and the null-row check. On the writing side it covers quoting and the null-row check, and a
 * round trip must read written rows back equal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Program.Tests
{
    public class CsvReaderTests
    {
        private static CsvReader Reader(string text, EmptyLineMode mode = EmptyLineMode.NoColumns)
        {
            return new CsvReader(new MemoryStream(Encoding.UTF8.GetBytes(text)), mode);
        }

        /// <summary>
        /// Reads every row in the given mode into a new list and disposes the reader before the
        /// rows are checked.
        /// </summary>
        private static List<List<string>> ReadAll(string text, EmptyLineMode mode)
        {
            List<List<string>> rows = new List<List<string>>();
            using (CsvReader reader = Reader(text, mode))
            {
                reader.ReadAll(rows);
            }
            return rows;
        }

        [Fact]
        public void QuotedFieldKeepsItsDelimiter()
        {
            List<string> row = new List<string>();
            using (CsvReader reader = Reader("\"a,b\",c\n"))
            {
                Assert.True(reader.ReadRow(row));
            }
            Assert.Equal(new[] { "a,b", "c" }, row);
        }

        /// <summary>
        /// Inside quotes, two quotes in a row stand for one quote, and the single closing quote
        /// ends the field before the comma.
        /// </summary>
        [Fact]
        public void DoubledQuoteInQuotedFieldIsOneQuote()
        {
            List<string> row = new List<string>();
            using (CsvReader reader = Reader("\"say \"\"hi\"\"\",x\n"))
            {
                Assert.True(reader.ReadRow(row));
            }
            Assert.Equal(new[] { "say \"hi\"", "x" }, row);
        }

        /// <summary>
        /// The quoted value takes in the line break, so the input gives two rows, not three. The
        /// break is expected back as Environment.NewLine, not as the \n of the input.
        /// </summary>
        [Fact]
        public void QuotedValueRunsOverTwoLines()
        {
            List<List<string>> rows = ReadAll("\"first\nsecond\",z\nnext\n", EmptyLineMode.NoColumns);

            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "first" + Environment.NewLine + "second", "z" }, rows[0]);
            Assert.Equal(new[] { "next" }, rows[1]);
        }

        /// <summary>
        /// The same input (a, a blank line, b) is read in all three modes. NoColumns keeps the
        /// blank line as a row with no values (3 rows), Ignore drops it (2 rows), and EndOfFile
        /// stops there, so b is never read (1 row).
        /// </summary>
        [Fact]
        public void EmptyLineIsRowWithNoColumnsInNoColumnsMode()
        {
            List<List<string>> rows = ReadAll("a\n\nb\n", EmptyLineMode.NoColumns);

            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "a" }, rows[0]);
            Assert.Empty(rows[1]);
            Assert.Equal(new[] { "b" }, rows[2]);
        }

        [Fact]
        public void EmptyLineIsSkippedInIgnoreMode()
        {
            List<List<string>> rows = ReadAll("a\n\nb\n", EmptyLineMode.Ignore);

            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "a" }, rows[0]);
            Assert.Equal(new[] { "b" }, rows[1]);
        }

        [Fact]
        public void EmptyLineEndsReadingInEndOfFileMode()
        {
            List<List<string>> rows = ReadAll("a\n\nb\n", EmptyLineMode.EndOfFile);

            Assert.Single(rows);
            Assert.Equal(new[] { "a" }, rows[0]);
        }

        [Fact]
        public void ReadRowRejectsNullRow()
        {
            using (CsvReader reader = Reader("a\n"))
            {
                Assert.Throws<ArgumentNullException>(() => reader.ReadRow(null));
            }
        }
    }

    public class CsvWriterTests
    {
        /// <summary>
        /// ToArray is called after the writer's using block ends; MemoryStream.ToArray still
        /// returns the bytes even after the stream is closed.
        /// </summary>
        private static string Write(List<List<string>> rows)
        {
            MemoryStream stream = new MemoryStream();
            using (CsvWriter writer = new CsvWriter(stream))
            {
                writer.WriteAll(rows);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// The plain value is written bare and the value with a comma is put in quotes. The value
        /// with quotes is also put in quotes, with each inner quote doubled, and the row ends with
        /// \r\n.
        /// </summary>
        [Fact]
        public void SpecialValuesAreQuotedWithQuotesDoubled()
        {
            string text = Write(new List<List<string>>
            {
                new List<string> { "plain", "a,b", "say \"hi\"" },
            });

            Assert.Equal("plain,\"a,b\",\"say \"\"hi\"\"\"\r\n", text);
        }

        [Fact]
        public void WriteRowRejectsNullRow()
        {
            using (CsvWriter writer = new CsvWriter(new MemoryStream()))
            {
                Assert.Throws<ArgumentNullException>(() => writer.WriteRow(null));
            }
        }

        /// <summary>
        /// The rows include an empty value and a value holding Environment.NewLine, the form the
        /// reader returns for a quoted line break. Writing then reading must therefore give equal
        /// lists, which Assert.Equal compares value by value.
        /// </summary>
        [Fact]
        public void WrittenRowsReadBackUnchanged()
        {
            List<List<string>> rows = new List<List<string>>
            {
                new List<string> { "id", "name", "note" },
                new List<string> { "1", "a,b", "say \"hi\"" },
                new List<string> { "2", "", "first" + Environment.NewLine + "second" },
            };

            List<List<string>> read = new List<List<string>>();
            using (CsvReader reader = new CsvReader(new MemoryStream(Encoding.UTF8.GetBytes(Write(rows)))))
            {
                reader.ReadAll(read);
            }

            Assert.Equal(rows, read);
        }
    }
}
