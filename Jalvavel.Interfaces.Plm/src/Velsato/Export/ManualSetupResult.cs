/*
 * Holds six strings, NameT1 through NameT6, as a serializable object; each property simply reads
 * or writes its own private field, with no checks.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	[Serializable]
	public class ManualSetupResult
	{
		private string nameT1;

		private string nameT2;

		private string nameT3;

		private string nameT4;

		private string nameT5;

		private string nameT6;

		public string NameT1
		{
			get
			{
				return nameT1;
			}
			set
			{
				nameT1 = value;
			}
		}

		public string NameT2
		{
			get
			{
				return nameT2;
			}
			set
			{
				nameT2 = value;
			}
		}

		public string NameT3
		{
			get
			{
				return nameT3;
			}
			set
			{
				nameT3 = value;
			}
		}

		public string NameT4
		{
			get
			{
				return nameT4;
			}
			set
			{
				nameT4 = value;
			}
		}

		public string NameT5
		{
			get
			{
				return nameT5;
			}
			set
			{
				nameT5 = value;
			}
		}

		public string NameT6
		{
			get
			{
				return nameT6;
			}
			set
			{
				nameT6 = value;
			}
		}

		/// <summary>
		/// Leaves all six names null, so a reader must handle null for any name that was never set.
		/// </summary>
		public ManualSetupResult()
		{
		}

		/// <summary>
		/// Stores each argument in the property with the same suffix, exactly as given; null or
		/// empty strings are kept, and nothing is trimmed or checked.
		/// </summary>
		public ManualSetupResult(string nameT1, string nameT2, string nameT3, string nameT4, string nameT5, string nameT6)
		{
			NameT1 = nameT1;
			NameT2 = nameT2;
			NameT3 = nameT3;
			NameT4 = nameT4;
			NameT5 = nameT5;
			NameT6 = nameT6;
		}
	}
}
