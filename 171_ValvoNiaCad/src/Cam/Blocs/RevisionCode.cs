namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Values are fixed explicitly at 99, 100 and 101.
    /// </summary>
    public enum RevisionCode {
        PriorityUpdate = 99,
        NestingDeletion = 100,
        PartDeletion = 101
    }
}
