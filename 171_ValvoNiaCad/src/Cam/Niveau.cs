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
        SECTION = 6,
        /// <summary>Named by the CAnalyse.8 pieces of another version (web bottom); nothing in this version sets it.</summary>
        AME_FOND = 7,
        /// <summary>Named only by CamConverter.19 (NONE) and Blocs/CamHole (S_RONDEL_ARRIERE, rear washer), pieces of another version; nothing in this version sets them.</summary>
        NONE = 8,
        S_RONDEL_ARRIERE = 9,
        /// <summary>Named only by CMacro.86 (Slider macros: rough and finish levels), a piece of another version; nothing else in this version sets them.</summary>
        EBAUCHE = 10,
        FINITION = 11,
        /// <summary>Named by Jalvavel.Fnc (FncConverter.GetFncFace, another version: unknown level and the X, Y and XZ plane levels); own values.</summary>
        U = 12,
        INF = 13,
        SUP = 14,
        XZ_INF = 15,
        XZ_SUP = 16
    }
}
