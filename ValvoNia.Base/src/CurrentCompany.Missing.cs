using System;

namespace ValvoNia.Base;

// A member of another version that NormeLin.Plm's PackageView_Table reads (the ids of the current company list, space
// separated); nothing in the tree shows its body.
public static partial class CurrentCompany
{
    public static string ListIDWithSpace => throw new NotSupportedException("CurrentCompany.ListIDWithSpace: its body did not come with the commit");

    // The current company's code (another version's member that Jalvavel.Forms.Data's main window hands to the evaluation
    // licence check); nothing in this version sets it, so it stays null until a caller does.
    public static string Code { get; set; }

    // The names UpdateMef (082, another version) hands the part-tool factories' bulk updates as their table and column
    // (the factories write them into their SQL); nothing in the tree shows their values.
    public static string Prefix => throw new NotSupportedException("CurrentCompany.Prefix: its value did not come with the commit");
    public static string Suffix => throw new NotSupportedException("CurrentCompany.Suffix: its value did not come with the commit");

    // The local-settings name 053's main shipping screen loads and saves its 2D preview options under (another
    // version's member); its own name (chosen), so that the load reads what the save wrote.
    public static string LocalSettingsSendPos => nameof(LocalSettingsSendPos);
}
