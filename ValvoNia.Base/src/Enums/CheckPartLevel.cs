namespace ValvoNia.Base.Enums;

public enum CheckPartLevel
{
    /// <summary>
    /// Null is -1, so the real levels run from 0 (Contract) to 5 (Mef).
    /// </summary>
    Null = -1,
    Contract,
    Project,
    Drawing,
    Assembly,
    Part,
    Mef,
    /// <summary>No level given (NormeLin.Base Project_Factory, another version); CheckPart refuses it; own value.</summary>
    Undefined,
    /// <summary>Every part of the company (NormeLin.Base Project_Factory, another version); own value.</summary>
    Company,
    // Other-version names that NormeLin.Plm (030: Part_Factory.HasPartForThisGroup.cs) reads; no part gives their values: chosen.
    Item = 8
}
