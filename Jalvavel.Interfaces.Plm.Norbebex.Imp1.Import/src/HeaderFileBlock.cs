/*
 * Exposes the seven-line header block as named values, each read from a fixed line position
 * through GetLineAt. The constructor sets LineCount to seven, so the base reader consumes exactly
 * those lines.
 */
namespace Jalvavel.Interfaces.Plm.Norbebex.Imp1.Import
{
    using ValvoNia.Base.Extensions;

	internal class HeaderFileBlock
        : NorbebexFileBlock
    {
        /// <summary>
        /// These are positions within Lines. Blank input lines are not stored, so a blank header
        /// line shifts every later value up by one.
        /// </summary>
        internal const int HeaderIndex = 0;
        internal const int ProjectNameIndex = 1;
        internal const int AssemblyNameIndex = 2;
        internal const int PartNameIndex = 3;		
        internal const int CustomerIndex = 4;
        internal const int DateTimeIndex = 5;
        internal const int UnityIndex = 6;

        internal const int HeaderBlockLineCounts = 7;

		public string Header
		{
			get { return this.GetLineAt(HeaderIndex); }
		}

        public string ProjectName
        {
            get { return this.GetLineAt(ProjectNameIndex); }
        }

		public string DrawingName
		{
			get 
			{
				// Joins four header values with hyphens: header 'H', project 'P', assembly 'A' and
				// part 'X' give 'H-P-A-X'.
				return this.Header.Trim() 
					+ "-" + this.ProjectName
					+ "-" + this.AssemblyName 
					+ "-" + this.PartName.Trim();
			}
		}

		public string AssemblyName
		{
			get { return this.GetLineAt(AssemblyNameIndex); }
		}

        public string PartName
        {
            get { return this.GetLineAt(PartNameIndex); }
        }

		public string Customer
		{
			get { return this.GetLineAt(CustomerIndex); }
		}

		public string DateTime
		{
			get { return this.GetLineAt(DateTimeIndex); }
		}

        public Unity Unity
        {
            get
            {
                string value = null;

                string unity = this.GetLineAt(UnityIndex);
                if (!string.IsNullOrEmpty(unity))
                {
                    // Only the first character of the unit line is used, so 'MM' becomes 'M'. When
                    // the line is missing, null is passed with Unity.M as the default argument.
                    value = unity[0].ToString();
                }

                return value.ToEnumType(Unity.M);
            }
        }

		public string Material
		{
			get { return string.Empty; }
		}

        public HeaderFileBlock()
        {
            this.LineCount = HeaderBlockLineCounts;
        }
    }
}
