/*
 * Maps the FABJOB_FBK_TYP table, which pairs MEF_ID values with FDB_TYP_ID values and a date, into
 * a typed table, a static factory that loads and saves it, and a typed row. Each factory load
 * method stores the data adapter it gets in one shared static field. Save hands that same adapter
 * to SaveTable, so a table should be saved after it is loaded and before another load replaces the
 * adapter. The table and row also implement the generic feedback-type interfaces, exposing MEF_ID
 * as ID and MFD_DAT as DAT.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using NormeLin.Base;
using NormeLin.Base.Project_Fbk_Typ;

namespace NormeLin.Plm.FabjobFbkTyp
{
	#region FabjobFbkTyp_Table
	public class FabjobFbkTyp_Table : Table<FabjobFbkTyp_Row>, ITableForFeedbackType
	{
		public FabjobFbkTyp_Table(SP_DataTable dt):base(dt){}
		public FabjobFbkTyp_Table():base(){ }
		/// <summary>
		/// Hides the base Description with this table's name and column names, which SetDescription
		/// reads.
		/// </summary>
		public static new class Description
		{
			public const string NAME = "FABJOB_FBK_TYP";
			public static class Fields
			{
				public const string MEF_ID = "MEF_ID";
				public const string FDB_TYP_ID = "FDB_TYP_ID";
				public const string MFD_DAT = "MFD_DAT";
			}
		}
		/// <summary>
		/// The key spans both IDs, so one MEF_ID may appear with several FDB_TYP_ID values, but
		/// each pair only once.
		/// </summary>
		protected override  void SetDescription()
		{
			nomTable = Description.NAME;
			CreateColumn(
					Description.Fields.MEF_ID
			);
			CreateKey(
					Description.Fields.MEF_ID,
					Description.Fields.FDB_TYP_ID
			);
			CreateAllStandardColumn();
		}
		/// <summary>
		/// Saving the table goes through the factory, so it uses whichever adapter the most recent
		/// factory load stored.
		/// </summary>
		protected override void GoFactorySave()
		{
			FabjobFbkTyp_Factory.Save(this);
		}
		/// <summary>
		/// Tells feedback-type callers that rows carry a date, exposed as DAT, but no time, which
		/// matches the row's TIM throwing.
		/// </summary>
		public bool ManageDate { get { return true; } }
		public bool ManageTime { get { return false; } }
	}
	#endregion FabjobFbkTyp_Table
	#region FabjobFbkTyp_Factory
	public static class FabjobFbkTyp_Factory
	{
		/// <summary>
		/// Shared by every load method and by Save; each load overwrites it, so the last table
		/// loaded decides which adapter Save uses.
		/// </summary>
		private static DbDataAdapter _adapter = null;
		public static FabjobFbkTyp_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{	if(cnxObject == null) cnxObject = ConnexionManager.Default;
			// The adapter is passed by ref so that GetSPAll can fill the shared field.
			return new FabjobFbkTyp_Table(cnxObject.GetSPAll("FABJOB_FBK_TYP_GET_ALL", ref _adapter));
		}

		/// <summary>
		/// Selects the view rows whose MEF_ID belongs to a MANUFACTURING row with the given CPY_ID;
		/// unlike GetByMefId it sets no primary key on the result.
		/// </summary>
		public static FabjobFbkTyp_Table GetByCpyId(int cpyId, ConnectionFlavorBase cnxObject = null)
		{	if(cnxObject == null) cnxObject = ConnexionManager.Default;
			SP_DataTable dt = null;
			string cmd = "SELECT FH.* FROM V_FABJOB_FBK_TYP FH INNER JOIN MANUFACTURING M ON M.MEF_ID = FH.MEF_ID WHERE M.CPY_ID =@CPY_ID"; 
			DbCommand cnm = cnxObject.GetCommand(cmd);
			// The company ID goes in as a command parameter rather than as text inside the SQL.
			ConnexionManager.PlmMain.AddIntParameter(cnm, "@CPY_ID", cpyId);
			_adapter = cnxObject.GetSPTableEtDataAdapter(cnm, ref dt);
			return new FabjobFbkTyp_Table(dt);
		}
		public static FabjobFbkTyp_Table GetByMefId(int mefId, ConnectionFlavorBase cnxObject = null)
		{	if(cnxObject == null) cnxObject = ConnexionManager.Default;
			SP_DataTable dt = null;
			string cmd = "SELECT MEF_ID, FDB_TYP_ID, MFD_DAT FROM V_FABJOB_FBK_TYP WHERE MEF_ID = @MEF_ID"; 
			DbCommand cnm = cnxObject.GetCommand(cmd);
			ConnexionManager.PlmMain.AddIntParameter(cnm, "@MEF_ID", mefId);
			_adapter = cnxObject.GetSPTableEtDataAdapter(cnm, ref dt);
			// The key set here pairs MEF_ID with FDB_TYP_ID, matching the two-column key in
			// SetDescription, so one order may hold several feedback types.
			if(dt != null) dt.PrimaryKey = new System.Data.DataColumn[]{dt.Columns["MEF_ID"], dt.Columns["FDB_TYP_ID"]};
			return new FabjobFbkTyp_Table(dt);
		}
		public static void DeleteAll()
		{	ConnexionManager.Default.DeleteAll("FABJOB_FBK_TYP_DELETE_ALL");
		}
		public static int NbEnregistrement()
		{
			return ConnexionManager.Default.GetRowCount("FABJOB_FBK_TYP");
		}
		public static void Save(FabjobFbkTyp_Table tbl)
		{	ConnexionManager.Default.SaveTable(_adapter, tbl);
		}
	}
	#endregion FabjobFbkTyp_Factory

	#region FabjobFbkTyp_Row
	[DebuggerDisplay("MEF_ID={this.MEF_ID}, FDB_TYP_ID={this.FDB_TYP_ID}")]
	public class FabjobFbkTyp_Row : Row, IRowForFeedbackType
	{
		public object MEF_ID
		{
			get { return this[@"MEF_ID"]; }
			set { this[@"MEF_ID"] = value; }
		}
		public object FDB_TYP_ID
		{
			get { return this[@"FDB_TYP_ID"]; }
			set { this[@"FDB_TYP_ID"] = value; }
		}
		public object MFD_DAT
		{
			get { return this[@"MFD_DAT"]; }
			set { this[@"MFD_DAT"] = value; }
		}
		public FabjobFbkTyp_Row(System.Data.DataRow dtRow):base(dtRow){}
		public FabjobFbkTyp_Row(System.Data.DataTable dt):base(dt){}
		public override void SetDefaultValue()
		{ }
        #region IRowForFeedbackType
        /// <summary>
        /// ID and DAT forward to MEF_ID and MFD_DAT, so both names read and write the same columns.
        /// </summary>
        public object ID { get => MEF_ID; set => MEF_ID = value; }
        public object DAT { get => MFD_DAT; set => MFD_DAT = value; }
        /// <summary>
        /// Both accessors always throw InvalidOperationException because this row has no time
        /// column.
        /// </summary>
        public object TIM { get => throw new InvalidOperationException(); set => throw new InvalidOperationException(); }

        #endregion
    }
	#endregion FabjobFbkTyp_Row
}
