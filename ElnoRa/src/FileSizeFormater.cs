using System.Globalization;

namespace ElnoRa
{
	/// <summary>
	/// Writes a file size as Explorer shows it: bytes below 1 KB, then KB, MB, GB, TB, PB or EB with three
	/// significant digits (1.52 KB, 15.2 KB, 152 KB), the digits cut rather than rounded.
	/// </summary>
	public static class FileSizeFormater
	{
		private static readonly string[] Units = { "KB", "MB", "GB", "TB", "PB", "EB" };

		public static string StrFormatByteSize(long size)
		{
			if (size < 1024)
				return size.ToString(CultureInfo.CurrentCulture) + " bytes";
			double value = size / 1024.0;
			int unit = 0;
			while (value >= 1024 && unit < Units.Length - 1)
			{
				value /= 1024;
				unit++;
			}
			int decimals = value < 10 ? 2 : value < 100 ? 1 : 0;
			double factor = System.Math.Pow(10, decimals);
			value = System.Math.Floor(value * factor) / factor;
			return value.ToString("F" + decimals, CultureInfo.CurrentCulture) + " " + Units[unit];
		}
	}
}
