using System;
using System.Globalization;
using System.Windows.Forms;

namespace QuavoRio.ExportXML
{
	internal class Conversion
	{
		static CultureInfo cu_en;
		static Conversion()
		{
			cu_en = new CultureInfo("en-US");
			cu_en.NumberFormat.NumberDecimalSeparator = ".";
		}
		
		public static double ToDouble(string s, bool bCultUS, double defValue)
		{
			return ToDouble(s, bCultUS, defValue, false);
		}
		
		public static double ToDouble(string s, bool bCultUS, double defValue, bool bAllowSigns)
		{
			CultureInfo cuMe = bCultUS ? cu_en : System.Windows.Forms.Application.CurrentCulture;
			
			double d;
			// Without bAllowSigns a leading "-" fails the parse, so "-1.5" returns defValue;
			// thousands separators, exponents and trailing spaces fail in both modes.
			bool bRes = (bAllowSigns
			             ? double.TryParse(s, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite, cuMe, out d)
			             : double.TryParse(s, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite, cuMe, out d));
			
			if (!bRes)
				d = defValue;
			
			return d;
		}
		
		public static int ToInt(string s, int defValue)
		{
			int n;
			// Integers are always read with en-US, whatever culture the doubles use.
			bool bRes = int.TryParse(s, NumberStyles.Integer, cu_en, out n);
			
			if (!bRes)
				n = defValue;
			
			return n;
		}
		
		public static double ToDouble(string s, bool bCultUS)
		{
			return ToDouble(s, bCultUS, 0);
		}
		
		public static double ToDouble(string s)
		{
			return ToDouble(s, true, 0);
		}

		static public string ToString(double d, bool bCultUS, string sFormat)
		{
			string ret;

			CultureInfo cuMe = bCultUS ? cu_en : System.Windows.Forms.Application.CurrentCulture;

			if (sFormat.Length > 0)
			{
				// Rounding to 6 decimals comes first, so 0.1234567 formats as "0.123457".
				double d1 = Math.Round(d, 6);
				ret = d1.ToString(sFormat, cuMe);
			}
			else
			{
				double d1 = Math.Round(d, 6);
				ret = d1.ToString(cuMe);
			}

			return ret;
		}

		static public string ToString(double d, string sFormat)
		{
			return ToString(d, true, sFormat);
		}

		static public string ToString(double d)
		{
			return ToString(d, true, "");
		}
	}
}
