using ValvoNia.Base.Ini;

namespace ElnoRa {
    /// <summary>
    /// Whether the file path is filled by dialog, by typing, or both.
    /// </summary>
    public enum FileTextBoxFillMode {
        OnlyByDialog, OnlyByTextBox, Both
    }

}
