using System;

/// <summary>
/// The hidden-string lookup of another build that SP_DataGridViewX reads (GlobalValues.GetTradVal); no
/// part holds it, and it decodes nothing here.
/// </summary>
internal static class GlobalValues
{
	internal static string GetTradVal(int id) => throw new NotSupportedException("GlobalValues.GetTradVal: its body did not come with the commit");
}
