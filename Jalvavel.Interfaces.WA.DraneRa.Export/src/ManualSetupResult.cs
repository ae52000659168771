/*
 * Holds twelve name strings and one flag as a serializable record, filled either through the
 * setters or all at once through the full constructor.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export;

[Serializable]
public class ManualSetupResult
{
    /// <summary>
    /// Leaves every name null and Pass2 false until they are set.
    /// </summary>
    public ManualSetupResult()
    {
    }

    /// <summary>
    /// Every argument is a string except the last, so a caller must keep the T1 to T6 then T12 to
    /// T62 parameter order, because a swap still compiles.
    /// </summary>
    public ManualSetupResult(string nameT1, string nameT2, string nameT3, string nameT4, string nameT5, string nameT6, string nameT12, string nameT22, string nameT32, string nameT42, string nameT52, string nameT62, bool pass2)
    {
        NameT1 = nameT1;
        NameT2 = nameT2;
        NameT5 = nameT5;
        NameT22 = nameT22;
        NameT6 = nameT6;
        NameT32 = nameT32;
        NameT42 = nameT42;
        NameT3 = nameT3;
        NameT4 = nameT4;
        NameT12 = nameT12;
        NameT62 = nameT62;
        NameT52 = nameT52;
        Pass2 = pass2;
    }

    public string NameT1 { get; set; }

    public string NameT2 { get; set; }

    public string NameT3 { get; set; }

    public string NameT4 { get; set; }

    public string NameT5 { get; set; }

    public string NameT6 { get; set; }

    public string NameT12 { get; set; }

    public string NameT22 { get; set; }

    public string NameT32 { get; set; }

    public string NameT42 { get; set; }

    public string NameT52 { get; set; }

    public string NameT62 { get; set; }

    public bool Pass2 { get; set; }
}
