/*
 * Holds the shared state of a project import manager, split across partial class declarations. The
 * state includes the staging Bridador tables, the target and reference tables, the option and log
 * objects, and integer and boolean fields. Read-only properties expose the state: protected ones
 * for subclasses, public ones for callers. Callers can also subscribe to start, finish, progress
 * and log events. HasToolStd computes its value lazily and keeps it in a nullable cache.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Import;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.ProgramManager.Params;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Processes.Plm.Import.ImportManager {

	public partial class ProjectImportManagerBase {

		/// <summary>
		/// Maps a string key to an int. Its pair keyCounts uses the same key type, so both
		/// dictionaries can be looked up with one key.
		/// </summary>
		private Dictionary<string, int> keyIndexes;
		private Dictionary<string, int> keyCounts;
		private ProjectCompareMode compareMode;

		private ILinkImportResult linkImportResult;
		private FileProjectImportManager fileImportManager;
		private ImportFillingManager importFillingManager;

		/// <summary>
		/// Staging tables, named Bridador_*, hold the incoming project data; the target tables further
		/// down receive it.
		/// </summary>
		private NormeLin.Plm.Import.Bridador_KeyDwg_Item.Bridador_KeyDwg_Item_Table bridadorKeyDwgItemTable;
		private NormeLin.Plm.Import.Bridador_KeyAss_Guid.Bridador_KeyAss_Guid_Table bridadorKeyAssGuidTable;
		private NormeLin.Plm.Import.Bridador_KeyAss_Item.Bridador_KeyAss_Item_Table bridadorKeyAssItemTable;
		private NormeLin.Plm.Import.Bridador_Assembly.Bridador_Assembly_Table bridadorAssemblyTable;
		private NormeLin.Plm.Import.Bridador_Drawing.Bridador_Drawing_Table bridadorDrawingTable;
		private NormeLin.Plm.Import.Bridador_Part.Bridador_Part_Table bridadorPartTable;
		private NormeLin.Plm.Import.Bridador_KeyDwg.Bridador_KeyDwg_Table bridadorKeyDwgTable;
		private NormeLin.Plm.Import.Bridador_KeyAss.Bridador_KeyAss_Table bridadorKeyAssTable;
		private NormeLin.Plm.Import.Bridador_PartTool.Bridador_PartTool_Table bridadorPartToolTable;
		private NormeLin.Plm.Import.Bridador_Part_Pb_Suivi.Bridador_Part_Pb_Suivi_Table bridadorPartPbSuiviTable;
		private NormeLin.Plm.Import.Bridador_Assembly_Block_Tooling.Bridador_Assembly_Block_Tooling_Table bridadorAssBlockToolingTable;
		private NormeLin.Plm.Import.Bridador_Assembly_Weld.Bridador_Assembly_Weld_Table bridadorAssWeldTable;
		private NormeLin.Plm.Import.Bridador_Assembly_Weld_Guid.Bridador_Assembly_Weld_Guid_Table bridadorAssWeldGuidTable;
		private NormeLin.Plm.Import.Bridador_AssemblyTool.Bridador_AssemblyTool_Table bridadorAssToolTable;
		private NormeLin.Base.Project.Project_Table projectTable;
		private NormeLin.Plm.Drawing.Drawing_Table drawingTable;
		private NormeLin.Plm.Assembly.Assembly_Table assemblyTable;
		private NormeLin.Plm.Part.Part_Table partTable;
		private NormeLin.Plm.PartTool.PartTool_Table partToolTable;
		private NormeLin.Base.Profile.Profile_Table profileTable;
		private NormeLin.Base.Material.Material_Table materialTable;
		private NormeLin.Base.Treatment.Treatment_Table treatmentTable;
		private NormeLin.Base.Painting.Painting_Table paintingTable;
		private NormeLin.Base.Part_Type.Part_Type_Table partTypeTable;
		private NormeLin.Plm.GrpFab.GrpFab_Table grpFabTable;
		private NormeLin.Plm.Phase.Phase_Table phaseTable;
		private NormeLin.Plm.Job.Job_Table jobTable;
		private NormeLin.Base.MacroTechnologies.IMacroTechnologiesList macroTechnologies;
		private NormeLin.Base.ExecutionClass.ExecutionClass_Table executionClassTable;
		private NormeLin.Base.EnumTable.Enum_Table enumTable;
		private NormeLin.Base.Product.Product_Table productTable;
		private NormeLin.Base.Funct_Fam.Funct_Fam_Table functFamTable;
		/// <summary>
		/// A single PartProcesses row, not a table, so it can hold only one record at a time.
		/// </summary>
		private NormeLin.Plm.PartProcesses.PartProcesses_Row partProcessesRow;
		/// <summary>
		/// A single Profile row, kept separately from profileTable.
		/// </summary>
		private NormeLin.Base.Profile.Profile_Row profileRow;
		private System.Data.DataSet dataSet;

		/// <summary>
		/// Subclasses read this list through the BradavanProjectUpdate property. Because the
		/// property has no setter, they can add to or remove from the list but cannot replace it.
		/// </summary>
		private List<string> bradavanProjectUpdate;
		/// <summary>
		/// Subclasses reach this list through BradavanPartProjectUpdate, with the same read-only
		/// reference rule.
		/// </summary>
		private List<string> bradavanPartProjectUpdate;
		/// <summary>
		/// Unlike the two lists above, no property in this class exposes this list.
		/// </summary>
		private List<string> bradavanNames;

		private int counter1;
		private int counter2;
		private int counter3;
		private int noImport;
		/// <summary>
		/// These int, double and bool fields start at their defaults (0, 0.0 and false) until some
		/// code assigns them.
		/// </summary>
		private bool flag1;

		private bool flag2;

		private int counter4;
		private int counter5;
		private int counter6;
		private double doubleValue1;
		private double doubleValue2;
		private bool flag3;

		private bool flag4;
		private int counter7;

		/// <summary>
		/// Callers read this through NeedRefresh3D, which has no setter, so only members of this
		/// class can change it.
		/// </summary>
		private bool needRefresh3D;
		private int counter8;
		private int counter9;

		private Encoder encoder;

		private ProjectImportOptions options;
		private ProjectImportLogFile logFile;

		/// <summary>
		/// A null value means the tool-standard query has not run yet, while true or false is the
		/// cached answer. Resetting the field to null makes the next HasToolStd read query again.
		/// </summary>
		private Boolean? hasToolStd;
		/// <summary>
		/// Three separate ShipInteractionManager references, each of which can hold its own
		/// instance.
		/// </summary>
		private NormeLin.Plm.Ship.Interaction.ShipInteractionManager shipInteractionManager1;
		private NormeLin.Plm.Ship.Interaction.ShipInteractionManager shipInteractionManager2;
		private NormeLin.Plm.Ship.Interaction.ShipInteractionManager shipInteractionManager3;

		/// <summary>
		/// Handlers receive plain EventArgs through EventHandler, so this event carries no import
		/// details.
		/// </summary>
		public event EventHandler ImportStarted;
		public event EventHandler ImportFinished;
		/// <summary>
		/// This handler type comes from System.ComponentModel, so its arguments carry a percentage
		/// and an optional user state object.
		/// </summary>
		public event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;
		public event LogMessageAddedEventHandler LogMessageAdded;

		/// <summary>
		/// Anyone can read this value, but the private setter means only code in
		/// ProjectImportManagerBase can assign it. It stays null until that happens.
		/// </summary>
		public PostImportProcessArgs RunAfterImportArgs { get; private set; }

		#region Accesseurs

		/// <summary>
		/// Like the other accessors in this region, this property only has a getter, so subclasses
		/// can read the field but not reassign it.
		/// </summary>
		protected ProjectCompareMode CompareMode {

			get { return compareMode; }
		}

		/// <summary>
		/// The property name Import differs from the field behind it, which is
		/// importFillingManager.
		/// </summary>
		protected ImportFillingManager Import {

			get { return importFillingManager; }
		}

		protected NormeLin.Plm.Import.Bridador_KeyDwg_Item.Bridador_KeyDwg_Item_Table BridadorKeyDwgItemTable {

			get { return bridadorKeyDwgItemTable; }
		}

		protected NormeLin.Plm.Import.Bridador_KeyAss_Guid.Bridador_KeyAss_Guid_Table BridadorKeyAssGuidTable {

			get { return bridadorKeyAssGuidTable; }
		}

		protected NormeLin.Plm.Import.Bridador_KeyAss_Item.Bridador_KeyAss_Item_Table BridadorKeyAssItemTable {

			get { return bridadorKeyAssItemTable; }
		}

		protected NormeLin.Plm.Import.Bridador_Assembly.Bridador_Assembly_Table BridadorAssemblyTable {

			get { return bridadorAssemblyTable; }
		}

		protected NormeLin.Plm.Import.Bridador_AssemblyTool.Bridador_AssemblyTool_Table BridadorAssToolTable {

			get { return bridadorAssToolTable; }
		}

		/// <summary>
		/// The shortened name BridadorAssBTTable returns the Assembly_Block_Tooling staging table.
		/// </summary>
		protected NormeLin.Plm.Import.Bridador_Assembly_Block_Tooling.Bridador_Assembly_Block_Tooling_Table BridadorAssBTTable {

			get { return bridadorAssBlockToolingTable; }
		}

		protected NormeLin.Plm.Import.Bridador_Assembly_Weld.Bridador_Assembly_Weld_Table BridadorAssWeldTable {

			get { return bridadorAssWeldTable; }
		}

		protected NormeLin.Plm.Import.Bridador_Assembly_Weld_Guid.Bridador_Assembly_Weld_Guid_Table BridadorAssWeldGuidTable {

			get { return bridadorAssWeldGuidTable; }
		}

		protected NormeLin.Plm.Import.Bridador_Drawing.Bridador_Drawing_Table BridadorDrawingTable {

			get { return bridadorDrawingTable; }
		}

		protected NormeLin.Plm.Import.Bridador_Part.Bridador_Part_Table BridadorPartTable {

			get { return bridadorPartTable; }
		}

		protected NormeLin.Plm.Import.Bridador_KeyDwg.Bridador_KeyDwg_Table BridadorKeyDwgTable {

			get { return bridadorKeyDwgTable; }
		}

		protected NormeLin.Plm.Import.Bridador_KeyAss.Bridador_KeyAss_Table BridadorKeyAssTable {

			get { return bridadorKeyAssTable; }
		}

		protected NormeLin.Plm.Import.Bridador_PartTool.Bridador_PartTool_Table BridadorPartToolTable {

			get { return bridadorPartToolTable; }
		}

		protected List<string> BradavanProjectUpdate {

			get { return bradavanProjectUpdate; }
		}

		protected List<string> BradavanPartProjectUpdate {

			get { return bradavanPartProjectUpdate; }
		}

		/// <summary>
		/// Returns the options reference as it is; the field is null until something assigns it.
		/// </summary>
		public ProjectImportOptions Options {

			get { return options; }
		}

		public Boolean NeedRefresh3D {

			get { return needRefresh3D; }
		}

		/// <summary>
		/// Returns the noImport counter, which stays 0 until code in the class increments or sets
		/// it.
		/// </summary>
		public Int32 NoImport {

			get { return noImport; }
		}

		/// <summary>
		/// Returns the contractElement field as is: created with the manager, GetIds sets it from the import's first row.
		/// </summary>
		public Element ContractElement {

			get { return contractElement; }
		}

		/// <summary>
		/// Returns the projectElement field as is: created with the manager, GetIds sets it from the import's first row.
		/// </summary>
		public Element ProjectElement {

			get { return projectElement; }
		}

		/// <summary>
		/// The first read runs ToolStd_Factory.HasRow for the current company's ID and stores the
		/// answer. For example, if the first read gets true, every later read returns true without
		/// querying again until hasToolStd is cleared. This also holds if CurrentCompany changes in
		/// between.
		/// </summary>
		private Boolean HasToolStd {
			get {
				if (!hasToolStd.HasValue)
					hasToolStd = NormeLin.Plm.ToolStd.ToolStd_Factory.HasRow(CurrentCompany.ID);

				return hasToolStd.Value;
			}
		}

		#endregion Accesseurs
	}
}
