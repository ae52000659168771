/*
 * Maps workshop part placements within a nest: a table description, a factory with two loaders and
 * a save, and a row with column accessors and rotation flags. GetByNesId loads through a stored
 * procedure filtered by NES_ID. GetByMefId builds a command text ending with the mefId, fills a
 * table and adapter from it, and sets a three-column primary key itself. Both loaders overwrite
 * one static adapter field, which Save falls back to. The row's rotation helpers write and test
 * the marker 3 in NWP_ROT and NWP_R90, or clear both to DBNull.
 */
using System.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Nestwspart
{
    public class Nestwspart_Table:Table<Nestwspart_Row>
    {
        public Nestwspart_Table (SP_DataTable dt):base(dt){}

        public Nestwspart_Table() : base() { }
        
        /// <summary>
        /// Declares plain columns first, then the key, then the standard columns, the reverse of
        /// the revision tables; NES_ID and MEF_ID are plain columns here.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = lm.iwe(268327, "PRT_WS_NST");

            CreateColumn(lm.iwe(268317, "NES_ID"), lm.iwe(268308, "MEF_ID"), lm.iwe(269291, "NWP_AX"), lm.iwe(269283, "NWP_AY"),
                   lm.iwe(269307, "NWP_DX"), lm.iwe(269299, "NWP_DXN"), lm.iwe(269259, "NWP_DY"), lm.iwe(269251, "NWP_DYN"), lm.iwe(269124, "NWP_SX"),
                   lm.iwe(269057, "NWP_SY"), lm.iwe(269665, "NWP_SXY"), lm.iwe(270245, "NWP_U_MGT"));
            CreateKey(lm.iwe(270178, "NWP_ROT"), lm.iwe(269929, "NWP_R90"), lm.iwe(269935, "NWP_WID"));
            CreateStandardColumn(lm.iwe(269939, "NWP_LEN"), lm.iwe(269896, "NWP_ECA"), lm.iwe(270974, "NWP_ECH"), lm.iwe(270966, "NWP_ECB"));
            sChampId = "";
        }        
        protected override void GoFactorySave()
        {
            Nestwspart_Factory.Save( this);
        }

    }

    /// <summary>
    /// One static adapter is shared by every load; Save writes a loaded table through the adapter
    /// that loaded it, and uses that field only for a table no load filled.
    /// </summary>
    public static class Nestwspart_Factory  
    {
        static System.Data.Common.DbDataAdapter adp;
        /// <summary>
        /// nesId goes straight to the stored procedure as the NES_ID value, and the adapter
        /// returned through ref replaces the shared field.
        /// </summary>
        public static Nestwspart_Table GetByNesId(int nesId)
        {
            return new Nestwspart_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(271865, "PR_SELECT_NESTWSPART_BY_NES_ID"),
                                                                        lm.iwe(271822, "NES_ID"), nesId, ref adp));
        }

        public static Nestwspart_Table GetByMefId(int mefId)
        {
            // The command text is built by appending each piece followed by a newline, so the
            // pieces land on separate lines in this order.
            string requete = "";

            requete += lm.iwe(273533, "NEST_WORKSHOP_PART") + System.Environment.NewLine;

            requete += lm.iwe(273161, "FROM") + System.Environment.NewLine;

            requete += lm.iwe(273179, "ORDER") + System.Environment.NewLine;

            requete += lm.iwe(273545, "WHERE") + System.Environment.NewLine;

            requete += lm.iwe(273651, "WS_ID") + System.Environment.NewLine;

            requete += lm.iwe(271813, "NES_ID") + System.Environment.NewLine;

            // The decimal text of mefId is joined to the last piece with no separator. For
            // example, mefId 42 ends the text with that piece, then 42, then a newline.
            requete += lm.iwe(273558, "MEF_ID") + mefId.ToString( ) + System.Environment.NewLine;

            // Starts null and is filled through ref by the adapter call; if it came back null,
            // setting PrimaryKey below would throw.
            SP_DataTable dt = null;

            var cmd = ConnexionManager.PlmMain.GetCommand( requete);

            // This replaces the shared adapter; a table from GetByNesId still saves through its
            // own.
            adp = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false);
                        
            // The DataTable's primary key becomes NES_ID, WS_ID and PCE_ID, which differs from the
            // columns SetDescription gives CreateKey. Setting it throws if loaded rows repeat a
            // combination or hold nulls in those columns.
            dt.PrimaryKey = new DataColumn[] { dt.Columns[lm.iwe(273140, "NES_ID")], dt.Columns[lm.iwe(272958, "WS_ID")], dt.Columns[lm.iwe(273660, "PCE_ID")] };
            
            return new Nestwspart_Table( dt);
        }
        /// <summary>
        /// Writes pending changes through the adapter that loaded this table, or the one from the
        /// last Get call when no load filled it; before any Get that is a null adapter.
        /// </summary>
        public static void Save(Nestwspart_Table tblNestwspart)
        {
            ConnexionManager.PlmMain.SaveTable(tblNestwspart.DbDataAdapter ?? adp, tblNestwspart);
        }
    }

    /// <summary>
    /// Every accessor returns or takes a raw object. WS_ID, PCE_ID, NWP_ECG, NWP_ECD and MAT_COD_ID
    /// name columns that SetDescription does not list, such as the key columns GetByMefId sets.
    /// </summary>
    public class Nestwspart_Row: Row
    {     
        public object NES_ID
        {
            get { return this[lm.iwe(274764, "NES_ID")]; }
            set { this[lm.iwe(274772, "NES_ID")] = value; }
        }
        public object WS_ID
        {
            get { return this[lm.iwe(274731, "WS_ID")]; }
            set { this[lm.iwe(274721, "WS_ID")] = value; }
        }
        public object PCE_ID
        {
            get { return this[lm.iwe(275192, "PCE_ID")]; }
            set { this[lm.iwe(275199, "PCE_ID")] = value; }
        }
        public object NWP_SX
        {
            get { return this[lm.iwe(275190, "NWP_SX")]; }
            set { this[lm.iwe(275149, "NWP_SX")] = value; }
        }
        public object NWP_SY
        {
            get { return this[lm.iwe(275140, "NWP_SY")]; }
            set { this[lm.iwe(275163, "NWP_SY")] = value; }
        }
        public object NWP_SXY
        {
            get { return this[lm.iwe(275154, "NWP_SXY")]; }
            set { this[lm.iwe(275114, "NWP_SXY")] = value; }
        }
        public object NWP_ROT
        {
            get { return this[lm.iwe(275123, "NWP_ROT")]; }
            set { this[lm.iwe(275083, "NWP_ROT")] = value; }
        }
        public object NWP_R90
        {
            get { return this[lm.iwe(275075, "NWP_R90")]; }
            set { this[lm.iwe(275099, "NWP_R90")] = value; }
        }
        public object NWP_ECA
        {
            get { return this[lm.iwe(275091, "NWP_ECA")]; }
            set { this[lm.iwe(275068, "NWP_ECA")] = value; }
        }
        public object NWP_ECH
        {
            get { return this[lm.iwe(275060, "NWP_ECH")]; }
            set { this[lm.iwe(275020, "NWP_ECH")] = value; }
        }
        public object NWP_ECB
        {
            get { return this[lm.iwe(275012, "NWP_ECB")]; }
            set { this[lm.iwe(275036, "NWP_ECB")] = value; }
        }
        public object NWP_ECG
        {
            get { return this[lm.iwe(275901, "NWP_ECG")]; }
            set { this[lm.iwe(275893, "NWP_ECG")] = value; }
        }
        public object NWP_ECD
        {
            get { return this[lm.iwe(275853, "NWP_ECD")]; }
            set { this[lm.iwe(275845, "NWP_ECD")] = value; }
        }
        public object MAT_COD_ID
        {
            get { return this[lm.iwe(275869, "MAT_COD_ID")]; }
            set { this[lm.iwe(275765, "MAT_COD_ID")] = value; }
        }
        public object NWP_U_MGT
        {
            get { return this[lm.iwe(275712, "NWP_U_MGT")]; }
            set { this[lm.iwe(275738, "NWP_U_MGT")] = value; }
        }
       
        public Nestwspart_Row(DataRow dtRow):base(dtRow){}

        public Nestwspart_Row(DataTable dt):base(dt){}


        /// <summary>
        /// Sets both flags to DBNull rather than to a number, which removes any 3 written by the
        /// Disable methods.
        /// </summary>
        public void AllowRotation()
        {
            this.NWP_ROT= System.DBNull.Value;
            this.NWP_R90= System.DBNull.Value;

        }

        /// <summary>
        /// Writes 3 to NWP_R90 only and leaves NWP_ROT as it is, so the two Disable methods set
        /// independent flags.
        /// </summary>
        public void DisableR90Rotation()
        {
            this.NWP_R90= 3;

        }
        /// <summary>
        /// Sets only NWP_ROT; IsR90RotationDisabled does not read this column, so it stays false
        /// unless NWP_R90 is also 3.
        /// </summary>
        public void DisableAnyRotation()
        {
            this.NWP_ROT = 3;
        }

        /// <summary>
        /// Converts NWP_R90 with ToInt32 and a 0 argument, then compares the result with 3: a value
        /// of 3 gives true and 1 gives false.
        /// </summary>
        public bool IsR90RotationDisabled()
        {
            return this.NWP_R90.ToInt32( 0) == 3;
        }

        /// <summary>
        /// Tests NWP_ROT alone in the same way, whatever NWP_R90 holds.
        /// </summary>
        public bool IsAnyRotationDisabled()
        {
            return this.NWP_ROT.ToInt32( 0) == 3;
        }
    }
}
