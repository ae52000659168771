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
}
