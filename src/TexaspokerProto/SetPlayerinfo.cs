/*
 * Serializable player setup: string Id, 64-bit totalJetton and int chairId.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SetPlayerinfo
    {
        public string Id;

        public long totalJetton;

        public int chairId;
    }
}
