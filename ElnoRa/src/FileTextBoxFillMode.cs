using ValvoNia.Base.Ini;

namespace ElnoRa {
    /// <summary>
    /// Whether the file path is filled by dialog, by typing, or both.
    /// </summary>
    public enum FileTextBoxFillMode {
        OnlyByDialog, OnlyByTextBox, Both,
        // Other-version member that 153's transmission export options set on their program box; own value (chosen).
        Lower,
        // Other-version member that 111's PropertyExplorer sets; own value (chosen).
        WithDefaultFolder,
        // Other-version member that 017's 4D import sets on its input-file box; own value (chosen).
        Simple,
        // Other-version members that 079's simulation options set on its program box and path cells; own values (chosen).
        RelativeToBasePath,
        FillAndResize
    }

}
