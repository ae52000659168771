using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Settings;

namespace ValvoNia.Cad.Cam
{
	public class FlatStdConverterParams
	{
		public FlatStdWidthPreference WidthPreference { get; set; }

		/// <summary>
		/// mm
		/// </summary>
		public double MaxWidth { get; set; }

		/// <summary>
		/// mm
		/// </summary>
		public double MaxThickness { get; set; }


		/// <summary>
		/// True if a value for coercing unfolded flat dimensions is set (MaxWidth or MaxThickness greater than 0)
		/// </summary>
		public bool CoerceUnfoldedDims => MaxWidth > 0d || MaxThickness > 0d;

		/// <summary>
		/// Shallow copy; every member is a value type or enum, so the clone is fully independent.
		/// </summary>
		public FlatStdConverterParams Clone()
		{
			return (FlatStdConverterParams)MemberwiseClone();
		}

		/// <summary>
		/// MaxWidth is filled from the max length parameter, not a width parameter.
		/// </summary>
		public static FlatStdConverterParams FromParams()
		{
			return new FlatStdConverterParams
			{
				MaxWidth = Param.FlatStdConverterMaxLength,
				MaxThickness = Param.FlatStdConverterMaxThickness,
				WidthPreference = Param.FlatStdConverterWidthPreference
			};
		}
	}
}
