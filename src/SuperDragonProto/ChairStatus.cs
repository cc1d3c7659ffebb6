/*
 * Serializable chair status whose only field is the int betCnt.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class ChairStatus
    {
        public int betCnt;
    }
}
