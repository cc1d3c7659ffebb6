/*
 * Serializable per-chair status holding only the int betCnt.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class ChairStatus
    {
        public int betCnt;
    }
}
