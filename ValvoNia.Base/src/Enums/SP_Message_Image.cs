namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// These values select which image a message shows.
    /// </summary>
    public enum SP_Message_Image
    {
        New = 0,
        Save = 1,
        Delete = 2,
        Warning = 3,
        Error = 4,
        Info = 5,
        WarningDelete = 6,
        Question = 7,
        // Another version's name (FormSplashScreen of Jalvavel.Forms asks with it), given its own value.
        Sp_Security = 8,
        // Another version's name (ElnoRa's SP_DataGridView shows a debugging message with it), given its own value (chosen).
        Debug = 9,
        // The names Jalvavel.Forms.Data's FormStandardManager (143) asks with for the same images.
        Interrogation = Question,
        Information = Info,
        Attention = Warning,
        // The names Jalvavel.Forms.Data's SpFormRibbonDroitManager (143) asks and warns with, for the same images.
        question = Question,
        Exclamation = Warning,
        // The name Jalvavel.Forms.Data's AutoUpdateHelper (143) shows its version-mismatch errors with, as Error.
        Problem = Error,
        // The name Jalvavel.WorkshopDisplay's FormMainManager (081) warns with when no display is set up: the exclamation image in its 24-pixel size, as Exclamation.
        Exclamation_24 = Warning,
        // Another version's name (191's Lanrinix feedback export shows its success message with it); no member means the same: own value (chosen).
        ImageSuccess = 10,
        // Another version's name (065's Bravedex export shows its no-empty-path message with it); own value (chosen).
        Checked = 11,
        // The name Jalvavel.Forms.Base's stock reference screen (112, WA) asks its remnant question with, as Info.
        Information_Image = Info,
        // Another version's name: the shipping scanner (053's FormShpScanningBarCodeManager) shows its other messages with no image; own value (chosen).
        None = 12
    }
}
