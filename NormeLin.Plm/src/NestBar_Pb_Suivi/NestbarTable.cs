/*
 * Wraps data rows so callers read and write columns through named properties, each forwarding to
 * the base Row indexer by column name. NestBar_Pb_Suivi_Row can stamp itself with the current user
 * and time once its control flag reads "0". NestBar_Base_Row packs a sawing macro and a notch code
 * into one two-digit column, exposes the row to Cam3D through interface members, and can be built
 * as a copy of another row's last accepted values. NestBar_Pb_Grugeage_Table declares the
 * NESTBAR_PB_GRUGEAGE table's name, columns and key, and passes saving to its factory.
 */
using System;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;

namespace NormeLin.Plm.NestBar_Pb_Suivi
{
    public class NestBar_Pb_Suivi_Row : Row
    {
        public object BAR_ID
        {
            get => this["BAR_ID"];
            set => this["BAR_ID"] = value;
        }

        public object BPS_TYP
        {
            get => this["BPS_TYP"];
            set => this["BPS_TYP"] = value;
        }

        public object BPS_CTRL
        {
            get => this["BPS_CTRL"];
            set => this["BPS_CTRL"] = value;
        }

        public object BPS_DAT
        {
            get => this["BPS_DAT"];
            set => this["BPS_DAT"] = value;
        }

        public object USR_ID
        {
            get => this["USR_ID"];
            set => this["USR_ID"] = value;
        }

        /// <summary>
        /// USR_NAM is optional. When the row has no such property, the getter yields DBNull.Value,
        /// the same as an empty database value, and the setter drops the value silently, so
        /// Validate still runs on tables without that column.
        /// </summary>
        public object USR_NAM
        {
            get => this.ContainProperty(nameof(USR_NAM)) ? this["USR_NAM"] : DBNull.Value;
            set
            {
                if (this.ContainProperty(nameof(USR_NAM)))
                    this["USR_NAM"] = value;
            }
        }

        public NestBar_Pb_Suivi_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public NestBar_Pb_Suivi_Row(DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Sets no defaults, so new rows keep whatever the base row starts with.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        /// <summary>
        /// Stamps the row once. Because the comparison is on ToString, both an integer 0 and the
        /// string "0" match; only then is the flag set to 1 and the current user's ID, name and
        /// local time recorded. Any other value, including the 1 written here, leaves the row
        /// untouched, so repeated calls keep the first stamp.
        /// </summary>
        public void Validate()
        {
            if (this.BPS_CTRL.ToString() == "0")
            {
                this.BPS_CTRL = 1;
                this.USR_ID = ValvoNia.Base.CurrentUser.ID;
                this.USR_NAM = ValvoNia.Base.CurrentUser.Name;
                this.BPS_DAT = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// Abstract base for bar rows that implements both Cam3D interfaces, so any bar row can be
    /// handed to Cam3D code; subclasses supply a row manager by overriding GetCam3DRowManager.
    /// </summary>
    public abstract class NestBar_Base_Row : Row, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        public object BAR_ID
        {
            get => this["BAR_ID"];
            set => this["BAR_ID"] = value;
        }

        public object NES_ID
        {
            get => this["NES_ID"];
            set => this["NES_ID"] = value;
        }

        public object NST_ID
        {
            get => this["NST_ID"];
            set => this["NST_ID"] = value;
        }

        public object WS_ID
        {
            get => this["WS_ID"];
            set => this["WS_ID"] = value;
        }

        public object BAR_RMQ
        {
            get => this["BAR_RMQ"];
            set => this["BAR_RMQ"] = value;
        }

        public object BAR_THK
        {
            get => this["BAR_THK"];
            set => this["BAR_THK"] = value;
        }

        public object BAR_CHU
        {
            get => this["BAR_CHU"];
            set => this["BAR_CHU"] = value;
        }

        public object BAR_RIB_MAX
        {
            get => this["BAR_RIB_MAX"];
            set => this["BAR_RIB_MAX"] = value;
        }

        public object BAR_SC
        {
            get => this["BAR_SC"];
            set => this["BAR_SC"] = value;
        }

        public object BAR_SL
        {
            get => this["BAR_SL"];
            set => this["BAR_SL"] = value;
        }

        public object BAR_SRS
        {
            get => this["BAR_SRS"];
            set => this["BAR_SRS"] = value;
        }

        public object BAR_SP
        {
            get => this["BAR_SP"];
            set => this["BAR_SP"] = value;
        }

        public object BAR_ASL
        {
            get => this["BAR_ASL"];
            set => this["BAR_ASL"] = value;
        }

        public object BAR_TEC
        {
            get => this["BAR_TEC"];
            set => this["BAR_TEC"] = value;
        }

        public object BAR_R90
        {
            get => this["BAR_R90"];
            set => this["BAR_R90"] = value;
        }

        public object BAR_QTY
        {
            get => this["BAR_QTY"];
            set => this["BAR_QTY"] = value;
        }

        public object BDL_ID
        {
            get => this["BDL_ID"];
            set => this["BDL_ID"] = value;
        }

        public object LOT_ORD
        {
            get => this["LOT_ORD"];
            set => this["LOT_ORD"] = value;
        }

        public object BAR_CHK_ANG
        {
            get => this["BAR_CHK_ANG"];
            set => this["BAR_CHK_ANG"] = value;
        }

        public object BAR_ANG_MIN
        {
            get => this["BAR_ANG_MIN"];
            set => this["BAR_ANG_MIN"] = value;
        }

        public object BAR_ANG_MAX
        {
            get => this["BAR_ANG_MAX"];
            set => this["BAR_ANG_MAX"] = value;
        }

        /// <summary>
        /// The notch code is read from the units digit of BAR_SAWING_MACRO: 0, 10 or 20 give 0,
        /// 1/11/21 give 1, 2/12/22 give 2, 3/13/23 give 3, and an empty column or any other value
        /// gives 0. The setter keeps the current macro as the tens digit: with 21 stored, setting 3
        /// builds "2"+"3" and stores 23, and with macro 0 it builds "03", stored as 3.
        /// </summary>
        public object BAR_NOTCH
        {
            get
            {
                if (!this["BAR_SAWING_MACRO"].IsNullOrDbNull())
                {
                    var macroInt = this["BAR_SAWING_MACRO"].ToInt32(0);
                    if (macroInt == 0 || macroInt == 10 || macroInt == 20)
                    {
                        return 0;
                    }
                    if (macroInt == 1 || macroInt == 11 || macroInt == 21)
                    {
                        return 1;
                    }
                    if (macroInt == 2 || macroInt == 12 || macroInt == 22)
                    {
                        return 2;
                    }
                    if (macroInt == 3 || macroInt == 13 || macroInt == 23)
                    {
                        return 3;
                    }
                }
                return 0;
            }
            set => this["BAR_SAWING_MACRO"] = (BAR_SAWING_MACRO.ToString() + value.ToInt32(0).ToString()).ToInt32(0);
        }

        /// <summary>
        /// The sawing macro is read from the tens digit of the same column: 10 to 13 give 1, 20 to
        /// 23 give 2, and 1 or anything else gives 0. The setter appends the current notch as the
        /// units digit: with 12 stored (macro 1, notch 2), setting 2 builds "2"+"2" and stores 22.
        /// Each setter reads the other property first, so changing one keeps the other, within the
        /// values these getters decode.
        /// </summary>
        public object BAR_SAWING_MACRO
        {
            get
            {
                if (!this["BAR_SAWING_MACRO"].IsNullOrDbNull())
                {
                    var sawingMacroInt = this["BAR_SAWING_MACRO"].ToInt32(0);
                    if (sawingMacroInt == 1) return 0;
                    if (sawingMacroInt == 10 || sawingMacroInt == 11 ||
                        sawingMacroInt == 12 || sawingMacroInt == 13) return 1;
                    if (sawingMacroInt == 20 || sawingMacroInt == 21 ||
                        sawingMacroInt == 22 || sawingMacroInt == 23) return 2;
                }
                return 0;
            }
            set => this["BAR_SAWING_MACRO"] = (value.ToInt32(0).ToString() + BAR_NOTCH.ToString()).ToInt32(0);
        }

        public object BAR_SLN
        {
            get => this["BAR_SLN"];
            set => this["BAR_SLN"] = value;
        }

        public object BAR_SLN_AUTO
        {
            get => this["BAR_SLN_AUTO"];
            set => this["BAR_SLN_AUTO"] = value;
        }

        public object BAR_CAM
        {
            get => this["BAR_CAM"];
            set => this["BAR_CAM"] = value;
        }

        public object BAR_NO_VALID
        {
            get => this["BAR_NO_VALID"];
            set => this["BAR_NO_VALID"] = value;
        }

        public object BAR_ALLOW_BOTH_CUT
        {
            get => this["BAR_ALLOW_BOTH_CUT"];
            set => this["BAR_ALLOW_BOTH_CUT"] = value;
        }

        public object BAR_STATE
        {
            get => this["BAR_STATE"];
            set => this["BAR_STATE"] = value;
        }

        public object BAR_PRC
        {
            get => this["BAR_PRC"];
            set => this["BAR_PRC"] = value;
        }

        public object BAR_RUB
        {
            get => this["BAR_RUB"];
            set => this["BAR_RUB"] = value;
        }

        public object BAR_SBUT
        {
            get => this["BAR_SBUT"];
            set => this["BAR_SBUT"] = value;
        }

        public object BAR_LUR
        {
            get => this["BAR_LUR"];
            set => this["BAR_LUR"] = value;
        }

        public object BAR_DMINSTZ
        {
            get => this["BAR_DMINSTZ"];
            set => this["BAR_DMINSTZ"] = value;
        }

        public object BAR_SUPN
        {
            get => this["BAR_SUPN"];
            set => this["BAR_SUPN"] = value;
        }

        public object BAR_GUID
        {
            get => this["BAR_GUID"];
            set => this["BAR_GUID"] = value;
        }

        public object BAR_STAGE
        {
            get => this["BAR_STAGE"];
            set => this["BAR_STAGE"] = value;
        }

        public object BAR_LOC
        {
            get => this["BAR_LOC"];
            set => this["BAR_LOC"] = value;
        }

        public object BAR_FRONT_WASTE
        {
            get => this["BAR_FRONT_WASTE"];
            set => this["BAR_FRONT_WASTE"] = value;
        }

        public object BAR_TOTAL_WASTE
        {
            get => this["BAR_TOTAL_WASTE"];
            set => this["BAR_TOTAL_WASTE"] = value;
        }

        public object BAR_LENGTH_USED
        {
            get => this["BAR_LENGTH_USED"];
            set => this["BAR_LENGTH_USED"] = value;
        }

        public object BAR_CTL
        {
            get => this["BAR_CTL"];
            set => this["BAR_CTL"] = value;
        }

        /// <summary>
        /// Optional like USR_NAM, but an absent property reads as null rather than DBNull.Value,
        /// and writes are dropped when the table lacks it.
        /// </summary>
        public object BAR_XID
        {
            get => this.ContainProperty("BAR_XID") ? this["BAR_XID"] : null;
            set
            {
                if (this.ContainProperty(nameof(BAR_XID)))
                    this["BAR_XID"] = value;
            }
        }

        public NestBar_Base_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public NestBar_Base_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Builds a new row for dt from obj's Original version, meaning the values last accepted
        /// rather than any pending edits. obj must have that version and every column named here,
        /// or the DataRow indexer throws.
        /// </summary>
        public NestBar_Base_Row(DataTable dt, DataRow obj) : base(dt)
        {
            this.BAR_ID = obj["BAR_ID", DataRowVersion.Original];
            this.NES_ID = obj["NES_ID", DataRowVersion.Original];
            this.NST_ID = obj["NST_ID", DataRowVersion.Original];
            this.WS_ID = obj["WS_ID", DataRowVersion.Original];
            this.BAR_RMQ = obj["BAR_RMQ", DataRowVersion.Original];
            this.BAR_THK = obj["BAR_THK", DataRowVersion.Original];
            this.BAR_CHU = obj["BAR_CHU", DataRowVersion.Original];
            this.BAR_RIB_MAX = obj["BAR_RIB_MAX", DataRowVersion.Original];
            this.BAR_SC = obj["BAR_SC", DataRowVersion.Original];
            this.BAR_SL = obj["BAR_SL", DataRowVersion.Original];
            this.BAR_SRS = obj["BAR_SRS", DataRowVersion.Original];
            this.BAR_SP = obj["BAR_SP", DataRowVersion.Original];
            this.BAR_ASL = obj["BAR_ASL", DataRowVersion.Original];
            this.BAR_TEC = obj["BAR_TEC", DataRowVersion.Original];
            this.BAR_R90 = obj["BAR_R90", DataRowVersion.Original];
            this.BAR_QTY = obj["BAR_QTY", DataRowVersion.Original];
            this.BDL_ID = obj["BDL_ID", DataRowVersion.Original];
            this.LOT_ORD = obj["LOT_ORD", DataRowVersion.Original];
            this.BAR_CHK_ANG = obj["BAR_CHK_ANG", DataRowVersion.Original];
            this.BAR_ANG_MIN = obj["BAR_ANG_MIN", DataRowVersion.Original];
            this.BAR_ANG_MAX = obj["BAR_ANG_MAX", DataRowVersion.Original];
            // BAR_NOTCH must be set before BAR_SAWING_MACRO, because the macro setter below reads
            // this notch back. For example, if the new row's column starts empty, a source notch
            // of 2 is stored as 2 here; then a source macro column of 12 gives 12 / 10 = 1, and
            // "1"+"2" stores 12 again.
            this.BAR_NOTCH = obj["BAR_NOTCH", DataRowVersion.Original];
            // The source column holds both digits, so integer division by 10 keeps only the macro;
            // for example, 23 / 10 = 2.
            this.BAR_SAWING_MACRO = obj["BAR_SAWING_MACRO", DataRowVersion.Original].ToInt32(0) / 10;
            this.BAR_SLN = obj["BAR_SLN", DataRowVersion.Original];
            this.BAR_SLN_AUTO = obj["BAR_SLN_AUTO", DataRowVersion.Original];
            this.BAR_CAM = obj["BAR_CAM", DataRowVersion.Original];
            this.BAR_NO_VALID = obj["BAR_NO_VALID", DataRowVersion.Original];
            this.BAR_ALLOW_BOTH_CUT = obj["BAR_ALLOW_BOTH_CUT", DataRowVersion.Original];
            this.BAR_STATE = obj["BAR_STATE", DataRowVersion.Original];
            this.BAR_PRC = obj["BAR_PRC", DataRowVersion.Original];
            this.BAR_RUB = obj["BAR_RUB", DataRowVersion.Original];
            this.BAR_SBUT = obj["BAR_SBUT", DataRowVersion.Original];
            this.BAR_LUR = obj["BAR_LUR", DataRowVersion.Original];
            this.BAR_DMINSTZ = obj["BAR_DMINSTZ", DataRowVersion.Original];
            this.BAR_SUPN = obj["BAR_SUPN", DataRowVersion.Original];
            this.BAR_GUID = obj["BAR_GUID", DataRowVersion.Original];
            this.BAR_STAGE = obj["BAR_STAGE", DataRowVersion.Original];
            this.BAR_FRONT_WASTE = obj["BAR_FRONT_WASTE", DataRowVersion.Original];
            this.BAR_TOTAL_WASTE = obj["BAR_TOTAL_WASTE", DataRowVersion.Original];
            this.BAR_LENGTH_USED = obj["BAR_LENGTH_USED", DataRowVersion.Original];
        }

        #region Cam3D

        /// <summary>
        /// Every bar row reports itself to Cam3D as a cutting bar.
        /// </summary>
        public Cam3DItemType Type => Cam3DItemType.CuttingBar;

        public Row Row => this;

        /// <summary>
        /// The as cast gives null when the owning table does not implement SOLVEVAN_Cam3DTableItem,
        /// so callers must handle a null item table.
        /// </summary>
        public SOLVEVAN_Cam3DTableItem ItemTable => this.Table as SOLVEVAN_Cam3DTableItem;

        /// <summary>
        /// Returns no manager at this level; subclasses that have one override this.
        /// </summary>
        public virtual SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
        {
            return null;
        }

        /// <summary>
        /// Raises a property change named "Cam3D", so listeners watching that name can react to a
        /// Cam3D change of this row.
        /// </summary>
        public void NotifyCam3DPropertyChanged()
        {
            NotifyPropertyChanged("Cam3D");
        }

        /// <summary>
        /// Does nothing here, so a manager update raises no notification from the base row.
        /// </summary>
        public void NotifyCam3DManagerUpdated()
        {
        }

        #endregion

        /// <summary>
        /// Explicit interface form so SOLVEVAN_Cam3DRowItem sees the table typed as SOLVEVAN_Table.
        /// </summary>
        SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table => this.Table;
    }
}

namespace NormeLin.Plm.NestBar_Pb_Grugeage
{
    /// <summary>
    /// Describes the NESTBAR_PB_GRUGEAGE table for the Table base class. Constants hold its name,
    /// column names and foreign key, so other code can refer to them without literal strings.
    /// </summary>
    public class NestBar_Pb_Grugeage_Table : Table<NestBar_Pb_Grugeage_Row>
    {
        public const string Name = "NESTBAR_PB_GRUGEAGE";

        #region Columns

        public const string BPG_ORD = "BPG_ORD";
        public const string BAR_ID = "BAR_ID";
        public const string PCE_ID = "PCE_ID";
        public const string BPG_TYP = "BPG_TYP";
        public const string BPG_MESS = "BPG_MESS";
        public const string BPG_DAT = "BPG_DAT";
        public const string USR_ID = "USR_ID";

        #endregion Columns

        #region ForeignKeyConstraint

        public const string FK_NESTBAR_PB_GRUGEAGE_IT_NESTBAR = "FK_NESTBAR_PB_GRUGEAGE_IT_NESTBAR";

        #endregion ForeignKeyConstraint

        public NestBar_Pb_Grugeage_Table(SP_DataTable dt) : base(dt)
        {
        }

        public NestBar_Pb_Grugeage_Table()
        {
        }

        /// <summary>
        /// Fills in the table description: the name, the standard columns, an empty sChampId, the
        /// four columns passed to CreateColumn, and a key made of BPG_ORD and BAR_ID, so one bar
        /// can hold several entries told apart by BPG_ORD.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Name;
            CreateStandardColumn();
            sChampId = string.Empty;
            CreateColumn(BPG_ORD, PCE_ID, BAR_ID, BPG_TYP);
            CreateKey(BPG_ORD, BAR_ID);
        }

        /// <summary>
        /// Saving is handed to NestBar_Pb_Grugeage_Factory, which receives this whole table.
        /// </summary>
        protected override void GoFactorySave()
        {
            NestBar_Pb_Grugeage_Factory.Save(this);
        }
    }
}
