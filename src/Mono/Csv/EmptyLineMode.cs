/// <summary>
/// What CsvReader.ReadRow does with a zero-length line.
/// </summary>
public enum EmptyLineMode
{
    /// <summary>
    /// The line is a row with no columns.
    /// </summary>
    NoColumns,
    /// <summary>
    /// The line is skipped and the next line is read.
    /// </summary>
    Ignore,
    /// <summary>
    /// The line ends the reading, as the end of the file does.
    /// </summary>
    EndOfFile,
}
