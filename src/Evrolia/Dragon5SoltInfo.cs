using System;

/// <summary>
/// The private data (JSON) of game 17's entry in the slot list (event 35): the room's Grand and Major
/// jackpot values that the slot hub item shows.
/// </summary>
[Serializable]
public class Dragon5SoltInfo
{
    public long grandJackpot;
    public long majorJackPot;
}
