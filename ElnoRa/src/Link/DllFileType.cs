namespace ElnoRa.Link {
    /// <summary>
    /// Whether a link DLL imports or exports.
    /// </summary>
    public enum DllFileType {
        Import, Export,
        /// <summary>The step converter (StepArca.dll) that 022's CalroRex import configures; a value of its own (chosen): DllFile.OpenConfig throws InvalidOperationException for it, as for any type but Import and Export.</summary>
        ChampPhenix = 2
    }
}
