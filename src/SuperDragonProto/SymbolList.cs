/*
 * Serializable holder for the int array Symbol, the row type of iLineBolck.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class SymbolList
    {
        public int[] Symbol;
    }
}
