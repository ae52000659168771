/*
 * Holds one imported project header along with its child import lists, and moves header values
 * between sources and a project row. SetWithCam fills the header fields from a CCam header,
 * SetWithCam3D fills them from a Cam3D project, and SetWithObject copies them from another
 * Project_Import. SetInRow then writes the non-empty values into a Project_Row, parsing the text
 * fields that are numeric in the row. The Get methods filter the child lists by name keys and
 * return new ordered lists. Two instances compare equal when their COM_NAM values match, whatever
 * else they hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;

namespace Jalvavel.Processes.Plm.Import.Objects
{
	/// <summary>
	/// The debugger labels each instance by COM_NAM, the same single value that Equals compares.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("{this.COM_NAM}")]
	public class Project_Import : IEquatable<Project_Import>
	{
		/// <summary>
		/// Set by the constructor and not copied by SetWithObject, so it keeps identifying this
		/// instance while other header fields are overwritten.
		/// </summary>
		public string		COM_NAM		= string.Empty;
		#region public field
		/// <summary>
		/// Null means no date was read; SetInRow writes COM_CRE and COM_FIN only when they have a
		/// value, so an existing row date is kept otherwise.
		/// </summary>
		public DateTime?	COM_CRE;
		public DateTime?	COM_FIN;
		public int			BOO_ADD;
		public int			COM_ID;
		public int			BOO_BOLT;
		public string		COM_DES		= string.Empty;
		public string		COM_OBJ		= string.Empty;
		public string		COM_CLI		= string.Empty;
		public string		COM_TRT		= string.Empty;
		public string		COM_MAT		= string.Empty;
		public string		COM_PNT		= string.Empty;
		public string		COM_RES		= string.Empty;
		public string		COM_UNI		= string.Empty;
		public string		COM_SRC		= string.Empty;
		public string		COM_ORI		= string.Empty;
		/// <summary>
		/// Kept as text and parsed to an int only in SetInRow, where blank, non-numeric or negative
		/// text is ignored.
		/// </summary>
		public string		COM_PRI		= string.Empty;
		public string		COM_CMT1	= string.Empty;
		public string		COM_CMT2	= string.Empty;
		public string		COM_CMT3	= string.Empty;
		/// <summary>
		/// Holds "1" to "4" or empty, whichever of SetWithCam and SetWithCam3D filled it.
		/// </summary>
		public string		EXC_CLS_ID	= string.Empty;
		public string		CNT_NAM		= string.Empty;
		public string		CNT_DES		= string.Empty;
		public string		CNT_CMT1	= string.Empty;
		public string		CNT_CMT2	= string.Empty;
		public string		CNT_CMT3	= string.Empty;
		public string		COM_DEG		= string.Empty;
		public string		COM_STD		= string.Empty;
		public string		COM_TYP_ID	= string.Empty;
		public string		COM_CAT_ID	= string.Empty;
		public string		EMP_ID		= string.Empty;
		/// <summary>
		/// COM_MAJO_TYP and COM_MAJO are text here and are parsed to int and double in SetInRow.
		/// </summary>
		public string		COM_MAJO_TYP = string.Empty;
		public string		COM_MAJO	= string.Empty;
		/// <summary>
		/// The Get methods below scan these lists linearly with == string comparison, so matching
		/// is case-sensitive and costs one pass per call.
		/// </summary>
		public List<Drawing_Import>				BradavanDrawing				= new List<Drawing_Import>();
		public List<Assembly_Import>			BradavanAssembly				= new List<Assembly_Import>();
		public List<Part_Import>				BradavanPart					= new List<Part_Import>();
		public List<KeyDwg_Import>				BradavanKeyDwg				= new List<KeyDwg_Import>();
		public List<KeyAss_Import>				BradavanKeyAss				= new List<KeyAss_Import>();
		public List<PartTool_Import>			BradavanPartTool				= new List<PartTool_Import>();
		public List<KeyDwg_Item_Import>			BradavanKeyDwgItem			= new List<KeyDwg_Item_Import>();
		public List<KeyAss_Item_Import>			BradavanKeyAssItem			= new List<KeyAss_Item_Import>();
		public List<KeyAss_Guid_Import>			BradavanKeyAssGuid			= new List<KeyAss_Guid_Import>();
		public List<Assembly_Block_Tooling_Import> BradavanAssBlockTooling	= new List<Assembly_Block_Tooling_Import>();
		public List<AssemblyWeld_Import>		BradavanAssWeld				= new List<AssemblyWeld_Import>();
		public List<AssemblyWeld_Guid_Import>	BradavanAssWeldGuid			= new List<AssemblyWeld_Guid_Import>();
		public List<AssemblyWeld_Guid_Import>	BradavanAssWeldGuidToSort	= new List<AssemblyWeld_Guid_Import>();
		#endregion

		#region constructor
		public Project_Import(string comNam)
		{
			this.COM_NAM = comNam;
		}
		#endregion

		#region public function
		/// <summary>
		/// Returns the first entry whose three names all match, or null when none does; later
		/// duplicates are never reached.
		/// </summary>
		public KeyAss_Import GetKeyAssImport(string comNam, string assNam, string pceNam)
		{
			foreach (var keyAssImport in this.BradavanKeyAss)
				if (keyAssImport.COM_NAM == comNam)
					if (keyAssImport.ASS_NAM == assNam)
						if (keyAssImport.PCE_NAM == pceNam)
							return keyAssImport;
			return null;
		}
		public List<KeyAss_Item_Import> GetKeyAssItemImport(KeyAss_Import keyAssImport)
		{
			// The overload delegates to the string version with the entry's own three keys, so its
			// results equal a direct call with those names.
			if (keyAssImport == null) throw new System.ArgumentNullException(nameof(keyAssImport));
			return this.GetKeyAssItemImport(keyAssImport.COM_NAM, keyAssImport.ASS_NAM, keyAssImport.PCE_NAM);
		}
		public List<KeyAss_Item_Import> GetKeyAssItemImport(string comNam, string assNam, string pceNam)
		{
			var ls = new List<KeyAss_Item_Import>();
			foreach (var keyAssItemImport in this.BradavanKeyAssItem)
				if (keyAssItemImport.COM_NAM == comNam)
					if (keyAssItemImport.ASS_NAM == assNam)
						if (keyAssItemImport.PCE_NAM == pceNam)
							ls.Add(keyAssItemImport);
			// IsNullOrDbNull gives false for rows with MAT set, and false sorts before true, so
			// those rows come first; OrderBy is stable, so input [A null, B set, C null] yields B,
			// A, C.
			return new List<KeyAss_Item_Import>(ls.OrderBy(row => row.MAT.IsNullOrDbNull()));
		}
		public List<KeyAss_Guid_Import> GetKeyAssGuidImport(KeyAss_Import keyAssImport)
		{
			if (keyAssImport == null) throw new System.ArgumentNullException(nameof(keyAssImport));
			return this.GetKeyAssGuidImport(keyAssImport.COM_NAM, keyAssImport.ASS_NAM, keyAssImport.PCE_NAM);
		}
		public List<KeyAss_Guid_Import> GetKeyAssGuidImport(string comNam, string assNam, string pceNam)
		{
			var ls = new List<KeyAss_Guid_Import>();
			foreach (var keyAssItemImport in this.BradavanKeyAssGuid)
				if (keyAssItemImport.COM_NAM == comNam)
					if (keyAssItemImport.ASS_NAM == assNam)
						if (keyAssItemImport.PCE_NAM == pceNam)
							ls.Add(keyAssItemImport);
			// Rows with ASS_GUID_EXT set come first, and within each group rows with MAT set come
			// before the rest; the original order is kept among ties.
			return new List<KeyAss_Guid_Import>(ls.OrderBy(row => row.ASS_GUID_EXT.IsNullOrDbNull()).ThenBy(row => row.MAT.IsNullOrDbNull()));
		}
		public List<KeyDwg_Item_Import> GetKeyDwgItemImport(KeyDwg_Import keyDwgImport)
		{
			if (keyDwgImport == null) throw new System.ArgumentNullException(nameof(keyDwgImport));
			// The keys are passed as comNam, dwgNam, assNam, an order that differs from the KeyAss
			// lookups.
			return this.GetKeyDwgItemImport(keyDwgImport.COM_NAM, keyDwgImport.DWG_NAM, keyDwgImport.ASS_NAM);
		}
		public List<KeyDwg_Item_Import> GetKeyDwgItemImport(string comNam, string dwgNam, string assNam)
		{
			var ls = new List<KeyDwg_Item_Import>();
			foreach (var keyDwgItemImport in this.BradavanKeyDwgItem )
				if (keyDwgItemImport.COM_NAM == comNam)
					if (keyDwgItemImport.DWG_NAM == dwgNam)
						if (keyDwgItemImport.ASS_NAM == assNam)
							ls.Add(keyDwgItemImport);
			return new List<KeyDwg_Item_Import>(ls.OrderBy(row => row.MAT.IsNullOrDbNull()));
		}

		public void SetWithCam(CCam cam)
		{
			// Each value is read from the CCam header by its label; the only ordering need is that
			// COM_UNI is read before the empty check that follows the reads.
			this.COM_DES = cam.ReadHead("descrizione", 60);
			this.COM_PNT = cam.ReadHead("descrizione punta macchina", 31, true);
			this.COM_CMT3 = cam.ReadHead("note commessa 3", 512);
			this.COM_CLI = cam.ReadHead("cliente",31,true);
			this.COM_MAT = cam.ReadHead("acciaio",31,true);
			this.COM_TYP_ID = cam.ReadHead("codice tipologia", 512);
			this.COM_CMT1 = cam.ReadHead("note commessa",512);
			this.COM_PRI = cam.ReadHead("peso processato");
			this.COM_RES = cam.ReadHead("responsabile", 31);
			this.CNT_DES = cam.ReadHead("note cliente", 31);
			this.COM_CMT2 = cam.ReadHead("note commessa 2", 512);
			this.COM_CAT_ID = cam.ReadHead("codice tariffa", 512);
			this.COM_OBJ = cam.ReadHead("descrizione commessa", 31);
			this.COM_FIN = cam.ReadDateHead("data fine", null);
			this.COM_TRT = cam.ReadHead("trattamento", 31, true);
			this.COM_UNI = cam.ReadHead("unita"); 
			this.CNT_CMT1 = cam.ReadHead("note magazzino", 512);
			this.CNT_CMT2 = cam.ReadHead("CNT_CMT2_HEAD", 512);
			this.CNT_CMT3 = cam.ReadHead("CNT_CMT3_HEAD", 512);
			this.COM_CRE = cam.ReadDateHead("data inizio", null);
			// An empty unit falls back to Param.Unite as an int string, so COM_UNI is never left
			// empty after this method.
			if (this.COM_UNI == string.Empty)
				this.COM_UNI = ((int)Param.Unite).ToString();
			this.COM_SRC = cam.ReadHead("descrizione origine", 31);
			// A missing or unknown origin falls back to SelbeRelPLM, and an undefined origin is mapped
			// to SelbeRelPLM as well, so COM_ORI always holds a defined origin.
			var ori = (ProjectOrigin)cam.ReadHead("origine").ToEnumType(typeof(ProjectOrigin), ProjectOrigin.SelbeRelPLM);
			if (ori == ProjectOrigin.Unknown)
				ori = ProjectOrigin.SelbeRelPLM;
			this.COM_ORI = ((int)ori).ToString();
			// Example: "3" gives "3"; "0", "5" or "abc" leave EXC_CLS_ID empty, and so does a
			// blank value because of the reset just above.
			var valNorEN = cam.ReadHead("norma EN1090");
			this.EXC_CLS_ID = string.Empty;
			if (!string.IsNullOrWhiteSpace(valNorEN))
			{
				int num_excecution_class;
				if (int.TryParse(valNorEN, out num_excecution_class))
				{
					if (num_excecution_class >= 1 && num_excecution_class <= 4)
						this.EXC_CLS_ID = num_excecution_class.ToString();
				}
			}
			this.COM_DEG = cam.ReadHead("grado", 31);
			this.COM_STD = cam.ReadHead("norma costruttiva");
			this.COM_MAJO_TYP = cam.ReadHead("tipo override");
			this.COM_MAJO = cam.ReadHead("override");
		}
		public void SetWithCam3D(ValvoNia.Cad.Cam3D.ProjectStructure.Project project)
		{
			//* Attribut ProjectId and Name = skip *//
			this.COM_DES = project.Description.FormatStringName(60, false);
			this.COM_OBJ = project.Obj.FormatStringName(31, false);
			// Commas in the source name are replaced by underscores after trimming, so "A, B"
			// becomes "A_ B".
			this.COM_SRC = project.SourceName.FormatStringName(32, false).Trim().Replace(',', '_');
			// Unlike SetWithCam, the unit always comes from Param.Unite and is never read from the
			// project.
			this.COM_UNI = ((int)Param.Unite).ToString(); // * Attribut Unite * //
			this.COM_CMT1 = project.Comment1.FormatStringName(512, false);
			this.COM_CMT3 = project.Comment3.FormatStringName(512, false);
			this.COM_RES = project.Manager.FormatStringName(31, false);
			this.COM_CMT2 = project.Comment2.FormatStringName(512, false);
			//* Attribut Level = skip *//
			//* Attribut Folder = skip *//
			//* Attribut LoadState = skip *//
			//* Attribut MultipleDate FBD = skip *//
			//* Attribut TempId = skip *//
			this.COM_ORI = ((int)project.Origin).ToString();
			// An EndDate of DateTime.MinValue counts as unset and leaves COM_FIN as it was, which
			// is null on a new instance.
			if (project.EndDate > DateTime.MinValue)
				this.COM_FIN = project.EndDate;
			// CNT_NAM is filled only when a contract exists and Param.Contract is set; otherwise
			// it keeps its previous value.
			if (project.GetContract() != null)
			{
				if (Param.Contract)
					this.CNT_NAM = project.GetContract().Name.FormatStringName(34, true);
			}
			if (project.GetCustomer() != null)
				this.COM_CLI = project.GetCustomer().Name.FormatStringName(64, true);
			if (project.GetTypology() != null)
				this.COM_TYP_ID = project.GetTypology().ComTypNam.FormatStringName(64, true);
			if (project.GetCategory() != null)
				this.COM_CAT_ID = project.GetCategory().ComCatNam.FormatStringName(64, true);
			if (project.GetEmployee() != null)
				this.EMP_ID = project.GetEmployee().EmpRegNum.FormatStringName(64, true);
			// Exc1 to Exc4 map to "1" to "4"; any other value clears EXC_CLS_ID.
			switch (project.ExecutionClass)
			{
				default: this.EXC_CLS_ID = string.Empty; break;
				case ValvoNia.Cad.Cam3D.ExecutionClass.Exc1: this.EXC_CLS_ID = "1"; break;
				case ValvoNia.Cad.Cam3D.ExecutionClass.Exc2: this.EXC_CLS_ID = "2"; break;
				case ValvoNia.Cad.Cam3D.ExecutionClass.Exc3: this.EXC_CLS_ID = "3"; break;
				case ValvoNia.Cad.Cam3D.ExecutionClass.Exc4: this.EXC_CLS_ID = "4"; break;
			}
			//* Attribut ToolingStockDate = skip *//
			//* Attribut DxfImportDate = skip *//
			//* Attribut NcImportDate = skip *//
			//* Attribut DxfConfigDate = skip *//
			//* Attribut DxfCenterDate = skip *//
			//* Attribut NcGroupDate = skip *//
			//* Attribut DrawingOptimizeDate = skip *//
			//* Attribut AttributionDate = skip *//
			//* Attribut FacettingDate = skip *//
			//* Attribut DrillsCreationDate = skip *//
			//* Attribut BackupDate = skip *//
			//* Attribut StockMultiplerDate = skip *//
			//* Attribut LastUpdate = skip *//
			//* Attribut Customer = setted *//
			//* Attribut Operator = skip *//
			//* Attribut Preparator = skip *//
			//* Attribut Concepteur = skip *//
			//* Attribut TypologyId = skip *//
			//* Attribut AttributionRule = skip *//
			//* Attribut FacettingRule = skip *//
			//* Attribut CalculatePartLength = skip *//
			//* Attribut ProPictureIndex = skip *//
			//* Attribut ProPictureData = skip *//
			//* Attribut LenPrecision = skip *//
			//* Attribut AntPrecision = skip *//
			//* Attribut FilePathName = skip *//
			//* Attribut Version = skip *//
			//* Attribut Creator = skip *//
		}
		/// <summary>
		/// Copies most header values, but leaves COM_NAM, COM_ID, BOO_ADD, BOO_BOLT, the CNT_
		/// fields, COM_DEG, COM_STD and every list unchanged.
		/// </summary>
		public void SetWithObject(Project_Import source)
		{
			this.COM_DES	= source.COM_DES;
			this.COM_CRE	= source.COM_CRE;
			this.COM_FIN	= source.COM_FIN;
			this.COM_MAT	= source.COM_MAT;
			this.COM_CLI	= source.COM_CLI;
			this.COM_TRT	= source.COM_TRT;
			this.COM_CMT2	= source.COM_CMT2;
			this.COM_TYP_ID = source.COM_TYP_ID;
			this.COM_PRI	= source.COM_PRI;
			this.COM_RES	= source.COM_RES;
			this.COM_CAT_ID	= source.COM_CAT_ID;
			this.COM_UNI	= source.COM_UNI;
			this.COM_ORI	= source.COM_ORI;
			this.COM_SRC	= source.COM_SRC;
			this.EXC_CLS_ID = source.EXC_CLS_ID; 
			this.COM_MAJO	= source.COM_MAJO;
			this.COM_MAJO_TYP = source.COM_MAJO_TYP;
			this.COM_CMT1	= source.COM_CMT1;
			this.COM_CMT3	= source.COM_CMT3;
			this.COM_OBJ	= source.COM_OBJ;
			this.EMP_ID		= source.EMP_ID;
			this.COM_PNT	= source.COM_PNT;
		}
		public void SetInRow(NormeLin.Base.Project.Project_Row projectRow)
		{
			// Each text field overwrites the row only when non-empty, so an empty import value
			// never clears data already in the row.
			if (!string.IsNullOrEmpty(this.COM_DES)
				)projectRow. COM_DES = this.COM_DES;
			if (!string.IsNullOrEmpty(this.COM_CMT1)
				)projectRow. COM_CMT1 = this.COM_CMT1;
			if (!string.IsNullOrEmpty(this.COM_CMT2)
				)projectRow. COM_CMT2 = this.COM_CMT2;
			if (!string.IsNullOrEmpty(this.COM_CMT3)
				)projectRow. COM_CMT3 = this.COM_CMT3;
			// The class is written only when it converts to a positive number and
			// Param.GestionNormeEN1090 is set.
			var exeClass = this.EXC_CLS_ID.ToInt32();
			if (exeClass > 0)
				if (Param.GestionNormeEN1090)
					projectRow. EXC_CLS_ID = exeClass;
			if (!string.IsNullOrEmpty(this.COM_OBJ)
				)projectRow. COM_OBJ = this.COM_OBJ;
			if (this.COM_CRE.HasValue)
				projectRow.COM_CRE = this.COM_CRE.Value;
			if (this.COM_FIN.HasValue)
				projectRow.COM_FIN = this.COM_FIN.Value; 
			// int.TryParse accepts surrounding whitespace, so " 7 " sets 7, while "-1" or "7a"
			// leave the row unchanged.
			if (this.COM_PRI != null)
				if (this.COM_PRI.Trim() != string.Empty)
				{
					int priority = 0;
					if (int.TryParse(this.COM_PRI, out priority))
						if (priority >= 0)
							projectRow. COM_PRI = priority;
				}
			if (!string.IsNullOrEmpty(this.COM_RES)
				)projectRow. COM_RES = this.COM_RES;
			if (!string.IsNullOrEmpty(this.COM_UNI)
				)projectRow. COM_UNI = ConversionFunctions.StringToInt(this.COM_UNI);
			if (!string.IsNullOrEmpty(this.COM_STD)
				)projectRow.COM_STD = this.COM_STD.ToString();
			// COM_SRC and COM_ORI are written only to new or detached rows, so a row already
			// stored keeps its source and origin.
			if (projectRow.State == System.Data.DataRowState.Added
				|| projectRow.State == System.Data.DataRowState.Detached)
			{
				projectRow. COM_SRC = this.COM_SRC;
				projectRow. COM_ORI = this.COM_ORI;
			}
			if (this.COM_MAJO_TYP != null)
				if (this.COM_MAJO_TYP.Trim() != string.Empty)
				{
					int tyMajo;
					if (int.TryParse(this.COM_MAJO_TYP, out tyMajo))
						if (tyMajo >= 0)
							projectRow.COM_MAJO_TYP = tyMajo;
				}
			// double.TryParse uses the current culture, so whether "1,5" parses as 1.5 depends on
			// the thread's settings; negative values are skipped.
			if (this.COM_MAJO != null)
				if (this.COM_MAJO.Trim() != string.Empty)
				{
					double major;
					if (double.TryParse(this.COM_MAJO, out major))
						if (major >= 0)
							projectRow. COM_MAJO = major;
				}
		}
		/// <summary>
		/// Equality looks only at COM_NAM, so two imports with the same name but different content
		/// compare equal.
		/// </summary>
		public bool	Equals(Project_Import pjtimp)
			=> this.COM_NAM == pjtimp.COM_NAM;
		public override int GetHashCode()
			=> this.ToString().GetHashCode();
		#endregion
	}
}
