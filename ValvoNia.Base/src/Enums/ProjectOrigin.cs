namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Only the first member is numbered, so the rest follow in order. Inserting a member renumbers
    /// every later one.
    /// </summary>
    public enum ProjectOrigin
    {
        SelbeRelPLM = 0,
        Unknown,
        TeklaStructures,
        SDS2,
        Dstv,
        Step,
        Autocad,
        Ifc,
        Autodesk,
        CustomerInterface,
        Ncx,
        Elrarel,
        /// <summary>This and the members below are another version's origins that Project_Base_Row names; each takes its own value after the others.</summary>
        Client = 12,
        /// <summary>See Client.</summary>
        Quotation = 13,
        /// <summary>See Client.</summary>
        Visual3d = 14,
        /// <summary>See Client.</summary>
        Filiere = 15,
        /// <summary>See Client.</summary>
        Import = 16,
        /// <summary>See Client.</summary>
        Standard = 17,
        /// <summary>See Client.</summary>
        Standard_Private = 18,
        /// <summary>See Client.</summary>
        ClientRem = 19,
        /// <summary>See Client.</summary>
        ClientFour = 20,
        // Other-version names that NormeLin.Plm (030: Cam3DBenchManager.cs) reads; no part gives their values: chosen.
        ERP = 21
    }
}
