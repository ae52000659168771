namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// DoNotMachine excludes a hole from machining.
    /// </summary>
    public enum HoleStatus {
        Normal,
        DoNotMachine,
        // States named by NormeLin.Plm's PartView (another version); own values (chosen).
        Deleted,
        Manual,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Pending = 4,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        ToDelete = 5,
        // Other-version state of the drill hole that 082's notch TriangularTool lays; own value (chosen).
        Found = 6,
        // Other-version member that 082's CamProjectImportManager (.CheckCamMachining: a hole out of the profile or overlapping) names; own value (chosen).
        incorrect_position = 7,
    }
}
