/*
 * Holds the behaviour of a nesting detail row that wraps a DataRow: constructors, default values
 * on insert, and column-backed properties that cope with tables lacking a column by returning null
 * or DBNull and dropping writes. Several checks defer to the owning Nestdet_Table when the row
 * belongs to one (IsRat, ToBeRemoved, read-only and deletion rules) and fall back to fixed answers
 * when it does not. UpdateByPart copies fresh part data and invalidates the row's caches by
 * setting breakStale and emptying diameterManagersByWs, while DisableBreakCalc clears that stale
 * flag. The auto-marking stat and the milling nesting info are computed on first use and kept in
 * fields.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;

using NormeLin.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Newtonsoft.Json;
using Jalvavel.Fnc;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Enums;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WorkshopDisplay;
using NormeLin.Plm.PartView;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Windows.Forms;
using ValvoNia.Cad;
using System.Drawing.Printing;

namespace NormeLin.Plm.Nestdet
{
    public partial class Nestdet_Row : Nestdet_Base_Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDataErrorInfo, SOLVEVAN_Cam3DItem, IRatInfoInput, IHoleToolParam, SOLVEVAN_LateLoading
    {
        public Nestdet_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public Nestdet_Row(DataTable dt) : base(dt)
        {
        }

        public AutoMarkPartStat GetAutoMarkPartStat()
        {
            // The stat is looked up once and cached in autoMarkPartStat. If the lookup returns no list, the
            // next call tries again. A null or unconvertible PCE_ID is looked up as 0.
            if (autoMarkPartStat == null)
            {
                AutoMarkPartStatList list = Part_Factory.GetPartStatForAutoMarking(Level.PCE_LIST, this.PCE_ID.ToInt32(0), false);

                if (list != null)
                {
                    autoMarkPartStat = list[this.PCE_ID.ToInt32(0)];
                }
            }

            return autoMarkPartStat;
        }
        public bool IsRat()
        {
            // The cast only happens after the type test, so a row that is detached or held by
            // another kind of table reports false instead of throwing.
            return this.Table is Nestdet_Table && ((Nestdet_Table)Table).IsRat(this);
        }

        public Nestdet_Row[] ToBeRemoved(out HashSet<int> notInTable, Action<int> restoreNestdet)
        {
            // Outside a Nestdet_Table there is nothing to compute, so the caller gets a null array
            // and a null notInTable set and must check for both.
            if (this.Table is Nestdet_Table)
            {
                return ((Nestdet_Table)Table).ToBeRemoved(this, out notInTable, restoreNestdet);
            }

            notInTable = null;
            return null;
        }
        

        /// <summary>
        /// A l'insertion d'un NESTDET on initialise les valeurs par défaut
        /// </summary>
        public override void SetDefaultValue()
        {
            this.NED_AUTO = 0;
            // Each insertion draws a new GUID, so a row added by copying another still gets its
            // own identifier.
            this.NED_GUID = Guid.NewGuid();
            this.NED_CTL_DISABLE = 0;
            this.NED_STA = 0;
            this.NED_REV = 0;
            this.NED_LOCK = 0;
        }

        /// <summary>
        /// Retourne le niveau de regroupement des pieces 
        /// </summary>
        public int NiveauRegroupementActuel(bool bPart)
        {
            //Par défaut pas de niveau 
            int niveau = 0;
            // For parts the level depends only on which of DWG_ID and ASS_ID are set: neither
            // gives 0, only DWG_ID gives 1, only ASS_ID gives 2, both give 3.
            if (bPart)
            {
                if (this.DWG_ID == DBNull.Value && this.ASS_ID == DBNull.Value)
                    niveau = 0;
                else if (this.DWG_ID != DBNull.Value && this.ASS_ID != DBNull.Value)
                    niveau = 3;
                else if (this.DWG_ID != DBNull.Value)
                    niveau = 1;
                else
                    niveau = 2;
                return niveau;
            }

            // The branch is entered when either id converts to a value other than -1. Inside it, a
            // positive FAS_ID with a positive JOB_ID gives 3, a positive FAS_ID alone gives 1, and
            // anything else gives 2. For example FAS_ID 0 with JOB_ID null enters the branch
            // because 0 differs from -1 and yields 2, while both null stays at 0.
            if (ObjectExtensions.ToInt32(this.FAS_ID, -1) != -1 || ObjectExtensions.ToInt32(this.JOB_ID, -1) != -1)
            {
                if (ObjectExtensions.ToInt32(this.FAS_ID, 0) > 0 && ObjectExtensions.ToInt32(this.JOB_ID, 0) > 0)
                    niveau = 3;
                else if (ObjectExtensions.ToInt32(this.FAS_ID, 0) > 0)
                    niveau = 1;
                else
                    niveau = 2;
            }
            return niveau;
        }


        public bool HaunchBreakOK()
        {
            bool retBool = true;
            // With no partMacro loaded the break cannot be judged, so it reports not OK rather than OK.
            if (this.partMacro == null)
                return false;
            // Tracing the cases: equal breaks are OK; when they differ, a back break with zero web
            // and flange angles is OK; otherwise the result is false only if the front break also
            // has a non-zero angle. So differing breaks fail only when both carry an angle.
            if (this.BackBreak != this.FrontBreak)
            {
                var break1 = BackBreak;
                if (break1.WebAngle == 0 && break1.FlangeAngle == 0)
                {
                    return retBool;
                }

                break1 = FrontBreak;
                if (break1.WebAngle != 0 || break1.FlangeAngle != 0)
                {
                    return false;
                }
            }
            return retBool;
        }

        /// <summary>
        ///  Indique selon le nom de la propriété si sa valeur peut être modifiée.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // Without an owning Nestdet_Table the workshop is treated as writable and quantity
            // edition as not allowed.
            bool readOnlyWS = false;
            Nestdet_Table nestdetTable = this.Table as Nestdet_Table;

            if (nestdetTable != null)
            {
                readOnlyWS = nestdetTable.ReadOnlyWs;
            }

            // The note code stays editable only while the workshop is writable and the row could
            // still be deleted, so it follows the same rules as CanDeleteObject.
            if (PropertyName == "FIL_NOT_COD")
            {
                return (readOnlyWS || !this.CanDeleteObject());
            }

            else if (PropertyName == "FIL_GUID")
            {
                return false;
            }

            else if (PropertyName == "NED_QTY")
            {
                // NED_QTY is editable only when the table allows quantity edition. It and every
                // other name not matched above fall through to read-only.
                if (nestdetTable != null && nestdetTable.QtyEditionAllowed) { return false; }
            }
            return true;
        }

        /// <summary>
        ///  Indique selon l'état du NESTDET si la ligne peut être supprimée.
        /// </summary>
        public bool CanDeleteObject()
        {
            Nestdet_Table nestdetTable;

            bool retBool = true;
            if (this.ContainProperty("QTY_USE"))
            {
                // A row whose quantity is already used (QTY_USE non-zero) cannot be deleted. A
                // null or unconvertible value counts as 0, so the row stays deletable.
                retBool = this.QTY_USE.ToInt32(0) == 0;
            }

            // When NED_CTL_IGNORE holds a value it replaces the QTY_USE verdict outright, so an
            // ignore flag of true makes a used row deletable again and false blocks an unused one.
            if (this.ContainProperty("NED_CTL_IGNORE") && !this["NED_CTL_IGNORE"].IsNullOrDbNull())
            {
                retBool = this["NED_CTL_IGNORE"].ToBoolean(false);
            }

            // A row that points to another detail through RAT_NED_ID is locked when the table
            // forbids deleting cut parts.
            if (retBool && this.RAT_NED_ID.ToInt32(0) > 0)
            {
                nestdetTable = this.Table as Nestdet_Table;
                if (nestdetTable != null && !nestdetTable.CanDeleteCutParts)
                    retBool = false;
            }

            if (retBool)
            {
                // Sinon on regarda si la ligne peut être enlevée de TE_NESTDET
                nestdetTable = this.Table as Nestdet_Table;
                if (nestdetTable != null && !nestdetTable.CanDeleteCutParts)
                {
                    // The reverse case: when the table carries TE_ID and this row has a saved
                    // NED_ID, any row whose RAT_NED_ID points back at it blocks deletion. For
                    // example NED_ID 42 is refused if some row has RAT_NED_ID = 42.
                    if (this.ContainProperty("TE_ID") && this.NED_ID.ToInt32(0) > 0)
                    {
                        DataRow[] dr = nestdetTable.SelectDataRows($"RAT_NED_ID = {this.NED_ID}");
                        if (dr != null && dr.Length > 0)
                            retBool = false;
                    }
                }

            }
            return retBool;
        }

        /// <summary>
        /// Met à jour un NESTDET en fonction du PART
        /// </summary>
        /// <param name="partViewRow"></param>
        public void UpdateByPart(PartView_Row partViewRow, DataTable dtGrpWsWayCut)
        {
            // A null partViewRow leaves the row untouched, caches included.
            if (partViewRow != null)
            {
                this.PCE_NAM = partViewRow.PCE_NAM;
                this.PNT_NOM = partViewRow.PNT_NOM;
                this.PRF_NAM = partViewRow.PRF_NAM;
                this.PCE_UNI = partViewRow.PCE_UNI;
                this.PNT_ID = partViewRow.PNT_ID;
                this.MAT_NAM = partViewRow.MAT_NAM;
                this.PCE_WDT = partViewRow.PCE_WDT;
                this.PCE_CAM = partViewRow.PCE_CAM;
                this.TRT_NOM = partViewRow.TRT_NOM;
                this.MAT_ID = partViewRow.MAT_ID;
                this.PRF_ID = partViewRow.PRF_ID;
                this.TRT_ID = partViewRow.TRT_ID;
                this.PCE_LEN = partViewRow.PCE_LEN;
                // Rows.Find needs dtGrpWsWayCut to have a primary key of two columns, group then
                // workshop. If the current (GRP_ID, WS_ID) pair is listed, the workshop is kept as
                // is.
                if (dtGrpWsWayCut.Rows.Find(new object[] { partViewRow.GRP_ID, this.WS_ID }) != null)
                {
                    //do nothing
                }
                else if (this.WS_ID != DBNull.Value)
                {
                    // Otherwise a row that already has a workshop is moved to the first workshop
                    // listed for the part's group, or cleared to DBNull if the group has none. A
                    // row without a workshop is left without one.
                    var rows = dtGrpWsWayCut.Select($" GRP_ID= {partViewRow.GRP_ID}");
                    if (rows != null && rows.Length > 0)
                    {
                        this.WS_ID = rows[0]["WS_ID"];
                    }
                    else
                        this.WS_ID = DBNull.Value;
                }
                // The part data has just changed, so the break flag is set again and the
                // per-workshop diameter managers are dropped to be rebuilt for the new part. The
                // row's manager is then linked to the part's manager.
                this.breakStale = true;
                this.diameterManagersByWs.Clear();
                this.GetManager().PartManager = partViewRow.GetPartRow().GetManager(false);
            }
        }

        public int NedIdProvisoire
        {
            get { return nedIdProvisoire; }
            set { nedIdProvisoire = value; }
        }
        private bool breakStale = true;
        /// <summary>
        /// Keyed by an int per workshop, judging by the name. The only reset shown is the Clear in
        /// UpdateByPart.
        /// </summary>
        private Dictionary<int, TrusquinsDiameterManager> diameterManagersByWs = new Dictionary<int, TrusquinsDiameterManager>();
        private int nbMacroOxycoupage = -1;
        private int nbMacroPlasma = -1;
        private int nbMacroIndetermine = -1;
        private int nbMacroMill = -1;
        private bool isValid = true;
        private int standardFlatProfileId = -1;
        private Dictionary<ItemAutorisatioArgs, ItemAutorisation> itemAutorisations = new Dictionary<ItemAutorisatioArgs, ItemAutorisation>();
        private int nedIdProvisoire = -1;
        private string masterOrFinished = "";

        public MillingMacroNestingInfo MillingMacroNestingInfo
        {
            get
            {
                // Built lazily on first access by FillNestingInfo, which is expected to set millingMacroNestingInfo.
                if (millingMacroNestingInfo == null)
                    FillNestingInfo();
                return millingMacroNestingInfo;
            }
        }

        public string InternalProjectEntityId
        {
            get { return cachedText; }
            set { cachedText = value; }
        }

        public object FIL_STA
        {
            get
            {
                if (ContainProperty("FIL_STA"))
                    return this["FIL_STA"];
                return DBNull.Value;
            }
            set 
            { 
                if(ContainProperty("FIL_STA"))
                    this["FIL_STA"] = value;
            }
        }

        /// <summary>
        /// Clears breakStale, the same flag UpdateByPart sets back to true on each part update.
        /// </summary>
        public void DisableBreakCalc() 
        {
            breakStale = false;
        }
        public object PRF_NAM_ORI
        {
            get
            {
                if (ContainProperty("PRF_NAM_ORI"))
                {
                    // Three distinct results: null when the table lacks the column, DBNull when
                    // the value is empty or equals the project default profile name in
                    // PRJ_DFT_PRF_NAM, and the stored name only when it really differs from that
                    // default.
                    if (!(this["PRF_NAM_ORI"].IsNullOrDbNull() || this["PRF_NAM_ORI"].Equals(this["PRJ_DFT_PRF_NAM"])))
                    {
                        return this["PRF_NAM_ORI"];
                    }

                    return DBNull.Value;
                }

                return null;
            }
            set
            {
                if (ContainProperty("PRF_NAM_ORI"))
                    this["PRF_NAM_ORI"] = value;
            }
        }

        public object MAT_NAM_ORI
        {
            get
            {
                if (ContainProperty("MAT_NAM_ORI"))
                {
                    // Same three-way rule as PRF_NAM_ORI, compared against the project default
                    // material name in PRJ_DFT_MAT_NAM.
                    if (!(this["MAT_NAM_ORI"].IsNullOrDbNull() || this["MAT_NAM_ORI"].Equals(this["PRJ_DFT_MAT_NAM"])))
                    {
                        return this["MAT_NAM_ORI"];
                    }

                    return DBNull.Value;
                }

                return null;
            }
            set
            {
                if (ContainProperty("MAT_NAM_ORI"))
                    this["MAT_NAM_ORI"] = value;
            }
        }

        public object PCE_3D_CUT
        {
            get
            {
                if (ContainProperty("PCE_3D_CUT"))
                {
                    return this["PCE_3D_CUT"];
                }

                return null;
            }
            set
            {
                // A null assignment is stored as 0, so the column never receives null through this
                // setter. Writes are dropped when the column is absent.
                if (ContainProperty("PCE_3D_CUT"))
                    this["PCE_3D_CUT"] = value ?? 0;
            }
        }
        

        public object PCE_3D_STATUS_EXPORT
        {
            get
            {
                if (ContainProperty("PCE_3D_STATUS_EXPORT"))
                {
                    return this["PCE_3D_STATUS_EXPORT"];
                }

                return null;
            }
            set
            {
                if (ContainProperty("PCE_3D_STATUS_EXPORT"))
                {
                    // Null is stored as 0, and unlike PCE_3D_CUT the change is announced through
                    // NotifyPropertyChanged so bound views refresh.
                    this["PCE_3D_STATUS_EXPORT"] = value ?? 0;
                    this.NotifyPropertyChanged("PCE_3D_STATUS_EXPORT");
                }
            }
        }

        public bool IsAuthorized(PartRetState retState, bool r90, UManagement? uManagement=null)
        {
            switch(retState)
            {
                // The no-symmetry case is always checked against the model nesting type, whatever
                // nesting the caller is doing.
                case PartRetState.SymetrieNot:
                    return SymetrieNotForced(r90,NestingType.Model, uManagement);
                case PartRetState.SymetrieX:
                    // Only a value that converts to exactly 1 authorises the mirror. A null or
                    // unconvertible value becomes -1 and refuses it.
                    return GetSymX(r90, uManagement).ToInt32(-1) == 1;
                case PartRetState.SymetrieY:
                    return GetSymY(r90, uManagement).ToInt32(-1) == 1;
                case PartRetState.SymetrieXY:
                    return GetSymXY(r90, uManagement).ToInt32(-1) == 1;
            }

            // Any other retState, including rotation-only states, is allowed without a check.
            return true;
        }
    }
}
