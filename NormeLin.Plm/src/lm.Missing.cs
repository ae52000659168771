using System;

/// <summary>
/// Hidden-text helpers of lm that Part_Factory's shipping ventilation query (another version) builds its SQL header
/// comment and its refusal texts with; no part holds them, written from that caller. They decode nothing: the DescOf_*
/// texts take no id to hand on, and the others compose a text from names and values that the lookup (by id) cannot
/// take, so each throws.
/// </summary>
internal static partial class lm
{
  public static string DescOf_ColProcurementType => throw new NotSupportedException("lm.DescOf_ColProcurementType: the hidden text did not come");
  public static string DescOf_AssemblyDwg => throw new NotSupportedException("lm.DescOf_AssemblyDwg: the hidden text did not come");
  public static string DescOf_AutoDefault => throw new NotSupportedException("lm.DescOf_AutoDefault: the hidden text did not come");

  public static string VarCorCount(string name, int count) => throw new NotSupportedException("lm.VarCorCount: the hidden text did not come");
  public static string EqlNad(string desc, string value) => throw new NotSupportedException("lm.EqlNad: the hidden text did not come");
  public static string bOuN(this bool value) => throw new NotSupportedException("lm.bOuN: the hidden text did not come");
  public static string VarOrDesc(string name, bool isSet, string desc) => throw new NotSupportedException("lm.VarOrDesc: the hidden text did not come");
  public static string TypeOf(object value) => throw new NotSupportedException("lm.TypeOf: the hidden text did not come");
  public static string TypeEqlEtc(string type) => throw new NotSupportedException("lm.TypeEqlEtc: the hidden text did not come");
  public static string ErrDesc_OrUnImplementedFeature(string a, string b, string c) => throw new NotSupportedException("lm.ErrDesc_OrUnImplementedFeature: the hidden text did not come");
  public static string ErrDesc_WhenExpecting_WasButIs(string expected, string actual, string more) => throw new NotSupportedException("lm.ErrDesc_WhenExpecting_WasButIs: the hidden text did not come");
}
