/*
 * Wraps a nesting-item data row in typed properties and turns it into a Cam3D nesting item for the
 * optimizer. NestItem_Base_Row maps the shared columns through the row indexer and can fill a new
 * row from the original values of another row. NestItem_Row adds more columns, some of them read
 * only when the table has them, and stores ITM_ORD in its column as a negative number.
 * SetDefaultValue and UpdateRet set ITM_SUP and ITM_RET. ToCam3D later parses those two values
 * into flange and symmetry for bar nesting, takes the absolute order, and expands the quantity
 * into one guid entry per unit.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ZalneBex.Enums;
using ValvoNia.Cn;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Optimizing;

namespace NormeLin.Plm.NestItem
{
    /// <summary>
    /// The debugger shows the bar, order, nest, sub-bar and flange columns. The class becomes a
    /// Cam3D item through ToCam3D.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("BAR_ID={this.BAR_ID}, ITM_ORD={this.ITM_ORD}, NED_ID={this.NED_ID}, BAR_IDS={this.BAR_IDS}, ITM_SUP={this.ITM_SUP}")]
    public class NestItem_Row : NestItem_Base_Row, SOLVEVAN_Cam3DItem
    {
        // The column names ProductionEntityBarBundle (another version) reads nesting-item rows by.
        public const string BAR_ID_S = __Enum.BAR_ID;
        public const string BAR_IDS_S = __Enum.BAR_IDS;
        public const string NED_ID_S = __Enum.NED_ID;
        public const string ITM_QTY_S = __Enum.ITM_QTY;
        // The bar guid column name 053's send-to-production screen filters nest items by (chosen: NestBar's BAR_GUID).
        public const string BAR_GUID_NAME = "BAR_GUID";
        /// <summary>
        /// The order is always stored as a negative number. Setting 5 or -5 stores -5, and a value
        /// that converts to 0 throws ArgumentOutOfRangeException. The getter returns the stored
        /// negative value, and ToCam3D takes its absolute value to get the positive Order.
        /// </summary>
        public override object ITM_ORD
        {
            get { return this[__Enum.ITM_ORD]; }
            set
            {
                if (value.ToInt32(0) == 0) { throw new ArgumentOutOfRangeException(); }
                if (value.ToInt32(0) > 0) { this[__Enum.ITM_ORD] = value.ToInt32(0) * -1; }
                else this[__Enum.ITM_ORD] = value.ToInt32(0);
            }
        }

        public object ITM_REV
        {
            get { return this[__Enum.ITM_REV]; }
            set { this[__Enum.ITM_REV] = value; }
        }

        public object ITM_ID
        {
            get { return this[__Enum.ITM_ID]; }
            set { this[__Enum.ITM_ID] = value; }
        }

        public object PREASSI_ID
        {
            get { return this[__Enum.PREASSI_ID]; }
            set { this[__Enum.PREASSI_ID] = value; }
        }

        /// <summary>
        /// This property and the five after it check ContainProperty first. On a table without the
        /// column, a read returns DBNull.Value and a write is silently dropped, so callers cannot
        /// tell a missing column from a null value.
        /// </summary>
        public object NED_PRIORITY
        {
            get { return ContainProperty(__Enum.NED_PRIORITY) ? this[__Enum.NED_PRIORITY] : System.DBNull.Value; }
            set { if (ContainProperty(__Enum.NED_PRIORITY)) this[__Enum.NED_PRIORITY] = value; }
        }

        public object PCE_ID
        {
            get { return ContainProperty(__Enum.PCE_ID) ? this[__Enum.PCE_ID] : System.DBNull.Value; }
            set { if (ContainProperty(__Enum.PCE_ID)) this[__Enum.PCE_ID] = value; }
        }

        public object GUID_ASS
        {
            get { return ContainProperty(__Enum.GUID_ASS) ? this[__Enum.GUID_ASS] : System.DBNull.Value; }
            set { if (ContainProperty(__Enum.GUID_ASS)) this[__Enum.GUID_ASS] = value; }
        }

        /// <summary>
        /// ToCam3D reads this column. When the table lacks it, the getter returns DBNull, and every
        /// generated guid entry is left without an InternalGuid.
        /// </summary>
        public object GUID_PCE
        {
            get { return ContainProperty(__Enum.GUID_PCE) ? this[__Enum.GUID_PCE] : System.DBNull.Value; }
            set { if (ContainProperty(__Enum.GUID_PCE)) this[__Enum.GUID_PCE] = value; }
        }

        public object DWG_NAM
        {
            get { return ContainProperty(__Enum.DWG_NAM) ? this[__Enum.DWG_NAM] : System.DBNull.Value; }
            set { if (ContainProperty(__Enum.DWG_NAM)) this[__Enum.DWG_NAM] = value; }
        }

        public object ASS_NAM
        {
            get { return ContainProperty(__Enum.ASS_NAM) ? this[__Enum.ASS_NAM] : System.DBNull.Value; }
            set { if (ContainProperty(__Enum.ASS_NAM)) this[__Enum.ASS_NAM] = value; }
        }

        // Columns of another version that ProductionEntity_Part reads (the bar's status and workstation; chosen: named after themselves).
        public int STATUT => this["STATUT"].ToInt32(0);
        public object WS_ID => this["WS_ID"];

        public NestItem_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        public NestItem_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// Brings ITM_RET in line with the allowed symmetries. With symetrieNotForced false, an
        /// unset state takes the first allowed of SymetrieX, SymetrieY, Rotation (X and Y), and a set state steps down
        /// until it is allowed.
        /// </summary>
        public void UpdateRet(bool symetrieNotForced, bool symX, bool symY, bool symXY)
        {
            // ITM_RET is read as a PartRetState, with Normal as the fallback. The untouched copy
            // in rett is kept so the end of the method can tell whether anything changed.
            var rett = ITM_RET.ToEnumType<PartRetState>(PartRetState.Normal);
            var restate = rett;

            // When symmetry is forced, a Normal item takes the first allowed option in the order
            // X, Y, XY. For example, symX false and symY true gives SymetrieY.
            if (!symetrieNotForced)
            {
                if (rett == PartRetState.Normal)
                {
                    if (symX) { restate = PartRetState.SymetrieX; }
                    else if (symY) { restate = PartRetState.SymetrieY; }
                    else if (symXY) { restate = PartRetState.Rotation; }
                }
                else
                {
                    // These three checks run in this order on purpose, so one call can step down
                    // more than once, e.g. Rotation with nothing allowed goes to SymetrieY, then SymetrieX,
                    // then Normal.
                    if (restate == PartRetState.Rotation && !symXY) { restate = PartRetState.SymetrieY; }
                    // Because restate was just updated above, Rotation with only symX allowed goes
                    // to SymetrieY here, and then on to SymetrieX in the check that follows, where
                    // it stops.
                    if (restate == PartRetState.SymetrieY && !symY) { restate = PartRetState.SymetrieX; }
                    if (restate == PartRetState.SymetrieX && !symX) { restate = PartRetState.Normal; }
                }
            }
            else if (rett != PartRetState.Normal && !symX && !symY && !symXY) { restate = PartRetState.Normal; }
            // The column is written only when the state actually changed.
            if (restate != rett) { ITM_RET = (int)restate; }
        }

        /// <summary>
        /// ITM_ORD is not set here, because its setter rejects 0. ITM_SUP 1 and ITM_RET 0 give
        /// ToCam3D numeric strings that Enum.Parse can read for Flange and Symmetry.
        /// </summary>
        public override void SetDefaultValue()
        {
            ITM_SUP = 1;
            ITM_RET = 0;
            ITM_QTY = 1;
            ITM_REV = 0;
            ITM_NOTCH = 0;
            ITM_NOTCH_AUTO = 0;
            ITM_COMMON_CUT = 0;
        }

        /// <summary>
        /// Conversion en cam3D pour debit bar a bar
        /// passer en parmétre le type de la barre (plaque, profilé....) ainsi que si gere les macros
        /// </summary>
        /// <param name="args">type de la barre (plaque, profilé....) ainsi que si gere les macros</param>
        /// <returns>item 3d</returns>
        public ValvoNia.Cad.Cam3D.ICam3DItem ToCam3D(params object[] args)
        {
            // With no arguments, the conversion defaults to bar nesting without macros. Arguments
            // of the wrong type fail the casts below with InvalidCastException.
            var type = ValvoNia.Base.Enums.NestingType.Barre;
            var nestMacros = false;
            NestingItem nestItem = null;

            if (args != null)
            {
                if (args.Length > 0)
                {
                    type = (ValvoNia.Base.Enums.NestingType)args[0];
                    if (args.Length > 1)
                    {
                        nestMacros = (bool)args[1];
                    }
                }
            }

            switch (type)
            {
                case ValvoNia.Base.Enums.NestingType.Barre:
                    // Enum.Parse accepts the numeric text of ITM_SUP and ITM_RET, so a stored 1
                    // maps to the enum member whose value is 1. A DBNull column gives an empty
                    // string, which Enum.Parse rejects with ArgumentException.
                    nestItem = new ValvoNia.Cad.Cam3D.Optimizing.BarNestingItem();
                    ((ValvoNia.Cad.Cam3D.Optimizing.BarNestingItem)nestItem).Flange = (ValvoNia.Cad.Cam3D.NestingItemFlangePosition)Enum.Parse(typeof(ValvoNia.Cad.Cam3D.NestingItemFlangePosition), ITM_SUP.ToString());
                    ((ValvoNia.Cad.Cam3D.Optimizing.BarNestingItem)nestItem).Symmetry = (ValvoNia.Cad.Cam3D.SymmetryType)Enum.Parse(typeof(ValvoNia.Cad.Cam3D.SymmetryType), ITM_RET.ToString());
                    ((ValvoNia.Cad.Cam3D.Optimizing.BarNestingItem)nestItem).NestMacros = nestMacros;
                    break;
                // Plate items get only the order, quantity, ids and guids set below. Flange,
                // symmetry and macros are not applied to them.
                case ValvoNia.Base.Enums.NestingType.Plate:
                    nestItem = new ValvoNia.Cad.Cam3D.Optimizing.PlateNestingItem();
                    break;
                // Any other nesting type leaves nestItem null, so the method returns null.
                default: 
                    break;
            }

            if (nestItem != null)
            {
                // Math.Abs undoes the negative storage used by the ITM_ORD setter, so a stored -3
                // becomes Order 3.
                nestItem.Order = Math.Abs(ITM_ORD.ToInt32(0));
                // A quantity that cannot be read falls back to 1 here, not to 0.
                nestItem.Quantity = ITM_QTY.ToInt32(1);
                nestItem.NestingPartId = -1;
                nestItem.CuttingSubbarId = -1;
                // A zero or negative quantity adds no guid entries.
                if (nestItem.Quantity > 0)
                {
                    // One guid entry is added per unit of quantity, and each entry carries the
                    // same trimmed GUID_PCE. For example, a quantity of 3 with GUID_PCE " a1 "
                    // gives three entries with InternalGuid "a1".
                    for (int i = 0; i < nestItem.Quantity; i++)
                    {
                        var nestGuid = new ValvoNia.Cad.Cam3D.Optimizing.NestingItemGuid();
                        if (!CompareFunctions.NullOrDbNull(GUID_PCE))
                        {
                            nestGuid.InternalGuid = GUID_PCE.ToTrim();
                        }
                        nestItem.Guids.Add(nestGuid);
                    }
                }
            }
            return nestItem;
        }
    }

    public abstract class NestItem_Base_Row : NormeLin.Row
    {
        #region DataRow
        public object BAR_ID
        {
            get { return this[__Enum.BAR_ID]; }
            set { this[__Enum.BAR_ID] = value; }
        }

        /// <summary>
        /// In the base class, the order lives only in the private field _ITM_ORD and is never
        /// written to the row. NestItem_Row overrides this property so the order is stored in the
        /// ITM_ORD column.
        /// </summary>
        public virtual object ITM_ORD
        {
            get { return _ITM_ORD; }
            set { _ITM_ORD = value; }
        }

        public object ITM_SUP
        {
            get { return this[__Enum.ITM_SUP]; }
            set { this[__Enum.ITM_SUP] = value; }
        }

        public object NED_ID
        {
            get { return this[__Enum.NED_ID]; }
            set { this[__Enum.NED_ID] = value; }
        }

        public object PCE_REV
        {
            get { return this[__Enum.PCE_REV]; }
            set { this[__Enum.PCE_REV] = value; }
        }

        public object PRE_ID
        {
            get { return this[__Enum.PRE_ID]; }
            set { this[__Enum.PRE_ID] = value; }
        }

        public object BAR_IDS
        {
            get { return this[__Enum.BAR_IDS]; }
            set { this[__Enum.BAR_IDS] = value; }
        }

        public object ITM_RET
        {
            get { return this[__Enum.ITM_RET]; }
            set { this[__Enum.ITM_RET] = value; }
        }

        public object ITM_QTY
        {
            get { return this[__Enum.ITM_QTY]; }
            set { this[__Enum.ITM_QTY] = value; }
        }

        public object ITM_NOTCH
        {
            get { return this[__Enum.ITM_NOTCH]; }
            set { this[__Enum.ITM_NOTCH] = value; }
        }

        public object ITM_NOTCH_AUTO
        {
            get { return this[__Enum.ITM_NOTCH_AUTO]; }
            set { this[__Enum.ITM_NOTCH_AUTO] = value; }
        }

        //Valeurs possibles: 0 sans coupe commune, 1 coupe commune, 2 auto
        public object ITM_COMMON_CUT
        {
            get { return this[__Enum.ITM_COMMON_CUT]; }
            set { this[__Enum.ITM_COMMON_CUT] = value; }
        }

        /// <summary>
        /// Maps ITM_COMMON_CUT 0, 1 and 2 to No, Yes and Auto; any other stored value throws
        /// on read, and DBNull reads as None.
        /// </summary>
        public ValvoNia.Base.Enums.StateAuto CommonCut
        {
            get
            {
                // The value is converted three times, once per comparison. Any value other than 0,
                // 1 or 2 falls through to the InvalidOperationException.
                if (ITM_COMMON_CUT.ToInt32(0) == 0) { return ValvoNia.Base.Enums.StateAuto.No; }
                else if (ITM_COMMON_CUT.ToInt32(0) == 1) { return ValvoNia.Base.Enums.StateAuto.Yes; }
                else if (ITM_COMMON_CUT.ToInt32(0) == 2) { return ValvoNia.Base.Enums.StateAuto.Auto; }
                else throw new InvalidOperationException();
            }
            // A StateAuto value other than No, Yes or Auto writes nothing, and the column keeps
            // its previous value.
            set
            {
                if (value == ValvoNia.Base.Enums.StateAuto.No) { this[__Enum.ITM_COMMON_CUT] = 0; }
                else if (value == ValvoNia.Base.Enums.StateAuto.Yes) { this[__Enum.ITM_COMMON_CUT] = 1; }
                else if (value == ValvoNia.Base.Enums.StateAuto.Auto) { this[__Enum.ITM_COMMON_CUT] = 2; }
            }
        }

        public object KEYDI_ID
        {
            get { return this[__Enum.KEYDI_ID]; }
            set { this[__Enum.KEYDI_ID] = value; }
        }

        public object KEYRI_ID
        {
            get { return this[__Enum.KEYRI_ID]; }
            set { this[__Enum.KEYRI_ID] = value; }
        }

        public object ITM_ANGLE
        {
            get { return this[__Enum.ITM_ANGLE]; }
            set { this[__Enum.ITM_ANGLE] = value; }
        }

        /// <summary>
        /// This field is the backing store for the base ITM_ORD property only. Derived overrides do
        /// not read or write it.
        /// </summary>
        object _ITM_ORD;

        public NestItem_Base_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        public NestItem_Base_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// This constructor builds a new row in dt from the Original version of each column of obj,
        /// so edits made to obj since its last acceptance are not copied. A row that has no
        /// Original version, such as a newly added one, makes these reads throw
        /// VersionNotFoundException.
        /// </summary>
        public NestItem_Base_Row(System.Data.DataTable dt, System.Data.DataRow obj) : base(dt)
        {
            BAR_ID = obj[__Enum.BAR_ID, System.Data.DataRowVersion.Original];
            // This assignment goes through the virtual ITM_ORD property. In the base class it
            // lands in _ITM_ORD, and in an override it follows that override's rules, such as
            // rejecting 0.
            ITM_ORD = obj[__Enum.ITM_ORD, System.Data.DataRowVersion.Original];
            NED_ID = obj[__Enum.NED_ID, System.Data.DataRowVersion.Original];
            PCE_REV = obj[__Enum.PCE_REV, System.Data.DataRowVersion.Original];
            PRE_ID = obj[__Enum.PRE_ID, System.Data.DataRowVersion.Original];
            BAR_IDS = obj[__Enum.BAR_IDS, System.Data.DataRowVersion.Original];
            ITM_RET = obj[__Enum.ITM_RET, System.Data.DataRowVersion.Original];
            ITM_QTY = obj[__Enum.ITM_QTY, System.Data.DataRowVersion.Original];
            ITM_NOTCH = obj[__Enum.ITM_NOTCH, System.Data.DataRowVersion.Original];
            ITM_NOTCH_AUTO = obj[__Enum.ITM_NOTCH_AUTO, System.Data.DataRowVersion.Original];
            ITM_COMMON_CUT = obj[__Enum.ITM_COMMON_CUT, System.Data.DataRowVersion.Original];
            ITM_ANGLE = obj[__Enum.ITM_ANGLE, System.Data.DataRowVersion.Original];
        }
        #endregion
    }
}
