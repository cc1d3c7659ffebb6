namespace ClientProto
{
    /// <summary>
    /// What a seated player is doing.
    /// </summary>
    public enum EPLAYER_ACTION
    {
        Waitting
    }
}
