/*
 * Holds four machining flags and six reference tables and moves them to and from an UpdateMef
 * object. Both construction and ResetCompanyParams end in ResetDefaultParams, which recomputes the
 * flags from the current company's data and also writes two values onto CurrentCompany. GetParams
 * reads only the six tables back from an UpdateMef, while SetParams writes all ten values onto it
 * under that type's own property names.
 */
#pragma warning disable IDE1006

#region Namespace

namespace Jalvavel.Processes.Plm.InterfaceService
{
    #region Using

    using ValvoNia.UI;
    using ValvoNia.Base;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Treatment;
    using NormeLin.Plm.WsCutParamset;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.WSPARAM;
    using Jalvavel.Processes.Plm.Nesting;

    #endregion
    public class UpdateMefParams
    {
        #region Properties

        private bool _usiStandard;
        public bool UsiStandard
        {
            get { return this._usiStandard; }
            set { this._usiStandard = value; }
        }

        private bool _usiTreatment;
        public bool UsiTreatment
        {
            get { return this._usiTreatment; }
            set { this._usiTreatment = value; }
        }

        private bool _usiPainting;
        public bool UsiPainting
        {
            get { return this._usiPainting; }
            set { this._usiPainting = value; }
        }

        /// <summary>
        /// Unlike the three boolean flags, this is an int, taken from whatever
        /// GetToolingForCorrespondance returns for the punching category.
        /// </summary>
        private int _usiAssembly;
        public int UsiAssembly
        {
            get { return this._usiAssembly; }
            set { this._usiAssembly = value; }
        }

        private Material_Table _materialTable;
        public Material_Table MaterialTable
        {
            get { return this._materialTable; }
            set { this._materialTable = value; }
        }

        private Profile_Table _profileTable;
        public Profile_Table ProfileTable
        {
            get { return this._profileTable; }
            set { this._profileTable = value; }
        }

        private Treatment_Table _treatmentTable;
        public Treatment_Table TreatmentTable
        {
            get { return this._treatmentTable; }
            set { this._treatmentTable = value; }
        }

        private WsCutParamset_Table _wsCutParamSetTable;
        public WsCutParamset_Table WsCutParamSetTable
        {
            get { return this._wsCutParamSetTable; }
            set { this._wsCutParamSetTable = value; }
        }

        private Ws_Table _wsTable;
        public Ws_Table WsTable
        {
            get { return this._wsTable; }
            set { this._wsTable = value; }
        }

        private WSPARAM_Table _wsParamTable;
        public WSPARAM_Table WsParamTable
        {
            get { return this._wsParamTable; }
            set { this._wsParamTable = value; }
        }

        #endregion

        #region Constructors

        /// <summary>类别： UpdateMefParams - 结构</summary>
        public UpdateMefParams()
        {
            // ResetDefaultParams, called right after, assigns all four flags again from the
            // current company's data.
            this.UsiStandard = false;
            this.UsiTreatment = false;
            this.UsiPainting = false;
            this.UsiAssembly = -1;
            ResetDefaultParams();
        }

        #endregion

        #region Function - GetParams

		/// <summary>
		/// Copies only the six tables from updateMef and leaves the four flags as they are, so a
		/// GetParams followed by SetParams writes back this object's own flags; a null updateMef
		/// changes nothing.
		/// </summary>
		public void GetParams(UpdateMef updateMef) {
			if(updateMef != null) {
				this.MaterialTable = updateMef.MaterialTable;
				this.ProfileTable = updateMef.ProfileTable;
				this.TreatmentTable = updateMef.TreatmentTable;
				this.WsCutParamSetTable = updateMef.WsCutParamSetTable;
				this.WsTable = updateMef.WsTable;
				this.WsParamTable = updateMef.WsParamTable;
			}
		}
		#endregion
		
		

        #region Function - SetParams

		/// <summary>
		/// Writes all ten values onto updateMef, mapping UsiTreatment to UsiTraitement, UsiPainting
		/// to UsiFinition and UsiAssembly to UsiAssemblage; nothing happens when updateMef is null.
		/// </summary>
		public void SetParams(UpdateMef updateMef) {
			if(updateMef != null) {
				updateMef.UsiStandard = this.UsiStandard;
				updateMef.UsiTraitement = this.UsiTreatment;
				updateMef.UsiFinition = this.UsiPainting;
				updateMef.UsiAssemblage = this.UsiAssembly;
				updateMef.MaterialTable = this.MaterialTable;
				updateMef.ProfileTable = this.ProfileTable;
				updateMef.TreatmentTable = this.TreatmentTable;
				updateMef.WsCutParamSetTable = this.WsCutParamSetTable;
				updateMef.WsTable = this.WsTable;
				updateMef.WsParamTable = this.WsParamTable;
			}
		}
		#endregion
		
		

        #region Function - ResetCompanyParams

		/// <summary>
		/// Clears only the Ws, WsParam and WsCutParamSet tables and keeps the material, profile and
		/// treatment tables, then recomputes the flags for the company that is current now.
		/// </summary>
		public void ResetCompanyParams() {
			this.WsTable = null;
			this.WsParamTable = null;
			this.WsCutParamSetTable = null;
			ResetDefaultParams();
		}
		#endregion
		
		

        #region Function - ResetDefaultParams

		/// <summary>
		/// Reads CurrentCompany.ID on each call, so the flags follow whichever company is current
		/// at that moment. Besides this object's four flags, it also assigns UsiOutline and
		/// UsiCutting on CurrentCompany, which other code reading CurrentCompany will see.
		/// </summary>
		private void ResetDefaultParams() {
			this.UsiStandard = NormeLin.Plm.ToolStd.ToolStd_Factory.HasRow(CurrentCompany.ID);
			this.UsiTreatment = NormeLin.Base.Treatment_Tooling.Treatment_Tooling_Factory.HasRow(CurrentCompany.ID);
			CurrentCompany.UsiOutline = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Outline);
			CurrentCompany.UsiCutting = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Cutting);
			this.UsiPainting = NormeLin.Base.Painting_Tooling.Painting_Tooling_Factory.HasRow(CurrentCompany.ID);
			// This is the same lookup as the two CurrentCompany assignments above, but with the
			// POINCONNEUSE_CATEGORIE category instead of Outline or Cutting.
			this.UsiAssembly = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.POINCONNEUSE_CATEGORIE);
		}
		#endregion
		
    }
}

#endregion
