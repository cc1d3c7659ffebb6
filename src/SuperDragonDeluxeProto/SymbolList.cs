/*
 * Serializable wrapper around one int array, Symbol, used for the rows of
 * SC_SUBS_GAME_START.iLineBolck.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class SymbolList
    {
        public int[] Symbol;
    }
}
