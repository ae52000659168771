using ValvoNia.Base.Ini;
namespace ElnoRa {
    /// <summary>
    /// Whether the folder path is filled by dialog, by typing, or both.
    /// </summary>
    public enum PathTextBoxFillMode {
        OnlyByDialog, OnlyByTextBox, Both,
        // Other-version member that 111's PropertyExplorer sets; own value (chosen).
        WithDefaultFolder
    }


}
