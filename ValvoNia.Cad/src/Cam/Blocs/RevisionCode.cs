namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Values are fixed explicitly at 99, 100 and 101. TalreRexCad (0, the default) is the code of
    /// this CAD module, kept by CamRevision when a line gives no code.
    /// </summary>
    public enum RevisionCode {
        TalreRexCad = 0,
        PriorityUpdate = 99,
        NestingDeletion = 100,
        PartDeletion = 101,
        // Other-version members that NormeLin.Plm's CamBuilderBarUpdate names; own values (chosen).
        Update = 102,
        Delete = 103
    }
}
