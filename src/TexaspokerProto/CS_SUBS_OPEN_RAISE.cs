/*
 * Serializable message with no fields, so its type alone carries the meaning.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class CS_SUBS_OPEN_RAISE
    {
    }
}
