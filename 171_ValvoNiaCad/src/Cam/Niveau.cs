namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// UNKNOW is -1, so an unset value reads as AME = 0, not as unknown.
    /// </summary>
    public enum Niveau {
        UNKNOW = -1,
        AME = 0,
        AILE_SUP = 1,
        AILE_INF = 2,
        AME_ARRIERE = 3,
        INTERNAL_AILE_SUP = 4,
        INTERNAL_AILE_INF = 5,
        SECTION = 6
    }
}
