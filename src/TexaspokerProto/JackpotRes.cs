/*
 * Serializable jackpot win entry: a CharId and its int winJetton.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class JackpotRes
    {
        public int CharId;

        public int winJetton;
    }
}
