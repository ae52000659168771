/*
 * Holds everything gathered for one exported part: text fields, counts and lengths, plus a cut
 * break and path list that start as new empty objects and can be replaced. It also holds up to
 * twelve percage records. AddPercage stores a record in the first free slot, and GetPercageIndex
 * finds a stored record again by its hole and diameter values.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using System.Collections.Generic;
using System.Diagnostics;
namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
	[DebuggerDisplay("COM_NAM={this.COM_NAM}, PCE_NAM={this.PCE_NAM}")]
	internal class PartExportInfo
	{
		public string COM_NAM
		{
			get;
			set;
		}

		public string PCE_NAM
		{
			get;
			set;
		}

		public string DWG_NAM
		{
			get;
			set;
		}

		public string COM_CLI
		{
			get;
			set;
		}

		public string ASS_NAM
		{
			get;
			set;
		}

		public string ASS_QTY
		{
			get;
			set;
		}

		public string COM_RES
		{
			get;
			set;
		}

		public string COM_TRT
		{
			get;
			set;
		}

		public string COM_PNT
		{
			get;
			set;
		}

		public string PCE_QTY
		{
			get;
			set;
		}

		public string PCE_PRF
		{
			get;
			set;
		}

		public string PCE_MAT
		{
			get;
			set;
		}

		public string PCE_LEN
		{
			get;
			set;
		}

		public string PCE_WDT
		{
			get;
			set;
		}

		public string PCE_THK
		{
			get;
			set;
		}

		public string PCE_TRT
		{
			get;
			set;
		}

		public string PCE_PNT
		{
			get;
			set;
		}

		public string PCE_CMT1
		{
			get;
			set;
		}

		public string PCE_CMT2
		{
			get;
			set;
		}

		public string PCE_CMT3
		{
			get;
			set;
		}

		public string PCE_GRP
		{
			get;
			set;
		}

		public string PCE_DES
		{
			get;
			set;
		}

		public int NumberOfInternalCoping
		{
			get;
			set;
		}

		public Profile_Category ProfileType
		{
			get;
			set;
		}

		public PercageExportInfo[] Percages => percages;

		public double ScribeCount
		{
			get;
			set;
		}

		public double ScribeLength
		{
			get;
			set;
		}

		public CamBreak Break
		{
			get
			{
				return camBreak;
			}
			set
			{
				camBreak = value;
			}
		}

		public List<CamPath> Path
		{
			get
			{
				return camPath;
			}
			set
			{
				camPath = value;
			}
		}

		public double CopedLength1
		{
			get;
			set;
		}

		public double CopedLength2
		{
			get;
			set;
		}

		public double CopedLength3
		{
			get;
			set;
		}

		public double ExternalLength
		{
			get;
			set;
		}

		public double InternalLength
		{
			get;
			set;
		}

		public double InternalPierces
		{
			get;
			set;
		}

		public int FoldsCount
		{
			get;
			set;
		}

		public int MarkedCharNumber
		{
			get;
			set;
		}

		public string MacrosDescription
		{
			get;
			set;
		}

		private CamBreak camBreak = new CamBreak();

		private List<CamPath> camPath = new List<CamPath>();

		/// <summary>
		/// Fixed capacity of 12 slots. Empty slots stay null, and Percages exposes the array
		/// itself, so callers see those nulls.
		/// </summary>
		private PercageExportInfo[] percages = new PercageExportInfo[12];

		/// <summary>
		/// The three coped lengths start at -1.0 and MacrosDescription at empty, while every other
		/// numeric property keeps its default of 0.
		/// </summary>
		public PartExportInfo()
		{
			CopedLength1 = -1.0;
			MacrosDescription = string.Empty;
			CopedLength3 = -1.0;
			CopedLength2 = -1.0;
		}

		/// <summary>
		/// Returns false and drops the record once all 12 slots are filled. There is no duplicate
		/// check, so the same record can take several slots.
		/// </summary>
		public bool AddPercage(PercageExportInfo perc)
		{
			for (int i = 0; i < percages.Length; i++)
			{
				if (percages[i] == null)
				{
					percages[i] = perc;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Matches by value rather than by reference: Hole by string equality and Diameter by exact
		/// double equality, so 10.0 and 10.0000001 do not match. Returns the first matching slot,
		/// or -1 if none matches. A null perc throws on the Hole access.
		/// </summary>
		public int GetPercageIndex(PercageExportInfo perc)
		{
			for (int i = 0; i < percages.Length; i++)
			{
				PercageExportInfo percageExportInfo = percages[i];
				if (percageExportInfo != null && percageExportInfo.Hole == perc.Hole && percageExportInfo.Diameter == perc.Diameter)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
