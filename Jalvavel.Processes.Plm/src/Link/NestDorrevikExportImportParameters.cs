/*
 * Gathers the inputs for a link import of nesting data and offers three ways to build them. The
 * first constructor sets the cutting view, the link id and the profile, material and treatment
 * tables. The second switches to delete mode and takes only a nesting table. The parameterless
 * constructor leaves every property at its default. Properties such as the part table, the offcut
 * table and the deleted id pairs are left for the caller to set.
 */
using ValvoNia;
using ValvoNia.UI;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Processes.Api.Model.Link;
using System.Collections.Generic;
using System.Data;

namespace Jalvavel.Processes.Plm.Link
{
    public class NestDorrevikExportImportParameters : ILinkImportParameters
    {
        /// <summary>
        /// Starts at -1, so MefId reads -1 until a caller assigns it.
        /// </summary>
        private int mefId = -1;

        public OptimizeCuttingViewTable OptimizeCuttingViewTable { get; }
        public int LnkId { get; }

        public Profile_Table ProfileTable { get; }
        public Material_Table MaterialTable { get; }
        public Treatment_Table TreatmentTable { get; }

        /// <summary>
        /// Only the delete constructor turns this on; the other two constructors leave it false.
        /// </summary>
        public bool ModeDelete { get; set; } = false;
        public Nesting_Table NestingTable { get; set; }

        public DataTable ExeClassPartTable { get; set; }
        public PlateOffcut_Table PlateOffCutTable { get; set; }
        public bool Inventory { get; set; } = false;

        public MultiThreading Invoker { get; }

        public int MefId
        {
            get
            {
                return mefId;
            }
            set
            {
                mefId = value;
            }
        }
        public bool UpdateDateProd { get; set; } = false;

        public List<System.Tuple<int, int>> DeletedMefIdStaList { get; set; }
        /// <summary>
        /// Get-only and initialised to false, so no caller can change it, unlike the export
        /// parameters where it is true.
        /// </summary>
        public bool UseFileSelection { get; } = false;

        public NestDorrevikExportImportParameters(MultiThreading invoker, OptimizeCuttingViewTable optimizeCuttingViewTable, int lnkId,
            Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable)
        {
            if (invoker == null)
                throw new System.ArgumentNullException(nameof(invoker));

            this.Invoker = invoker;
            this.OptimizeCuttingViewTable = optimizeCuttingViewTable;
            this.LnkId = lnkId;
            this.TreatmentTable = treatmentTable;
            this.MaterialTable = materialTable;
            this.ProfileTable = profileTable;
        }

        /// <summary>
        /// Sets ModeDelete without touching the cutting view, the link id or the reference tables,
        /// so these stay null, or 0 for LnkId.
        /// </summary>
        public NestDorrevikExportImportParameters(MultiThreading invoker, Nesting_Table nestingTable)
        {
            if (invoker == null)
                throw new System.ArgumentNullException(nameof(invoker));

            this.Invoker = invoker;  
            this.ModeDelete = true;
            this.NestingTable = nestingTable;
        }

        /// <summary>
        /// Leaves Invoker null, because only the other two constructors check for a null invoker.
        /// </summary>
        public NestDorrevikExportImportParameters()
        {
        }
    }
}
