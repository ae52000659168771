namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// NULL = 0; the others take their number as their value.
    /// </summary>
    public enum Motrice {
        NULL = 0,
        Mot_1 = 1,
        Mot_2 = 2,
        Mot_3 = 3,
        Mot_4 = 4,
        // Other-version member that 082's CamProjectImportManager (.CheckCamMachining, the post-processor's drive) names; own value (chosen).
        charpente = 5,
    }
}
