namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// The negative values mark automatic marks, with or without a location. Normal is 0.
    /// </summary>
    public enum MarkStatus {
        AutoWithLocation = -2,
        AutoWithoutLocation = -1,
        Normal = 0,
        DoNotMachine = 1,
        // States named by NormeLin.Plm's PartView (another version); own values (chosen).
        Auto,
        Deleted,
        Manual,
        Neutral,
        OnFlatStd,
        OnSide,
        // State that NormeLin.Plm's Part_Row.BuildCamForTToI_Macro (another version, under the name CamStatus) skips marks in; own value (chosen).
        Poinçonné,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        Ok = 20,
        ToSuppress = 21,
        // State of the line mark that 116's Excel import (another version) adds: not to be changed; own value (chosen).
        NonModifier = 22,
        // Other-version member that 082's CamProjectImportManager (.CheckCamMachining: a mark out of the profile) names; own value (chosen).
        incorrect_position = 23,
    }
}
