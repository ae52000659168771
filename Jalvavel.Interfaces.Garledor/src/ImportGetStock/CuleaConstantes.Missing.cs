using System;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;

namespace Jalvavel.Interfaces.Garledor.ImportGetStock
{
  /// <summary>
  /// The field names and filter pieces the stock import reads (in no part; written from its calls). The field names are the
  /// profile and material tables' own columns; the filter pieces join fragments as 137's Equivalence_Table builds its filters.
  /// The texts whose values nothing shows throw.
  /// </summary>
  internal static class CuleaConstantes
  {
    public const string FIELD_PRFNAM = Profile_Table.PRF_NAM;
    public const string FIELD_PRFID = Profile_Table.PRF_ID;
    public const string FIELD_MATNAM = Material_Table.Description.Fields.MAT_NAM;
    public const string FIELD_MATID = Material_Table.Description.Fields.MAT_ID;

    public const string ORFILTER = " OR ";
    public const string OPENPARENTH = "(";
    public const string CLOSEPARENTH = ")";

    // Stripped from the default plate profile's name before the thickness is appended; nothing shows its value.
    public static string PLT => throw new NotSupportedException("CuleaConstantes.PLT: its value did not come with the commit");

    // Stripped from profile names and put between a grade or profile and its log text; nothing shows its value.
    public static string SEPARATEUR => throw new NotSupportedException("CuleaConstantes.SEPARATEUR: its value did not come with the commit");

    // The header text (a translation key) of the error list's column; nothing shows its value.
    public static string MSG_COMMENT => throw new NotSupportedException("CuleaConstantes.MSG_COMMENT: its value did not come with the commit");
  }
}
