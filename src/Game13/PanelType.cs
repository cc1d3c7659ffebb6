namespace Game13
{
    /// <summary>
    /// The side panels of the SICBO table. UIGame13Root.TogglePanel opens one and closes the
    /// others; CloseAll closes every panel.
    /// </summary>
    public enum PanelType
    {
        CloseAll,
        History,
        Record,
        Payment,
        Rule,
    }
}
