namespace ElnoRa
{
    /// <summary>
    /// The side a dock panel prefers (another version's enum, in no part). Written from its callers: 053's bar nesting screen
    /// (FormImbricationManager.Commands) casts RightPreferred / LeftPreferred to int and hands them to DockPanel.Initialize as the
    /// panel's image index. No piece shows their values (chosen, from the block: as image indexes they name no image).
    /// </summary>
    public enum DockPreference
    {
        RightPreferred = 400,
        LeftPreferred = 401,
    }
}
