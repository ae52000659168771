/*
 * Bundles everything a nesting import step needs: a MultiThreading invoker, the nesting row and
 * type, the data tables it works on, and flags that steer the run. The constructor fixes the
 * required inputs, and the get-only ones cannot change afterwards. The remaining tables,
 * DataTables, lists and flags are settable and keep their defaults until a caller assigns them.
 * UseFileSelection follows SavingNest, so setting that flag switches file selection off.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using ElnoRa;
using NormeLin.Base;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Plate_Offcut;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.Link
{
	public class NestDorrevikImpImportParameters : Processes.Api.Model.Link.ILinkImportParameters
	{
	    public NestDorrevikImpImportParameters(MultiThreading invoker, Data.Plm.Nesting.Nesting_Row nestingRow, NestingType nesTyp, Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable, Nestdet_Table nestDetTable, ProfileBizLength_Table profileBizLengthTable, PlateBizLen_Table plateBizLenTable, PlateOffcut_Table plateOffcutTable, NestBar_Table nestBarTable, NestItem_Table nestItemTable, Neststk_Table nestDorrevikTable, int lnkId)
	    {
	        // Only invoker is checked; every other argument, including the nesting row and the
	        // tables, is stored even when null.
	        if (invoker == null)
	            throw new ArgumentNullException("invoker");
	        Invoker = invoker;
	        NestingRow = nestingRow;
	        NesTyp = nesTyp;
	        ProfileTable = profileTable;
	        MaterialTable = materialTable;
	        TreatmentTable = treatmentTable;
	        NestDetTable = nestDetTable;
	        ProfileBizLengthTable = profileBizLengthTable;
	        PlateBizLenTable = plateBizLenTable;
	        PlateOffcutTable = plateOffcutTable;
	        NestBarTable = nestBarTable;
	        NestItemTable = nestItemTable;
	        NestDorrevikTable = nestDorrevikTable;
	        LnkId = lnkId;
	    }
	    
        public NormeLin.Plm.Nesting.Nesting_Row NestingRow { get; }
        public NestingType NesTyp { get; }
        public Profile_Table ProfileTable { get; }
        public Material_Table MaterialTable { get; }
        public Treatment_Table TreatmentTable { get; }
        public Nestdet_Table NestDetTable { get; }
        public NestBar_Table NestBarTable { get; }
        public NestItem_Table NestItemTable { get; }
        public Neststk_Table NestDorrevikTable { get; }
		/// <summary>
		/// Given in the constructor like the get-only tables above, but this property and the next
		/// two can be replaced later.
		/// </summary>
		public ProfileBizLength_Table ProfileBizLengthTable { get; set; }
        public PlateBizLen_Table PlateBizLenTable { get; set; }
    	public PlateOffcut_Table PlateOffcutTable { get; set; }
    	/// <summary>
    	/// StorageTable, LocationTable, DtBarreProduct, DtBarPartialProduct, ExeClassPartTable,
    	/// CurrentBackGroundWorker, BradavanNestingAppro, BradavanReservedProject,
    	/// MaterialEqualityTable and BradavanMaterialEquality are not set by the constructor and
    	/// stay null until assigned.
    	/// </summary>
    	public Storage_Table StorageTable { get; set; }
	    public Location_Table LocationTable { get; set; }
        public DataTable DtBarreProduct { get; set; }
        public DataTable DtBarPartialProduct { get; set; }
        public int LnkId { get; }
        /// <summary>
        /// Each instance starts with its own empty list; the reference cannot be replaced, but the
        /// list's contents can still be changed.
        /// </summary>
        public List<Data.Plm.Neststk.NestDorrevikImp> BradavanNestDorrevikImp { get; } = new List<Data.Plm.Neststk.NestDorrevikImp>();
		public bool ExportObligatory { get; set; } = false;
		public IBackGroundWorkerForm CurrentBackGroundWorker { get; set; }
		public bool SelectStockUpdate { get; set; } = false;
		public bool RefreshStock { get; set; } = true;
		public bool SavingNest { get; set; } = false;
		public DataTable ExeClassPartTable { get; set; }
		public List<int> BradavanNestingAppro { get; set; }
		public List<string> BradavanReservedProject { get; set; }
		public MultiThreading Invoker { get; set; }
	    public MaterialEquality_Table MaterialEqualityTable { get; set; }
	    public MaterialEqualityList BradavanMaterialEquality { get; set; }
		public bool SubstituteEquiv { get; set; }
        /// <summary>
        /// True by default because SavingNest starts false, and false whenever SavingNest is set.
        /// </summary>
        public bool UseFileSelection => !SavingNest;
    }

}
