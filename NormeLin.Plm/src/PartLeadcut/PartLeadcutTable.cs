/*
 * Maps the lead-cut toolings of a part between CAM3D PartLeadcut objects and rows of the
 * PART_LEADCUT table, and loads and saves those rows through ConnexionManager.PlmMain.
 * PartLeadcut_Table declares the columns and the two-column key, PartLeadcut_Factory fetches and
 * saves tables, and PartLeadcut_Row converts one tooling in each direction. Every factory load
 * stores its data adapter in the shared static _da, and Save reuses whichever adapter the most
 * recent load left there, so a table must be loaded through the factory before it is saved.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Data.Common;
using Microsoft.SqlServer.Server;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Robot;

namespace NormeLin.Plm.PartLeadcut
{
    using PartLeadcut = ValvoNia.Cad.Cam3D.Toolings.PartLeadcut;
    public class PartLeadcut_Table : Table<PartLeadcut_Row>
    {
        public const string Name = "PART_LEADCUT";
        public PartLeadcut_Table(NormeLin.SP_DataTable dt) : base(dt) {

        }
        public PartLeadcut_Table()
        {

        }

        protected override void SetDescription()
        {
			nomTable="PART_LEADCUT";

			base. CreateStandardColumn( new[] { "PCE_ID", "PBT_ORD", "CREATE_DATE", "UPDATE_DATE"});
			base. CreateColumn(new[] { "LDC_GEO", "LDC_PLANE", "LDC_COMP", "LDC_GROUP", "LDC_SEQU", "LDC_LEADIN_AUTO", "LDC_LEADIN_TYPE", "LDC_LEADIN_DIM", "LDC_LEADOUT_TYPE", "LDC_LEADOUT_DIM", "LDC_STATUS", "LDC_PROCESS" });

			// Each row is one tooling: PCE_ID holds the owning part and PBT_ORD the tooling Id
			// copied in SetFromCAM3D, so two toolings of one part with the same Id collide on this
			// key.
			base.CreateKey( new[] { "PCE_ID", "PBT_ORD" });

        }

         /// <summary>
         /// Saving goes through the factory so the table is written back with the adapter kept in
         /// _da.
         /// </summary>
         protected override void GoFactorySave()
        {
            PartLeadcut_Factory.Save(this);
        }

    }


    public static class PartLeadcut_Factory
	{   

		#region Factory
		/// <summary>
		/// One adapter serves every table this factory returns, and each Get method overwrites it,
		/// so loading a second table between loading and saving the first makes Save use the second
		/// query's adapter.
		/// </summary>
		static DbDataAdapter _da;

		#region Public function
		public static void Save( PartLeadcut_Table ldcTable)
		{
			ConnexionManager.PlmMain.SaveTable(_da, ldcTable);
		}
		public static int NbRows()
		{
			return ConnexionManager.PlmMain.GetRowCount("PART_LEADCUT");
		}

		public static void DeleteById( Int32 pceId)
		{
			ConnexionManager.PlmMain.DeleteById("SP_PCE_DEL", "PCE_ID", pceId);
		}

		/// <summary>
		/// Builds a row shaped like the data table behind tbl and fills every column from the
		/// tooling and its part row.
		/// </summary>
		public static PartLeadcut_Row GetDataRow(SOLVEVAN_Table tbl, Part.Part_Base_Row partRow, PartLeadcut partLeadcut)
        {
			
            PartLeadcut_Row ldcRow = new PartLeadcut_Row(tbl.GetTable());
            ldcRow.SetFromCAM3D(partRow, partLeadcut);
            return ldcRow;
        }
		/// <summary>
		/// The cast holds because PartLeadcut_Row.ToCam3D always creates a PartLeadcut.
		/// </summary>
		public static PartLeadcut GetCam3D(PartLeadcut_Row row)
		{
			return (PartLeadcut)row.ToCam3D();
		}

		public static PartLeadcut_Table   GetEmptyTable()
        {
            return new PartLeadcut_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_PBT_OPT_LIN", ref _da));
        }

        public static PartLeadcut_Table   GetAll()
        {
            return new PartLeadcut_Table(ConnexionManager.PlmMain.GetSPAll("SP_LDC_BRADAVAN", ref _da));
        }

		public static PartLeadcut_Table   GetById(Int32 pceId)
        {
            return new PartLeadcut_Table(ConnexionManager.PlmMain.GetSPById("SP_LDC_BY_ID", "PCE_ID", pceId, ref _da, ""));
        }
        #endregion


        public static PartLeadcut_Table GetFromParts(List<SqlDataRecord> partList)
        {

            try
            {
                // The table-valued parameter is copied into a local variable of the same user type
                // before the function is called with it; partList rows must match the
                // Jalvavel.TMP_TABLE_PCE layout.
                string sql = "DECLARE @TMP_TABLE_PCE  Jalvavel.TMP_TABLE_PCE; " + Environment.NewLine;
                sql += "INSERT INTO @TMP_TABLE_PCE SELECT* FROM @partId;" + Environment.NewLine;
                sql += "SELECT * FROM [dbo].[fnLdcAll] (@TMP_TABLE_PCE);" + Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(cmd, "@partId", partList, "Jalvavel.TMP_TABLE_PCE");

                SP_DataTable dt = null;
                // dt is filled through the ref argument, and the returned adapter is kept so that
                // a later Save writes back through this command's adapter.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new PartLeadcut_Table(dt);
            }
            catch (Exception )
            {
                throw;
            }

            

        }
        #endregion


    }

	public class PartLeadcut_Row : Row ,SOLVEVAN_Cam3DItem
    {
        #region Properties
        public Object PCE_ID
		{
			get { return this["PCE_ID"]; }
			set { this["PCE_ID"] = value; }
		}

		public Object PBT_ORD
		{
			get { return this["PBT_ORD"]; }
			set { this["PBT_ORD"] = value; }
		}

		public Object LDC_GEO
		{
			get { return this["LDC_GEO"]; }
			set { this["LDC_GEO"] = value; }
		}

		public Object LDC_PLANE
		{
			get { return this["LDC_PLANE"]; }
			set { this["LDC_PLANE"] = value; }
		}

		public Object LDC_GROUP
		{
			get { return this["LDC_GROUP"]; }
			set { this["LDC_GROUP"] = value; }
		}

		public Object LDC_SEQU
		{
			get { return this["LDC_SEQU"]; }
			set { this["LDC_SEQU"] = value; }
		}

		public Object LDC_COMP
		{
			get { return this["LDC_COMP"]; }
			set { this["LDC_COMP"] = value; }
		}

		public Object LDC_STATUS
		{
			get { return this["LDC_STATUS"]; }
			set { this["LDC_STATUS"] = value; }
		}

		public Object LDC_PROCESS
		{
			get { return this["LDC_PROCESS"]; }
			set { this["LDC_PROCESS"] = value; }
		}

		public Object LDC_LEADIN_AUTO
		{
			get { return this["LDC_LEADIN_AUTO"]; }
			set { this["LDC_LEADIN_AUTO"] = value; }
		}

		public Object LDC_LEADIN_TYPE
		{
			get { return this["LDC_LEADIN_TYPE"]; }
			set { this["LDC_LEADIN_TYPE"] = value; }
		}

		public Object LDC_LEADIN_DIM
		{
			get { return this["LDC_LEADIN_DIM"]; }
			set { this["LDC_LEADIN_DIM"] = value; }
		}

		public Object LDC_LEADOUT_TYPE
		{
			get { return this["LDC_LEADOUT_TYPE"]; }
			set { this["LDC_LEADOUT_TYPE"] = value; }
		}

		public Object LDC_LEADOUT_DIM
		{
			get { return this["LDC_LEADOUT_DIM"]; }
			set { this["LDC_LEADOUT_DIM"] = value; }
		}

        #endregion

        #region Constructors
        public PartLeadcut_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }
        public PartLeadcut_Row(System.Data.DataTable dt) : base(dt)
        {

        }
        #endregion
        /// <summary>
        /// Enum defaults are stored as enum objects; ToCam3D reads them back by name through
        /// ToString and Enum.Parse. LDC_GEO as DBNull means no geometry, so ToCam3D leaves Path
        /// null.
        /// </summary>
        public override void SetDefaultValue()
        {
			PBT_ORD = -1;
			LDC_GEO = DBNull.Value;
			LDC_PLANE = PartPlane.Horizontal;
			LDC_COMP = PartLeadcutCompensationType.None;
			LDC_GROUP = 0;
			LDC_SEQU = 0;
			LDC_LEADIN_AUTO = 0;
			LDC_LEADIN_TYPE = LeadInType.None;
			LDC_LEADIN_DIM = 0;
			LDC_LEADOUT_TYPE = LeadInType.None;
			LDC_LEADOUT_DIM = 0;
			LDC_STATUS = ToolingStatus.ToCreate;
			LDC_PROCESS = PartLeadcutProcess.None;

        }

        /// <summary>
        /// PCE_ID comes from the owning part row and every other column from the tooling.
        /// </summary>
        public void SetFromCAM3D(Part.Part_Base_Row partRow, PartLeadcut partLeadcut)
        {
			PCE_ID = partRow.PCE_ID;
			PBT_ORD = partLeadcut.Id;
			
			// Reset first so that a row reused for a tooling without a path does not keep the
			// bytes of an earlier path.
			LDC_GEO = DBNull.Value;
			if (partLeadcut.Path!=null)
                LDC_GEO = PathSerializer.GetBytesFromPath3D(partLeadcut.Path);
			LDC_PLANE = partLeadcut.Plane;
			LDC_GROUP = partLeadcut.Group;
			LDC_SEQU = partLeadcut.Sequence;
			LDC_COMP = partLeadcut.Compensation;
			LDC_STATUS = partLeadcut.Status;
			LDC_PROCESS = partLeadcut.Process;
			LDC_LEADIN_AUTO = partLeadcut.AutomaticLeadIn;
			LDC_LEADIN_TYPE = partLeadcut.LeadInType;
			LDC_LEADIN_DIM = partLeadcut.LeadInDimension;
			LDC_LEADOUT_TYPE = partLeadcut.LeadOutType;
			LDC_LEADOUT_DIM = partLeadcut.LeadOutDimension;

        }


        /// <summary>
        /// args is not read. Enum columns are parsed from their ToString text, which accepts a
        /// member name or a numeric string. An empty or unknown value makes Enum.Parse throw
        /// ArgumentException, so no object is returned.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {

			var res = new PartLeadcut();


		    int id = PBT_ORD.ToInt32(0);
		    Path3D path = null;
			// Null and DBNull both mean no geometry; otherwise the column must hold the byte array
			// written by PathSerializer.GetBytesFromPath3D.
			if(!LDC_GEO.NullOrDbNull())
			    path = PathSerializer.GetPath3DFromBytes((byte[]) LDC_GEO);
		    PartPlane plane = (PartPlane) Enum.Parse(typeof(PartPlane), LDC_PLANE.ToString());
		    int group, sequence;
		    // TryParse leaves 0 when parsing fails. A DBNull group or sequence turns into an empty
		    // string, so it yields 0 instead of throwing, unlike the enum columns.
		    int.TryParse(LDC_GROUP.ToString(),out group);
		    int.TryParse(LDC_SEQU.ToString(), out sequence);
		    PartLeadcutCompensationType compensation =
		        (PartLeadcutCompensationType) Enum.Parse(typeof(PartLeadcutCompensationType), LDC_COMP.ToString());
		    ToolingStatus status = (ToolingStatus) Enum.Parse(typeof(ToolingStatus), LDC_STATUS.ToString());
		    PartLeadcutProcess process = (PartLeadcutProcess) Enum.Parse(typeof(PartLeadcutProcess), LDC_PROCESS.ToString());
		    bool aLeadIn = LDC_LEADIN_AUTO.ToBoolean(false);
		    LeadInType ldType = (LeadInType) Enum.Parse(typeof(LeadInType), LDC_LEADIN_TYPE.ToString());
		    double ldDim;
		    // Parsing uses the current culture, and text that does not parse yields a dimension of
		    // 0.
		    double.TryParse(LDC_LEADIN_DIM.ToString(), out ldDim);
		    LeadOutType loType = (LeadOutType) Enum.Parse(typeof(LeadOutType), LDC_LEADOUT_TYPE.ToString());
		    double lodDim;
		    double.TryParse(LDC_LEADOUT_DIM.ToString(), out lodDim);

		    res.Id = id;
		    res.Path = path;
		    res.Plane = plane;
		    res.Group = group;
		    res.Sequence = sequence;
		    res.Compensation = compensation;
		    res.Status = status;
		    res.Process = process;
		    res.AutomaticLeadIn = aLeadIn;
		    res.LeadInType = ldType;
		    res.LeadInDimension = ldDim;
		    res.LeadOutType = loType;
		    res.LeadOutDimension = lodDim;

		    return res;

        }

    }
}
