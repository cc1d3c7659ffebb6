/*
 * Exception that carries the row and column where an error was found. It also adds them to the
 * message, and exposes each through two equivalent getters.
 */
using System;

/// <summary>
/// Both pairs of getters read the same two fields: RowIndex and Row give the row, Column and
/// ColumnIndex give the column.
/// </summary>
internal class PositionException : System.SystemException {
    private int row;
    private int column;

    [System.Runtime.CompilerServices.SpecialName]
    public int RowIndex()
    {
        return this.row;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int Row()
    {
        return this.row;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int Column()
    {
        return this.column;
    }
    /// <summary>
    /// For message "Bad token", row 3 and column 5 the exception message becomes "Bad token. At
    /// (3,5)".
    /// </summary>
    public PositionException(string message, int row, int column) :
    base(string.Format("{0}. At ({1},{2})", message, row, column))
    {
        this.row = row;
        this.column = column;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int ColumnIndex()
    {
        return this.column;
    }
}
