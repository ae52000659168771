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
    }
}
