namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// Org_n equals n, and CadReference uses 99 to stay clear of that numbered range.
    /// </summary>
    public enum Origine {
        NULL = 0,
        Org_1 = 1,
        Org_2 = 2,
        Org_3 = 3,
        Org_4 = 4,
        Org_5 = 5,
        Org_6 = 6,
        Org_7 = 7,
        Org_8 = 8,
        Org_9 = 9,
        CadReference = 99,
        // Other-version member that NormeLin.Plm's CamBuilder names; own value (chosen).
        SANS_REPERE = 100,
        // Other-version member that 050's Alnelix import gives the blank part's shape; own value (chosen).
        coupe = 101,
        // Other-version member that 116's PCS import gives its profile's origin; own value.
        bas = 102, // chosen
        // Other-version member that 116's Tecnometal import gives its angles' origin; own value.
        Inline = 103, // chosen

        // Other-version solicitation types and origin planes that 082's CamProjectImportManager (.SetFacetteMacro SetPercageRef, .GetOriginForWing)
        // names; no part gives their values (chosen).
        AUCUNE = 104,
        PercMonteeEnHaut = 105,
        PercDeValeur = 106,
        AileHaut = 107,
        ailedroite = 108,
        ailedroiteasymetrique = 109,
        ailegauche = 110,
        ailegaucheasymetrique = 111,
        AileBas = 112,
        ailebasasymetrique = 113,
        AileHauteGauSupDr = 114,
        AileHauteGauInfDr = 115,
        Nervure = 116,
        PLAN_YZ_AV = 117,
        PLAN_YZ_BAS = 118,
        PLAN_YZ_ARR = 119,
        PLAN_XY_HAUT = 120,
        PLAN_XY_FOND = 121,
        SURFACE_XY_HAUT = 122,
        SURFACE_XY_FOND = 123,
        SURFACE_YZ_AV = 124,
        SURFACE_YZ_ARR = 125,
        // Other-version member: the lower-left origin 116's girder CAM export gives its girder shape; own value (chosen).
        Origine_Gauche_Basse = 126,
    }
}
