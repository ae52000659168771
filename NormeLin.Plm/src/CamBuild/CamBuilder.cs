/*
 * Writes CAM export files from data tables, first to the path returned by InitCam and then to a
 * grouped file at GetGroupedCamPath, using the configured encoding. The flags cnc, bar, handling,
 * onlyCncCycle and Sousbar, along with the virtual SousbarAsPart, decide which tables are loaded
 * and which write steps (PrintDr, BuildCams, ItemCam, WriteBars) run. Build is the entry point, so
 * bar, encoding and flag settings must be in place before calling it. The CNC quantity and bar
 * tables are kept in the fields nestdetFabdet and dtcncBar, which Build both fills and replaces
 * with copies during the second pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.EnumTable;
using NormeLin.Base.Profile;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.WSPARAM;

namespace NormeLin.Plm.CamBuild
{
    using Encoding = System.Text.Encoding;
	public partial class CamBuilder
	{
		public const string SaveFileName = "EXPORT0.CAM";

		public const string SaveGroupedFileName = "EXPORT_GROUPED0.CAM";

		public const string BarMessage = "Barres";

		public const string PartMessage = "Pieces";

		public const string JobMessage = "Lancement";

		public const string ExportStartingMessage = "Export";

		public const string ExportEndedMessage = "Termine";

		protected bool onlyCncCycle;

		protected bool bar;

		protected bool cnc;

		protected bool handling;

		private bool deleteInputCamBlock = true;

		private bool groupForExportDll;

		private bool sousbar;

		protected bool plateOffcuts;

		/// <summary>
		/// Stays Guid.Empty unless the constructor is called with useGuidName set to true.
		/// </summary>
		private Guid camGuid = Guid.Empty;

		protected DataTable nestdetFabdet;

		protected DataTable dtcncBar;

		private SP_DataTable cachedTable;

		private SP_DataTable dtSousBar;

		private Profile_Table profileTable;

		private WSPARAM_Table wsparamTable;

		private bool useGuidName;

		private Enum_Table enumTable;

		private double? barLength;

		private double? barWidth;

		private string barCod;

		private string barRmk;

		private string barStr;

		private string barSta;

		private string barProfile;

		private string barMaterial;

		protected bool Sousbar
		{
			get
			{
				return sousbar;
			}
			set
			{
				sousbar = value;
			}
		}

		public bool Handling
		{
			get
			{
				return handling;
			}
			set
			{
				handling = value;
			}
		}

		public bool DeleteInputCamBlock
		{
			get
			{
				return deleteInputCamBlock;
			}
			set
			{
				deleteInputCamBlock = value;
			}
		}

		protected Encoding encoding = Encoding.Default;

		/// <summary>
		/// Kept in step with encoding by FileEncoding, so an encoder exists only while the encoding
		/// is Encoding.Default.
		/// </summary>
		protected ExportEncoder encoder = new ExportEncoder();

		protected bool preassemblage = Param.bPreAssemblage;

		/// <summary>
		/// Built by igc on the first read and cached in dtSousBar, so later reads return the cached
		/// table.
		/// </summary>
		public SP_DataTable DtSousBar
		{
			get
			{
				if (dtSousBar == null)
				{
					dtSousBar = igc();
				}
				return dtSousBar;
			}
		}

		public bool GroupForExportDll
		{
			get
			{
				return groupForExportDll;
			}
			set
			{
				groupForExportDll = value;
			}
		}

		public double? BarLength
		{
			get
			{
				return barLength;
			}
			set
			{
				barLength = value;
			}
		}

		public double? BarWidth
		{
			get
			{
				return barWidth;
			}
			set
			{
				barWidth = value;
			}
		}

		public string BarCod
		{
			get
			{
				return barCod;
			}
			set
			{
				barCod = value;
			}
		}

		public string BarRmk
		{
			get
			{
				return barRmk;
			}
			set
			{
				barRmk = value;
			}
		}

		public string BarStr
		{
			get
			{
				return barStr;
			}
			set
			{
				barStr = value;
			}
		}

		public string BarSta
		{
			get
			{
				return barSta;
			}
			set
			{
				barSta = value;
			}
		}

		public string BarProfile
		{
			get
			{
				return barProfile;
			}
			set
			{
				barProfile = value;
			}
		}

		public string BarMaterial
		{
			get
			{
				return barMaterial;
			}
			set
			{
				barMaterial = value;
			}
		}

		public Encoding FileEncoding
		{
			set
			{
				encoding = value;
				// Any encoding other than Encoding.Default drops the encoder, and setting
				// Encoding.Default again creates a new ExportEncoder.
				if (value != Encoding.Default)
				{
					encoder = null;
				}
				else
				{
					encoder = new ExportEncoder();
				}
			}
		}

		/// <summary>
		/// False here, so this class never loads the per-part tolerance table or the bar export
		/// data and details, and it reads nothing from id_cam_barquarttrail; an override returning
		/// true turns these on in Build.
		/// </summary>
		public virtual bool SousbarAsPart => false;

		public event ProgressChangedEventHandler ProgressChanged;

		public event EventHandler AfterBuildCamForOnePart;

		public event EventHandler AfterBuildCamForOneBar;

		public CamBuilder(bool useGuidName = false)
		{
			this.useGuidName = useGuidName;
			if (this.useGuidName)
			{
				camGuid = Guid.NewGuid();
			}
			Log.WriteLog(LogEventType.Trace, $"Création de CamBuilder", "", "");
		}

		public void Build(bool product = false, bool partQtyFromSelectTable = false)
		{
			Log.WriteLog(LogEventType.Trace, $"Debut de construction des fichier CAM", "", "");
			string text = InitCam();
			DataTable dataTable = null;
			DataTable dataTable2 = null;
			DataTable dataTable3 = null;
			// The part table is the only load that depends on partQtyFromSelectTable; the other
			// tables are loaded the same way on every call.
			DataTable dataTable4 = ifk(partQtyFromSelectTable);
			DataTable dataTable5 = ift();
			DataTable dataTable6 = ifu();
			DataTable dataTable7 = null;
			DataTable dataTable8 = null;
			DataTable dataTable9 = null;
			DataTable dataTable10 = igd();
			DataTable dataTable11 = null;
			DataTable dataTable12 = null;
			DataTable dataTable13 = null;
			DataTable dataTable14 = null;
			DataTable dataTable15 = ifw();
			NestdetFile_Table nestdetFileTable = GetNestdetFileTable();
			// Product data is loaded only when product management is on and the caller asks for
			// it; otherwise dataTable3 stays null and ItemCam is never called.
			if (Param.GestionProduit && product)
			{
				dataTable3 = ifl();
			}
			using (StreamWriter streamWriter = new StreamWriter(text, append: false, encoding))
			{
				OnProgressChanged(0, "Debut de l'export");
				if (cnc)
				{
					// CNC tables are loaded only after the main file is open. The quantity table
					// goes into the nestdetFabdet field instead of a local.
					dataTable = ifx();
					dataTable2 = ify();
					nestdetFabdet = GetNestdetFabdetQuantity();
					if (Param.CncBar || Sousbar)
					{
						dtcncBar = igb();
					}
				}
				if (!onlyCncCycle && SousbarAsPart)
				{
					dataTable14 = GetTolCorForPart();
				}
				if (!onlyCncCycle)
				{
					// The PrintDr block is written unless the CNC data marks a sous-traitant.
					if (dataTable == null || !IsSousTraitant(dataTable))
					{
						PrintDr(streamWriter);
					}
					if (bar && handling)
					{
						dataTable9 = GetInfosHandling();
					}
				}
				// The same table order is passed to BuildCams in both passes, so a change to its
				// signature must be made in both calls.
				BuildCams(streamWriter, dataTable5, dataTable4, dataTable6, dataTable, dataTable2, nestdetFabdet, dataTable10, dataTable14, dataTable9, dataTable15, nestdetFileTable);
				if (onlyCncCycle)
				{
					Log.WriteLog(LogEventType.Trace, $"Fin de construction des fichier CAM", "", "");
					// Returning here skips products, bars and the whole grouped file; the using
					// block still closes the main file.
					return;
				}
				if (Param.GestionProduit && product)
				{
					ItemCam(streamWriter, dataTable3);
				}
				if (bar)
				{
					dataTable7 = ifq();
					dataTable8 = ifs();
					if (SousbarAsPart)
					{
						// Collects the bar ids once each. A missing or non-numeric
						// id_cam_barquarttrail counts as 0, and duplicate ids merge in the set.
						HashSet<int> hashSet = new HashSet<int>();
						foreach (DataRow row in dataTable7.Rows)
						{
							hashSet.Add(ObjectExtensions.ToInt32(row["id_cam_barquarttrail"], 0));
						}
						dataTable11 = getExportDataByIds(hashSet);
						dataTable12 = getExportDetailsByIds(hashSet);
						dataTable13 = GetTolCorForBar();
					}
					WriteBars(streamWriter, dataTable7, dataTable8, dataTable9, dataTable11, dataTable12, dataTable13);
				}
			}
			// Second pass writes the grouped file from the same data. Parts go through MergeWlDetail, and
			// the other tables are replaced by copies so it works on separate instances from those
			// used for the main file.
			using (StreamWriter streamWriter2 = new StreamWriter(GetGroupedCamPath(), append: false, encoding))
			{
				// Only the part table is reshaped for the grouped file. The other tables are
				// copied unchanged, and dataTable9, dataTable10, dataTable15 and the nestdet file
				// table are passed through as the same instances.
				dataTable4 = MergeWlDetail(dataTable4);
				dataTable5 = dataTable5.Copy();
				dataTable6 = dataTable6.Copy();
				if (cnc)
				{
					// These Copy calls rely on the first pass having filled the CNC tables under
					// the same cnc and CncBar or Sousbar conditions, because a null table here
					// would throw.
					dataTable = dataTable.Copy();
					dataTable2 = dataTable2.Copy();
					nestdetFabdet = nestdetFabdet.Copy();
					if (Param.CncBar || Sousbar)
					{
						dtcncBar = dtcncBar.Copy();
					}
				}
				if (dataTable14 != null)
				{
					dataTable14 = dataTable14.Copy();
				}
				// The grouped file never gets the product block, because ItemCam runs only in the
				// first pass.
				if (dataTable == null || !IsSousTraitant(dataTable))
				{
					PrintDr(streamWriter2);
				}
				BuildCams(streamWriter2, dataTable5, dataTable4, dataTable6, dataTable, dataTable2, nestdetFabdet, dataTable10, dataTable14, dataTable9, dataTable15, nestdetFileTable);
				if (bar)
				{
					dataTable7 = dataTable7.Copy();
					dataTable8 = dataTable8.Copy();
					if (SousbarAsPart)
					{
						// No null check on these two tables, since the first pass always fills
						// them when SousbarAsPart is true. The tolerance table may be null and is
						// checked.
						dataTable11 = dataTable11.Copy();
						dataTable12 = dataTable12.Copy();
						if (dataTable13 != null)
						{
							dataTable13 = dataTable13.Copy();
						}
					}
					WriteBars(streamWriter2, dataTable7, dataTable8, dataTable9, dataTable11, dataTable12, dataTable13);
				}
			}
			Log.WriteLog(LogEventType.Trace, $"Fin de construction des fichier CAM", "", "");
		}
	}
}
