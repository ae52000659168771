using System;
using System.Xml.Serialization;
using System.Data.Common;
using System.Data;

using NormeLin;
using NormeLin.Plm;
using Jalvavel.Solrozo.Base;
using NormeLin.Base;
using ValvoNia;
using ValvoNia.Services;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Fnc;

using NormeLin.Plm.Ws;

using Jalvavel.Processes;
using ValvoNia.Cn;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using NormeLin.Plm.Production;


namespace NormeLin.Plm.NestBar
{
    #region class Base

    /// <summary>
    /// Nest bars data
    /// </summary>
    public abstract partial class NestBar_Base_Row : Row, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region properties ------------------------
        #region Required properties

        /// <summary>
        /// Bar id
        /// </summary>
        public object BAR_ID
        {
            get { return this[Txt_BAR_ID]; }
            set { this[Txt_BAR_ID] = value; }
        }

        /// <summary>
        /// Nesting id
        /// </summary>
        public object NES_ID
        {
            get { return this[Txt_NES_ID]; }
            set { this[Txt_NES_ID] = value; }
        }
        /// <summary>
        /// Stock id
        /// </summary>
        public object NST_ID
        {
            get { return this[Txt_NST_ID]; }
            set { this[Txt_NST_ID] = value; }
        }
        /// <summary>
        /// Workshop ID
        /// </summary>
        public object WS_ID
        {
            get { return this[Txt_WS_ID]; }
            set { this[Txt_WS_ID] = value; }
        }
        /// <summary>
        /// Bar remaining quantity
        /// </summary>
        public object BAR_RMQ
        {
            get { return this[Txt_BAR_RMQ]; }
            set { this[Txt_BAR_RMQ] = value; }
        }
        /// <summary>
        /// Bar thickness (in mm)
        /// </summary>
        public object BAR_THK
        {
            get { return this[Txt_BAR_THK]; }
            set { this[Txt_BAR_THK] = value; }
        }
        /// <summary>
        /// Bar chute
        /// </summary>
        public object BAR_CHU
        {
            get { return this[Txt_BAR_CHU]; }
            set { this[Txt_BAR_CHU] = value; }
        }
        /// <summary>
        /// Maximum rib deepness (in mm)
        /// </summary>
        public object BAR_RIB_MAX
        {
            get { return this[Txt_BAR_RIB_MAX]; }
            set { this[Txt_BAR_RIB_MAX] = value; }
        }
        /// <summary>
        /// Bar cutting argument
        /// </summary>
        public object BAR_SC
        {
            get { return this[Txt_BAR_SC]; }
            set { this[Txt_BAR_SC] = value; }
        }
        /// <summary>
        /// Cutting line length (in m)
        /// </summary>
        public object BAR_SL
        {
            get { return this[Txt_BAR_SL]; }
            set { this[Txt_BAR_SL] = value; }
        }
        /// <summary>
        /// Bar saw rest argument
        /// </summary>
        public object BAR_SRS
        {
            get { return this[Txt_BAR_SRS]; }
            set { this[Txt_BAR_SRS] = value; }
        }
        /// <summary>
        /// Bar front saw cut part
        /// </summary>
        public object BAR_SP
        {
            get { return this[Txt_BAR_SP]; }
            set { this[Txt_BAR_SP] = value; }
        }
        /// <summary>
        /// admcut cutting length (in mm)
        /// </summary>
        public object BAR_ASL
        {
            get { return this[Txt_BAR_ASL]; }
            set { this[Txt_BAR_ASL] = value; }
        }
        /// <summary>
        /// TEC = rib technology left,     
        /// </summary>
        public object BAR_TEC
        {
            get { return this[Txt_BAR_TEC]; }
            set { this[Txt_BAR_TEC] = value; }
        }
        /// <summary>
        /// R90 = angle cutting right,     
        /// </summary>
        public object BAR_R90
        {
            get { return this[Txt_BAR_R90]; }
            set { this[Txt_BAR_R90] = value; }
        }

        /// <summary>
        /// Bar complete quantity
        /// </summary>
        public object BAR_QTY
        {
            get { return this[Txt_BAR_QTY]; }
            set { this[Txt_BAR_QTY] = value; }
        }
        /// <summary>
        /// Bundle id
        /// </summary>
        public object BDL_ID
        {
            get { return this[Txt_BDL_ID]; }
            set { this[Txt_BDL_ID] = value; }
        }

        /// <summary>
        /// LOT order
        /// </summary>
        public object LOT_ORD
        {
            get { return this[Txt_LOT_ORD]; }
            set { this[Txt_LOT_ORD] = value; }
        }

        /// <summary>
        /// Bar check angle = bar index  on get, punch and angle check left, right or both (+CHK_ANG) 
        /// </summary>
        public object BAR_CHK_ANG
        {
            get { return this[Txt_BAR_CHK_ANG]; }
            set { this[Txt_BAR_CHK_ANG] = value; }
        }
        /// <summary>
        /// Bar angle minimum 
        /// </summary>
        public object BAR_ANG_MIN
        {
            get { return this[Txt_BAR_ANG_MIN]; }
            set { this[Txt_BAR_ANG_MIN] = value; }
        }
        /// <summary>
        /// Bar angle maximum 
        /// </summary>
        public object BAR_ANG_MAX
        {
            get { return this[Txt_BAR_ANG_MAX]; }
            set { this[Txt_BAR_ANG_MAX] = value; }
        }
        /// <summary>
        /// Bar notch. One of 0, 1, 2, 3
        /// </summary>
        public object BAR_NOTCH
        {
            // Reads the column named by Txt_BAR_SAWING_MACRO and keeps only its last digit. The
            // codes 0-3, 10-13 and 20-23 map to 0-3, so 12 gives 2 and 23 gives 3. Null, DBNull
            // and any other number give 0.
            get
            {
                if (!this[Txt_BAR_SAWING_MACRO].IsNullOrDbNull())
                {
                    int smv = this[Txt_BAR_SAWING_MACRO].ToInt32();
                    if ((((smv == 0) || (smv == 10) || (smv == 20)))) return 0;
                    else if ((((smv == 1) || (smv == 11)) || (smv == 21))) return 1;
                    else if ((((smv == 2) || (smv == 12)) || (smv == 22))) return 2;
                    else if ((((smv == 3) || (smv == 13)) || (smv == 23))) return 3;
                    else return 0;

                }
                return 0;
            }
            set
            {
                // Builds a two-digit code with the digits written side by side rather than added:
                // the current BAR_SAWING_MACRO value is the tens digit and the new notch is the
                // units digit. For example, macro 2 and notch 1 give "21", which is stored as 21.
                // A notch of 10 or more gives a longer number, so macro 2 and notch 12 give 212.
                // The result is written to the Txt_BAR_SAWING_MACRO column.
                this[Txt_BAR_SAWING_MACRO] = (BAR_SAWING_MACRO.ToString() + value.ToInt32().ToString()).ToInt32();
            }

        }
        /// <summary>
        /// Bar scie et max 
        /// </summary>
        public object BAR_SAWING_MACRO
        {
            // Reads the column named by Txt_BAR_NOTCH and keeps only its tens digit. The codes 0-3
            // give 0, 10-13 give 1 and 20-23 give 2. Null, DBNull and any other number give 0, so
            // this getter never returns 3 or more.
            get
            {
                if (!this[Txt_BAR_NOTCH].IsNullOrDbNull())
                {
                    // A value that cannot be converted falls back to 0, which then maps to 0.
                    var n = this[Txt_BAR_NOTCH].ToInt32(0);
                    if (n == 0 || n == 1 || n == 2 || n == 3)
                    {
                        return 0;
                    }
                    else if ((n == 10) || (n == 11) || (n == 12) || (n == 13))
                    {
                        return 1;
                    }
                    else if ((n == 20) || (n == 21) || (n == 22) || (n == 23) )
                    {
                        return 2;
                    }
                    else
                        return 0;
                }
                return 0;
           }
            set
            {
                // Writes the combined code to the Txt_BAR_NOTCH column, with the new value as the
                // leading digits and the current BAR_NOTCH as the units digit. For example, value
                // 1 and notch 3 give "13", which is stored as 13. The BAR_NOTCH getter reads the
                // other column, so each setter's result depends on what the other column holds
                // when it runs.
                this[Txt_BAR_NOTCH] = ((value.ToInt32().ToString() + BAR_NOTCH.ToString()).ToInt32());
            }
        }
        
        
        /// <summary>
        /// Bar line number
        /// </summary>
        public object BAR_SLN
        {
            get { return this[Txt_BAR_SLN]; }
            set { this[Txt_BAR_SLN] = value; }
        }

        /// <summary>
        /// Bar line number
        /// </summary>
        public object BAR_SLN_AUTO
        {
            get { return this[Txt_BAR_SLN_AUTO]; }
            set { this[Txt_BAR_SLN_AUTO] = value; }
        }


        /// <summary>
        /// Bar CAM string for generation
        /// </summary>
        public object BAR_CAM
        {
            get { return this[Txt_BAR_CAM]; }
            set { this[Txt_BAR_CAM] = value; }
        }

        /// <summary>
        /// Bar ISO string for generation
        /// </summary>
        public object BAR_ISO
        {
            get { return this[Txt_BAR_ISO]; }
            set { this[Txt_BAR_ISO] = value; }
        }

        /// <summary>
        /// Bar Image for generation
        /// </summary>
        public object BAR_IMA
        {
            get { return this[Txt_BAR_IMA]; }
            set { this[Txt_BAR_IMA] = value; }
        }

        /// <summary>
        /// Bar Image file format for generation
        /// </summary>
        public object BAR_IMA_FMT
        {
            get { return this[Txt_BAR_IMA_FMT]; }
            set { this[Txt_BAR_IMA_FMT] = value; }
        }
        /// <summary>
        /// Bar no valid
        /// </summary>
        public object BAR_NO_VALID
        {
            get { return this[Txt_BAR_NO_VALID]; }
            set { this[Txt_BAR_NO_VALID] = value; }
        }
        /// <summary>
        /// Bar allow both cut
        /// </summary>
        public object BAR_ALLOW_BOTH_CUT
        {
            get { return this[Txt_BAR_ALLOW_BOTH_CUT]; }
            set { this[Txt_BAR_ALLOW_BOTH_CUT] = value; }
        }

        #endregion
        #region Automatic managed properties

        /// <summary>
        /// State
        /// </summary>
        public object BAR_STATE
        {
            get { return this[Txt_BAR_STATE]; }
            set { this[Txt_BAR_STATE] = value; }
        }
        
        /// <summary>
        /// Bar created
        /// </summary>
        public object BAR_PRC
        {
            get { return this[Txt_BAR_PRC]; }
            set { this[Txt_BAR_PRC] = value; }
        }

        /// <summary>
        /// Bar table rubber 
        /// </summary>
        public object BAR_RUB
        {
            get { return this[Txt_BAR_RUB]; }
            set { this[Txt_BAR_RUB] = value; }
        }
        /// <summary>
        /// Bar saw number
        /// </summary>
        public object BAR_SBUT
        {
            get { return this[Txt_BAR_SBUT]; }
            set { this[Txt_BAR_SBUT] = value; }
        }
        /// <summary>
        /// ?? LeftUnNotched Remaining
        /// </summary>
        public object BAR_LUR
        {
            get { return this[Txt_BAR_LUR]; }
            set { this[Txt_BAR_LUR] = value; }
        }
        /// <summary>
        /// Done machined stroke length
        /// </summary>
        public object BAR_DMINSTZ
        {
            get { return this[Txt_BAR_DMINSTZ]; }
            set { this[Txt_BAR_DMINSTZ] = value; }
        }

        /// <summary>
        /// M piece speeds
        /// </summary>
        public object BAR_SUPN
        {
            get { return this[Txt_BAR_SUPN]; }
            set { this[Txt_BAR_SUPN] = value; }
        }
        /// <summary>
        /// NestBar Guid
        /// </summary>
        public object BAR_GUID
        {
            get { return this[Txt_BAR_GUID]; }
            set { this[Txt_BAR_GUID] = value; }
        }

        /// <summary>
        /// NestBar processing stage. Use It to have log of process through shop
        /// </summary>
        public object BAR_STAGE
        {
            get { return this[Txt_BAR_STAGE]; }
            set { this[Txt_BAR_STAGE] = value; }
        }

        /// <summary>
        /// NestBar ident localisation on itinerary (last localisation where bar was)
        /// </summary>
        public object BAR_LOC
        {
            get { return this[Txt_BAR_LOC]; }
            set { this[Txt_BAR_LOC] = value; }
        }

        /// <summary>
        /// NestBar front waste 
        /// </summary>
        public object BAR_FRONT_WASTE
        {
            get { return this[Txt_BAR_FRONT_WASTE]; }
            set { this[Txt_BAR_FRONT_WASTE] = value; }
        }
        /// <summary>
        /// NestBAr Total waste
        /// </summary>
        public object BAR_TOTAL_WASTE
        {
            get { return this[Txt_BAR_TOTAL_WASTE]; }
            set { this[Txt_BAR_TOTAL_WASTE] = value; }
        }

        /// <summary>
        /// NestBar total length of parts
        /// </summary>
        public object BAR_LENGTH_USED
        {
            get { return this[Txt_BAR_LENGTH_USED]; }
            set { this[Txt_BAR_LENGTH_USED] = value; }
        }

        /// <summary>
        /// NestBar state flags
        /// </summary>
        public object BAR_CTL
        {
            get { return this[Txt_BAR_CTL]; }
            set { this[Txt_BAR_CTL] = value; }
        }

        /// <summary>
        /// NestBar Guid that contain infos about it's origin ( in witch db it's created )
        /// </summary>
        public object BAR_XID
        {
            // The column may be absent from the table. In that case the getter returns null.
            get
            {
                if (ContainProperty(Txt_BAR_XID))
                    return this[Txt_BAR_XID];
                else
                    return null;
            }
            // When the column is absent, the assignment is dropped without error.
            set
            {
                if (ContainProperty(Txt_BAR_XID))
                    this[Txt_BAR_XID] = value;
            }
        }

        /// <summary>
        /// Bar U Managed
        /// </summary>
        public object BAR_U_MGT
        {
            get { return this[Txt_BAR_U_MGT]; }
            set { this[Txt_BAR_U_MGT] = value; }
        }
        #endregion                        
        #region Computed properties
        /// <summary>
        /// Bar export status
        /// </summary>
        public object BAR_EXPORT
        {
            // Goes through GetPropertyValue/SetPropertyValue rather than the row indexer, unlike
            // the stored columns above.
            get { return GetPropertyValue(Txt_BAR_EXPORT); }
            set { SetPropertyValue(value, Txt_BAR_EXPORT); }
        }
        #endregion
        #region Optimized properties
        /// <summary>
        /// Nesting bond number (bar 1 - 9) used in auto nesting state
        /// </summary>
        public object NES_BON
        {
            // When the column is absent, this returns DBNull.Value, unlike BAR_XID, which returns
            // null. Callers must test for DBNull here.
            get {
                if (ContainProperty(Txt_NES_BON))
                    return this[Txt_NES_BON];
                else
                    return DBNull.Value;
            }
            // When the column is absent, the assignment is dropped without error.
            set
            {
                if (ContainProperty(Txt_NES_BON))
                    this[Txt_NES_BON] = value;
            }
        }
        
        /// <summary>
        /// Barre tête plume
        /// </summary>
        public object BAR_LEAD_NB
        {
            get { return this[Txt_BAR_LEAD_NB]; }
            set { this[Txt_BAR_LEAD_NB] = value; }
        }
        #endregion
        #endregion
        #region Constructor
        public NestBar_Base_Row(DataRow dtRow)
            : base(dtRow)
        { 
        }

        public NestBar_Base_Row(DataTable dt)
            : base(dt)
        { 
        }

        /// <summary>
        /// Copies each listed column's Original version from obj into a new row of dt. DataRow
        /// throws VersionNotFoundException for a row that has no Original version, such as one that
        /// was only Added. BAR_LOC, BAR_CTL, BAR_U_MGT, BAR_XID, NES_BON and BAR_EXPORT are not
        /// copied, so they keep the new row's defaults.
        /// </summary>
        public NestBar_Base_Row(DataTable dt, DataRow obj) : base(dt)
        {
            BAR_ID = obj[Txt_BAR_ID, DataRowVersion.Original];
            NES_ID = obj[Txt_NES_ID, DataRowVersion.Original];
            NST_ID = obj[Txt_NST_ID, DataRowVersion.Original];
            WS_ID = obj[Txt_WS_ID, DataRowVersion.Original];
            BAR_RMQ = obj[Txt_BAR_RMQ, DataRowVersion.Original];
            BAR_THK = obj[Txt_BAR_THK, DataRowVersion.Original];
            BAR_CHU = obj[Txt_BAR_CHU, DataRowVersion.Original];
            BAR_RIB_MAX = obj[Txt_BAR_RIB_MAX, DataRowVersion.Original];
            BAR_SC = obj[Txt_BAR_SC, DataRowVersion.Original];
            BAR_SL = obj[Txt_BAR_SL, DataRowVersion.Original];
            BAR_SRS = obj[Txt_BAR_SRS, DataRowVersion.Original];
            BAR_SP = obj[Txt_BAR_SP, DataRowVersion.Original];
            BAR_ASL = obj[Txt_BAR_ASL, DataRowVersion.Original];
            BAR_TEC = obj[Txt_BAR_TEC, DataRowVersion.Original];
            BAR_R90 = obj[Txt_BAR_R90, DataRowVersion.Original];
            BAR_QTY = obj[Txt_BAR_QTY, DataRowVersion.Original];
            BDL_ID = obj[Txt_BDL_ID, DataRowVersion.Original];
            LOT_ORD = obj[Txt_LOT_ORD, DataRowVersion.Original];
            BAR_CHK_ANG = obj[Txt_BAR_CHK_ANG, DataRowVersion.Original];
            BAR_ANG_MIN = obj[Txt_BAR_ANG_MIN, DataRowVersion.Original];
            BAR_ANG_MAX = obj[Txt_BAR_ANG_MAX, DataRowVersion.Original];
            // These two columns are copied straight, not through the combining setters, so the
            // stored codes stay as they were.
            this[Txt_BAR_NOTCH] = obj[Txt_BAR_NOTCH, DataRowVersion.Original];
            this[Txt_BAR_SAWING_MACRO] = obj[Txt_BAR_SAWING_MACRO, DataRowVersion.Original];
            BAR_SLN = obj[Txt_BAR_SLN, DataRowVersion.Original];
            BAR_SLN_AUTO = obj[Txt_BAR_SLN_AUTO, DataRowVersion.Original];
            BAR_CAM = obj[Txt_BAR_CAM, DataRowVersion.Original];
            BAR_ISO = obj[Txt_BAR_ISO, DataRowVersion.Original];
            BAR_IMA = obj[Txt_BAR_IMA, DataRowVersion.Original];
            BAR_IMA_FMT = obj[Txt_BAR_IMA_FMT, DataRowVersion.Original];
            BAR_NO_VALID = obj[Txt_BAR_NO_VALID, DataRowVersion.Original];
            BAR_ALLOW_BOTH_CUT = obj[Txt_BAR_ALLOW_BOTH_CUT, DataRowVersion.Original];

            BAR_STATE = obj[Txt_BAR_STATE, DataRowVersion.Original];
            BAR_PRC = obj[Txt_BAR_PRC, DataRowVersion.Original];
            BAR_RUB = obj[Txt_BAR_RUB, DataRowVersion.Original];
            BAR_SBUT = obj[Txt_BAR_SBUT, DataRowVersion.Original];
            BAR_LUR = obj[Txt_BAR_LUR, DataRowVersion.Original];
            BAR_DMINSTZ = obj[Txt_BAR_DMINSTZ, DataRowVersion.Original];
            BAR_SUPN = obj[Txt_BAR_SUPN, DataRowVersion.Original];
            BAR_GUID = obj[Txt_BAR_GUID, DataRowVersion.Original];
            BAR_STAGE = obj[Txt_BAR_STAGE, DataRowVersion.Original];
            BAR_FRONT_WASTE = obj[Txt_BAR_FRONT_WASTE, DataRowVersion.Original];
            BAR_TOTAL_WASTE = obj[Txt_BAR_TOTAL_WASTE, DataRowVersion.Original];
            BAR_LENGTH_USED = obj[Txt_BAR_LENGTH_USED, DataRowVersion.Original];
            BAR_LEAD_NB = obj[Txt_BAR_LEAD_NB, DataRowVersion.Original];
        }
        #endregion
        #region SOLVEVAN_Cam3DRowItem
        public Cam3DItemType Type { get { return Cam3DItemType.NestBar; } }

        public Row Row
        {
            get { return this; }
        }

        public SOLVEVAN_Cam3DTableItem ItemTable
        {
            // Returns null when the owning table does not implement SOLVEVAN_Cam3DTableItem.
            get { return Table is SOLVEVAN_Cam3DTableItem ? (SOLVEVAN_Cam3DTableItem)Table : null; }
        }
        /// <summary>
        /// Returns null here. Derived rows override this to supply a manager.
        /// </summary>
        public virtual SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
        {
            return null;
        }

        /// <summary>
        /// Raises a change notification for the name "Mat" only, whatever property actually
        /// changed.
        /// </summary>
        public void NotifyCam3DPropertyChanged()
        {
            NotifyPropertyChanged("Mat");
        }
        public void NotifyCam3DManagerUpdated()
        {

        }

        SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table { get { return Table; } }
        #endregion
    }

    #endregion


}
