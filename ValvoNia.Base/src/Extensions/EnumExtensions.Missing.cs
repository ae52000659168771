using System;

namespace ValvoNia.Base.Extensions
{
	public static partial class EnumExtensions
	{
		/// <summary>The value's integer, the extension of another version that 141's PartCommonCutPicker writes its state with.</summary>
		public static int ToInt(this Enum value) => Convert.ToInt32(value);
	}
}
