/*
 * Wraps one feedback record held in a Row, from either the raw or the consolidated source, and
 * exposes its columns as object-typed properties that all read through the string indexer, so a
 * missing column, a failed lookup or a disposed wrapper reads as DBNull instead of throwing.
 * Derived properties such as State, NestSource and the *_DIS display values combine several
 * columns. State decodes the quarantine flags, which the code keeps as a negated QuarantineError
 * mask in the process counter. The correcting operations (bar assignment, profile, material and
 * treatment, end date, ignore, added parts) act only when the row is a FeedbackFbkRaw_Row; they
 * write its FFR columns directly and then raise PropertyChanged for the affected names.
 * ChangeSourceRow swaps the underlying row after checking its type against Source, and Dispose
 * releases it for good.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Production;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Feedback
{
    public abstract partial class FeedbackHBaseRow : IDisposable, IDataErrorInfo, INotifyPropertyChanged,
        IMandatoryPropertyObject, IReadOnlyPropertyObject, IExpandObject
    {
        /// <summary>
        /// Set by Dispose and never reset, not even by ChangeSourceRow; once true, the indexer
        /// getter returns DBNull and the setter throws.
        /// </summary>
        bool _disposed = false;

        /// <summary>
        /// Underlying record, replaced by ChangeSourceRow and nulled by Dispose. The editing
        /// methods downcast it to FeedbackFbkRaw_Row and return without change when the cast fails.
        /// </summary>
        internal Row dataRow;
        private FeedbackHMasterTable masterTable;
        public FeedbackHMasterTable MasterTable { get => masterTable; }
        internal Row DataRow { get => dataRow; }

        /// <summary>
        /// Source decides which row type ChangeSourceRow accepts and whether the editing methods
        /// act at all; only Raw rows are edited.
        /// </summary>
        protected FbkRowSource source;
        protected FbkRowType type;
        public FbkRowSource Source { get => source; protected set => source = value; }
        public FbkRowType Type { get => type; protected set => type = value; }



        /// <summary>
        /// Classifies where the nesting comes from. Consolidated rows are Bar when BAR_ID is set
        /// and Machine otherwise. For other sources, a set BAR_ID counts as Bar only when
        /// FFX_BAR_MM is also 0, 2 or 7; any other value gives Unknonw, and an unset BAR_ID gives
        /// Machine. For example, a raw row with a bar and FFX_BAR_MM of 4 gives Unknonw.
        /// </summary>
        public FbkRowNestSource NestSource
        {
            get
            {
                if (source == FbkRowSource.Consolidated)
                {
                    if (!BAR_ID.IsNullOrDbNull())
                        return FbkRowNestSource.Bar;
                    else
                        return FbkRowNestSource.Machine;
                }
                else
                {
                    if (!BAR_ID.IsNullOrDbNull())
                    {
                        var mm = FFX_BAR_MM.ToInt32(0);
                        switch (mm)
                        {
                            case 0:
                            case 2:
                            case 7:
                                return FbkRowNestSource.Bar;
                            default:
                                return FbkRowNestSource.Unknonw;
                        }
                    }
                    else
                        return FbkRowNestSource.Machine;
                }
            }
        }

        /// <summary>
        /// Decodes the quarantine flags. Consolidated rows and rows with a positive counter report
        /// 0. A zero or negative counter is negated and cast, so a stored -16 reads as
        /// (QuarantineError)16 and a stored 0 reads as 0. The editing methods keep this convention
        /// by writing masks back as negative numbers.
        /// </summary>
        public virtual QuarantineError State
        {
            get
            {
                if (source == FbkRowSource.Consolidated)
                    return 0;

                var prc_cnt = FFX_PRC_CNT.ToInt32(0);
                if (prc_cnt > 0)
                    return 0;

                // Negating turns the stored negative mask back into its positive flag value before
                // the cast.
                prc_cnt *= -1;
                return (QuarantineError)prc_cnt;
            }
        }

        /// <summary>
        /// Fixed at construction; nothing else in this class writes it.
        /// </summary>
        private bool _fixable;
        public bool Fixable { get => _fixable; }

        /// <summary>
        /// Each column property below reads and writes through the indexer, so reading an absent
        /// column yields DBNull and writes pass the same read-only check as the indexer setter.
        /// </summary>
        public object FFX_ID { get => this[Column.FFX_ID]; set => this[Column.FFX_ID] = value; }
        public object COM_ID { get => this[Column.COM_ID]; set => this[Column.COM_ID] = value; }
        public object DWG_ID { get => this[Column.DWG_ID]; set => this[Column.DWG_ID] = value; }
        public object ASS_ID { get => this[Column.ASS_ID]; set => this[Column.ASS_ID] = value; }
        public object PCE_ID { get => this[Column.PCE_ID]; set => this[Column.PCE_ID] = value; }
        public object PRF_ID { get => this[Column.PRF_ID]; set => this[Column.PRF_ID] = value; }
        public object MAT_ID { get => this[Column.MAT_ID]; set => this[Column.MAT_ID] = value; }
        public object TRT_ID { get => this[Column.TRT_ID]; set => this[Column.TRT_ID] = value; }
        public object WS_ID { get => this[Column.WS_ID]; set => this[Column.WS_ID] = value; }
        public object MEF_ID { get => this[Column.MEF_ID]; set => this[Column.MEF_ID] = value; }
        public object NES_ID { get => this[Column.NES_ID]; set => this[Column.NES_ID] = value; }
        public object BAR_ID { get => this[Column.BAR_ID]; set => this[Column.BAR_ID] = value; }

        /// <summary>
        /// The editing methods write either a status (1 or 2) here or, as a negative number, the
        /// negated QuarantineError mask that State decodes.
        /// </summary>
        public object FFX_PRC_CNT { get => this[Column.FFX_PRC_CNT]; set => this[Column.FFX_PRC_CNT] = value; }
        public object FFX_COM_MM { get => this[Column.FFX_COM_MM]; set => this[Column.FFX_COM_MM] = value; }
        public object FFX_DWG_MM { get => this[Column.FFX_DWG_MM]; set => this[Column.FFX_DWG_MM] = value; }
        public object FFX_ASS_MM { get => this[Column.FFX_ASS_MM]; set => this[Column.FFX_ASS_MM] = value; }
        public object FFX_PCE_MM { get => this[Column.FFX_PCE_MM]; set => this[Column.FFX_PCE_MM] = value; }
        public object FFX_PRF_MM { get => this[Column.FFX_PRF_MM]; set => this[Column.FFX_PRF_MM] = value; }
        public object FFX_MAT_MM { get => this[Column.FFX_MAT_MM]; set => this[Column.FFX_MAT_MM] = value; }
        public object FFX_TRT_MM { get => this[Column.FFX_TRT_MM]; set => this[Column.FFX_TRT_MM] = value; }
        public object FFX_WS_MM { get => this[Column.FFX_WS_MM]; set => this[Column.FFX_WS_MM] = value; }
        public object FFX_MEF_MM { get => this[Column.FFX_MEF_MM]; set => this[Column.FFX_MEF_MM] = value; }
        public object FFX_BAR_MM { get => this[Column.FFX_BAR_MM]; set => this[Column.FFX_BAR_MM] = value; }

        public object CPY_ID { get => this[Column.CPY_ID]; set => this[Column.CPY_ID] = value; }

        public object FFX_DAT { get => this[Column.FFX_DAT]; set => this[Column.FFX_DAT] = value; }
        public object FFX_TIM { get => this[Column.FFX_TIM]; set => this[Column.FFX_TIM] = value; }
        public object FFX_OPE { get => this[Column.FFX_OPE]; set => this[Column.FFX_OPE] = value; }
        public object FFX_TYP { get => this[Column.FFX_TYP]; set => this[Column.FFX_TYP] = value; }

        public object FFX_RMT1 { get => this[Column.FFX_RMT1]; set => this[Column.FFX_RMT1] = value; }
        public object FFX_RMT2 { get => this[Column.FFX_RMT2]; set => this[Column.FFX_RMT2] = value; }
        public object FFX_RMT3 { get => this[Column.FFX_RMT3]; set => this[Column.FFX_RMT3] = value; }
        public object FFX_RMT4 { get => this[Column.FFX_RMT4]; set => this[Column.FFX_RMT4] = value; }
        public object FFX_RMT5 { get => this[Column.FFX_RMT5]; set => this[Column.FFX_RMT5] = value; }
        public object FFX_RMT6 { get => this[Column.FFX_RMT6]; set => this[Column.FFX_RMT6] = value; }
        public object FFX_RMT7 { get => this[Column.FFX_RMT7]; set => this[Column.FFX_RMT7] = value; }
        public object FFX_RMT8 { get => this[Column.FFX_RMT8]; set => this[Column.FFX_RMT8] = value; }
        public object FFX_RMT9 { get => this[Column.FFX_RMT9]; set => this[Column.FFX_RMT9] = value; }
        public object FFX_RMT10 { get => this[Column.FFX_RMT10]; set => this[Column.FFX_RMT10] = value; }
        public object FFX_RMT11 { get => this[Column.FFX_RMT11]; set => this[Column.FFX_RMT11] = value; }
        public object FFX_RMT12 { get => this[Column.FFX_RMT12]; set => this[Column.FFX_RMT12] = value; }

        public object FFX_COM { get => this[Column.FFX_COM]; set => this[Column.FFX_COM] = value; }
        public object FFX_DWG { get => this[Column.FFX_DWG]; set => this[Column.FFX_DWG] = value; }

        public object FFX_RP { get => this[Column.FFX_RP]; set => this[Column.FFX_RP] = value; }
        public object FFX_RS { get => this[Column.FFX_RS]; set => this[Column.FFX_RS] = value; }
        public object FFX_PRF { get => this[Column.FFX_PRF]; set => this[Column.FFX_PRF] = value; }
        public object FFX_MAT { get => this[Column.FFX_MAT]; set => this[Column.FFX_MAT] = value; }
        public object FFX_TRT { get => this[Column.FFX_TRT]; set => this[Column.FFX_TRT] = value; }
        public object FFX_CAT { get => this[Column.FFX_CAT]; set => this[Column.FFX_CAT] = value; }
        public object FFX_LEN { get => this[Column.FFX_LEN]; set => this[Column.FFX_LEN] = value; }
        public object FFX_WDT { get => this[Column.FFX_WDT]; set => this[Column.FFX_WDT] = value; }
        public object FFX_THK { get => this[Column.FFX_THK]; set => this[Column.FFX_THK] = value; }
        public object FFX_CNC { get => this[Column.FFX_CNC]; set => this[Column.FFX_CNC] = value; }
        public object FFX_MEF { get => this[Column.FFX_MEF]; set => this[Column.FFX_MEF] = value; }
        public object FFX_PER { get => this[Column.FFX_PER]; set => this[Column.FFX_PER] = value; }
        public object FFX_PUN { get => this[Column.FFX_PUN]; set => this[Column.FFX_PUN] = value; }
        public object FFX_MAR { get => this[Column.FFX_MAR]; set => this[Column.FFX_MAR] = value; }
        public object FFX_CUT { get => this[Column.FFX_CUT]; set => this[Column.FFX_CUT] = value; }
        public object FFX_GRU { get => this[Column.FFX_GRU]; set => this[Column.FFX_GRU] = value; }
        public object FFX_PLI { get => this[Column.FFX_PLI]; set => this[Column.FFX_PLI] = value; }
        public object FFX_CHF { get => this[Column.FFX_CHF]; set => this[Column.FFX_CHF] = value; }
        public object FFX_CHU { get => this[Column.FFX_CHU]; set => this[Column.FFX_CHU] = value; }
        public object FFX_NBP { get => this[Column.FFX_NBP]; set => this[Column.FFX_NBP] = value; }
        public object FFX_BON { get => this[Column.FFX_BON]; set => this[Column.FFX_BON] = value; }
        public object FFX_PDS { get => this[Column.FFX_PDS]; set => this[Column.FFX_PDS] = value; }
        public object FFX_SRF { get => this[Column.FFX_SRF]; set => this[Column.FFX_SRF] = value; }
        public object FFX_GRP { get => this[Column.FFX_GRP]; set => this[Column.FFX_GRP] = value; }
        public object FFX_DES { get => this[Column.FFX_DES]; set => this[Column.FFX_DES] = value; }
        public object FFX_CBR { get => this[Column.FFX_CBR]; set => this[Column.FFX_CBR] = value; }
        public object FFX_SBR { get => this[Column.FFX_SBR]; set => this[Column.FFX_SBR] = value; }
        public object FFX_DATD { get => this[Column.FFX_DATD]; set => this[Column.FFX_DATD] = value; }
        public object FFX_TIMD { get => this[Column.FFX_TIMD]; set => this[Column.FFX_TIMD] = value; }
        public object FFX_NP0 { get => this[Column.FFX_NP0]; set => this[Column.FFX_NP0] = value; }
        public object FFX_HGT { get => this[Column.FFX_HGT]; set => this[Column.FFX_HGT] = value; }
        public object FFX_QI { get => this[Column.FFX_QI]; set => this[Column.FFX_QI] = value; }
        public object FFX_NP { get => this[Column.FFX_NP]; set => this[Column.FFX_NP] = value; }
        public object FFX_NT { get => this[Column.FFX_NT]; set => this[Column.FFX_NT] = value; }
        public object FFX_CUST { get => this[Column.FFX_CUST]; set => this[Column.FFX_CUST] = value; }
        public object FFX_NEST { get => this[Column.FFX_NEST]; set => this[Column.FFX_NEST] = value; }
        public object FFX_RMT13 { get => this[Column.FFX_RMT13]; set => this[Column.FFX_RMT13] = value; }
        public object FFX_RMT14 { get => this[Column.FFX_RMT14]; set => this[Column.FFX_RMT14] = value; }
        public object FFX_RMT15 { get => this[Column.FFX_RMT15]; set => this[Column.FFX_RMT15] = value; }
        public object FFX_RMT16 { get => this[Column.FFX_RMT16]; set => this[Column.FFX_RMT16] = value; }
        public object FFX_RMT17 { get => this[Column.FFX_RMT17]; set => this[Column.FFX_RMT17] = value; }
        public object FFX_RMT18 { get => this[Column.FFX_RMT18]; set => this[Column.FFX_RMT18] = value; }
        public object FFX_RMT19 { get => this[Column.FFX_RMT19]; set => this[Column.FFX_RMT19] = value; }
        public object FFX_RMT20 { get => this[Column.FFX_RMT20]; set => this[Column.FFX_RMT20] = value; }

        public object FFX_CL { get => this[Column.FFX_CL]; set => this[Column.FFX_CL] = value; }
        public object FFX_FO { get => this[Column.FFX_FO]; set => this[Column.FFX_FO] = value; }
        public object FFX_TYPE_G { get => this[Column.FFX_TYPE_G]; set => this[Column.FFX_TYPE_G] = value; }
        public object FFX_TOT_MAN { get => this[Column.FFX_TOT_MAN]; set => this[Column.FFX_TOT_MAN] = value; }
        public object FFX_ECR { get => this[Column.FFX_ECR]; set => this[Column.FFX_ECR] = value; }
        public object FFX_CNW { get => this[Column.FFX_CNW]; set => this[Column.FFX_CNW] = value; }

        /// <summary>
        /// These read-only values turn a null from the indexer into DBNull, so callers meet a
        /// single empty marker.
        /// </summary>
        public object BR_ID => this[Column.BR_ID] == null ? DBNull.Value : this[Column.BR_ID];

        public virtual object FFX_DAT_DEB => this[Column.FFX_DAT_DEB] == null ? DBNull.Value : this[Column.FFX_DAT_DEB];
        public virtual object FFX_DAT_FIN => this[Column.FFX_DAT_FIN] == null ? DBNull.Value : this[Column.FFX_DAT_FIN];
        public object PC_CNT => this[Column.PC_CNT] == null ? DBNull.Value : this[Column.PC_CNT];
        public object PC_CNT_THEO => this[Column.PC_CNT_THEO] == null ? DBNull.Value : this[Column.PC_CNT_THEO];
        public object PRF_NAM => this[Column.PRF_NAM] == null ? DBNull.Value : this[Column.PRF_NAM];
        public object MAT_NAM => this[Column.MAT_NAM] == null ? DBNull.Value : this[Column.MAT_NAM];
        public object TRT_NOM => this[Column.TRT_NOM] == null ? DBNull.Value : this[Column.TRT_NOM];
        public object NES_BON => this[Column.NES_BON] == null ? DBNull.Value : this[Column.NES_BON];
        public object BAR_IDT => this[Column.BAR_IDT] == null ? DBNull.Value : this[Column.BAR_IDT];
        public object NST_LEN => this[Column.NST_LEN] == null ? DBNull.Value : this[Column.NST_LEN];
        public object BAR_CHU => this[Column.BAR_CHU] == null ? DBNull.Value : this[Column.BAR_CHU];
        public object COM_NAM => this[Column.COM_NAM] == null ? DBNull.Value : this[Column.COM_NAM];
        public object DWG_NAM => this[Column.DWG_NAM] == null ? DBNull.Value : this[Column.DWG_NAM];
        public object ASS_NAM => this[Column.ASS_NAM] == null ? DBNull.Value : this[Column.ASS_NAM];
        public object PCE_NAM => this[Column.PCE_NAM] == null ? DBNull.Value : this[Column.PCE_NAM];
        public object PCE_LEN => this[Column.PCE_LEN] == null ? DBNull.Value : this[Column.PCE_LEN];

        /// <summary>
        /// Chooses the profile text to show. If the PRF_DIS text differs from the PRF_ID_T text,
        /// PRF_DIS is kept. Otherwise PRF_ID_T wins if it is set and PROFIL_TRANSCO is not flagged;
        /// PRF_ID_N is used only when that choice fails, PRF_ID_N is set and PROFIL_NOMEN is not
        /// flagged.
        /// </summary>
        public virtual object PRF_DIS
        {
            get
            {
                object val = this[Column.PRF_DIS] == null ? DBNull.Value : this[Column.PRF_DIS];

                if (this[Column.PRF_DIS].ToString() != this[Column.PRF_ID_T].ToString())
                    val = this[Column.PRF_DIS];
                else
                {
                    // Reading State here decodes the counter again on each check, so the choice
                    // follows the counter's current value.
                    if (!State.HasFlag(QuarantineError.PROFIL_TRANSCO) && !this[Column.PRF_ID_T].IsNullOrDbNull())
                        val = this[Column.PRF_ID_T];
                    else if (!State.HasFlag(QuarantineError.PROFIL_NOMEN) && !this[Column.PRF_ID_N].IsNullOrDbNull())
                        val = this[Column.PRF_ID_N];
                }
                return val;
            }
        }
        /// <summary>
        /// Unlike PRF_DIS, both checks run in turn. When neither MATERIAU_TRANSCO nor
        /// MATERIAU_NOMEN is flagged and both ids are set, MAT_ID_N replaces MAT_ID_T; when neither
        /// check applies, MAT_DIS is kept.
        /// </summary>
        public virtual object MAT_DIS
        {
            get
            {
                object val = this[Column.MAT_DIS] == null ? DBNull.Value : this[Column.MAT_DIS];

                if (!State.HasFlag(QuarantineError.MATERIAU_TRANSCO) && !this[Column.MAT_ID_T].IsNullOrDbNull())
                    val = this[Column.MAT_ID_T];
                if (!State.HasFlag(QuarantineError.MATERIAU_NOMEN) && !this[Column.MAT_ID_N].IsNullOrDbNull())
                    val = this[Column.MAT_ID_N];

                return val;
            }
        }
        /// <summary>
        /// Follows the MAT_DIS order for treatment: TRT_ID_T first, then TRT_ID_N overriding it,
        /// each only when its own flag is absent from State.
        /// </summary>
        public virtual object TRT_DIS
        {
            get
            {
                object val = this[Column.TRT_DIS] == null ? DBNull.Value : this[Column.TRT_DIS];

                if (!State.HasFlag(QuarantineError.TRAITEMENT_TANSCO) && !this[Column.TRT_ID_T].IsNullOrDbNull())
                    val = this[Column.TRT_ID_T];
                if (!State.HasFlag(QuarantineError.TRAITEMENT_NOMEN) && !this[Column.TRT_ID_N].IsNullOrDbNull())
                    val = this[Column.TRT_ID_N];

                return val;
            }
        }
        /// <summary>
        /// The theoretical name replaces COM_DIS only when State is 0 and COM_NAM_THEO is set with
        /// non-empty text. State is 0 for a consolidated row or for a counter that is positive or
        /// zero, so any quarantine flag keeps the raw name.
        /// </summary>
        public virtual object COM_DIS
        {
            get
            {
                object val = this[Column.COM_DIS] == null ? DBNull.Value : this[Column.COM_DIS];

                if (State == 0)
                    if (!this[Column.COM_NAM_THEO].IsNullOrDbNull() &&
                        this[Column.COM_NAM_THEO].ToString().Length > 0)
                        val = this[Column.COM_NAM_THEO];

                return val;
            }
        }
        /// <summary>
        /// Same rule as COM_DIS, using DWG_NAM_THEO.
        /// </summary>
        public virtual object DWG_DIS
        {
            get
            {
                object val = this[Column.DWG_DIS] == null ? DBNull.Value : this[Column.DWG_DIS];

                if (State == 0)
                    if (!this[Column.DWG_NAM_THEO].IsNullOrDbNull() &&
                        this[Column.DWG_NAM_THEO].ToString().Length > 0)
                        val = this[Column.DWG_NAM_THEO];

                return val;
            }
        }
        /// <summary>
        /// Same rule as COM_DIS, using ASS_NAM_THEO.
        /// </summary>
        public virtual object ASS_DIS
        {
            get
            {
                object val = this[Column.ASS_DIS] == null ? DBNull.Value : this[Column.ASS_DIS];

                if (State == 0)
                    if (!this[Column.ASS_NAM_THEO].IsNullOrDbNull() &&
                        this[Column.ASS_NAM_THEO].ToString().Length > 0)
                        val = this[Column.ASS_NAM_THEO];

                return val;
            }
        }
        /// <summary>
        /// Same rule as COM_DIS, using PCE_NAM_THEO.
        /// </summary>
        public virtual object PCE_DIS
        {
            get
            {
                object val = this[Column.PCE_DIS] == null ? DBNull.Value : this[Column.PCE_DIS];

                if (State == 0)
                    if (!this[Column.PCE_NAM_THEO].IsNullOrDbNull() &&
                        this[Column.PCE_NAM_THEO].ToString().Length > 0)
                        val = this[Column.PCE_NAM_THEO];
                return val;
            }
        }
        public virtual object WS_NAM => this[Column.WS_NAM] == null ? DBNull.Value : this[Column.WS_NAM];
        public virtual object ITM_SUM => throw new NotImplementedException();
        public virtual object ITM_LEN => throw new NotImplementedException();
        public virtual object ITM_SCR => throw new NotImplementedException();
        public virtual object BAR_SRC => throw new NotImplementedException();

        #region Ctor
        /// <summary>
        /// Stores the row and its context without validation. The row type is checked against
        /// source only in ChangeSourceRow, and the editing methods skip rows that are not raw rows.
        /// </summary>
        public FeedbackHBaseRow(Row dataRow,
            FbkRowSource source,
            FbkRowType type,
            FeedbackHMasterTable masterTable, bool fixable)
        {
            this.dataRow = dataRow;
            this.masterTable = masterTable;
            this.type = type;
            this.source = source;
            this._fixable = fixable;
        }
        #endregion
        #region Access data row
        /// <summary>
        /// Central accessor used by every column property. A disposed wrapper returns DBNull. A
        /// live wrapper with no row throws, because that check sits outside the try block.
        /// </summary>
        public virtual object this[string propertyName]
        {
            get
            {
                if (this._disposed)
                    return System.DBNull.Value;

                if (dataRow == null)
                    throw new InvalidOperationException();

                object val;
                try
                {
                    // Plain names go straight to the row. A name starting with "*" is a wildcard:
                    // every "*" is replaced first by FFX and then by FFR, so "*_BAR_MM" tries
                    // FFX_BAR_MM and then FFR_BAR_MM, whichever the row has.
                    if (!propertyName.StartsWith("*"))
                        val = dataRow[propertyName];
                    else
                    {
                        var name = propertyName.Replace("*", "FFX");
                        var name_2 = propertyName.Replace("*", "FFR");

                        if (dataRow.ContainProperty(name))
                            val = dataRow[name];
                        else if (dataRow.ContainProperty(name_2))
                            val = dataRow[name_2];
                        else if (name_2.Contains("[TRASH]"))
                            val = 0;
                        else
                            throw new InvalidOperationException();
                    }
                }
                catch
                {
                    // Any exception from the lookup becomes DBNull, so callers cannot tell a
                    // missing column from a stored null.
                    val = DBNull.Value;
                }

                return val;
            }
            set
            {
                // Unlike the getter, a write after Dispose throws instead of being ignored.
                if (dataRow == null || _disposed)
                    throw new InvalidOperationException();

                // IsReadOnlyProperty answers true for every name, so this setter returns here
                // without touching the row. The editing methods therefore write FFR columns on the
                // typed raw row directly.
                if (IsReadOnlyProperty(propertyName))
                    return;

                dataRow[propertyName] = value;
            }
        }
        #endregion
        #region IExpandObject / IReadOnlyPropertyObject Members
        public virtual object Expand
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }
        /// <summary>
        /// Reports every property as read-only, whatever its name; the indexer setter depends on
        /// this answer.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return true;
        }
        #endregion
        /// <summary>
        /// Wrappers never allow deletion.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
        #region IMandatoryPropertyObject Members
        /// <summary>
        /// No column of this wrapper is treated as mandatory.
        /// </summary>
        public bool IsMandatoryField(string columnName) => false;
        #region PropertyChanged event
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the name exactly as given. Callers pass FFX-style or derived
        /// names such as TRACK even when the written column is an FFR one.
        /// </summary>
        protected virtual void OnPropertyChanged(System.String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #endregion
        #region IDataErrorInfo Members
        string IDataErrorInfo.Error => throw new NotImplementedException();

        string IDataErrorInfo.this[string columnName] => throw new NotImplementedException();
        #endregion
        /// <summary>
        /// Afterwards the getter returns DBNull for every column and the setter throws. The row is
        /// only released here, not disposed.
        /// </summary>
        public void Dispose()
        {
            this._disposed = true;
            this.dataRow = null;
        }
        /// <summary>
        /// For raw rows, true only when none of FFR_COM_MM, FFR_ASS_MM, FFR_DWG_MM and FFR_PCE_MM
        /// equals 1; for example, FFR_DWG_MM of 1 gives false even if the other three are 0. A raw
        /// wrapper whose row is not a FeedbackFbkRaw_Row gives false. Every other source is treated
        /// as consolidated.
        /// </summary>
        public virtual bool ComDwgAssPceConsolidated
        {
            get
            {
                if (this.Source == FbkRowSource.Raw)
                {
                    // The FFR columns exist only on the raw row type, hence the downcast.
                    var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

                    if (row == null)
                        return false;

                    bool val;
                    if (row.FFR_COM_MM.ToInt32(0) == 1)
                        val = false;
                    else if (row.FFR_ASS_MM.ToInt32(0) == 1)
                        val = false;
                    else if (row.FFR_DWG_MM.ToInt32(0) == 1)
                        val = false;
                    else if (row.FFR_PCE_MM.ToInt32(0) == 1)
                        val = false;
                    else
                        val = true;

                    return val;
                }
                else
                    return true;
            }
        }
        /// <summary>
        /// Stores the track id in FFR_CL and announces it under the name TRACK. Nothing happens for
        /// non-raw sources or for rows of another type.
        /// </summary>
        public void SetTrackId(string trackId)
        {
            if (this.Source == FbkRowSource.Raw)
            {
                var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

                if (row == null)
                    return;

                row.FFR_CL = trackId;
                OnPropertyChanged("TRACK");
            }
        }
        /// <summary>
        /// Attaches a bar from a nesting to the record. It proceeds when FFX_NST_MD reads "Manuel",
        /// or when the source is Raw and it reads "Automate". Any other value returns without
        /// change, including the DBNull a missing column yields.
        /// </summary>
        public virtual void AssignNestingToManualBar(int nestBon, int barIdt,
            int nestId, int mefId, int barId)
        {
            if ((this.Source != FbkRowSource.Raw ||
                                this["FFX_NST_MD"].ToString() != "Automate") &&
                                this["FFX_NST_MD"].ToString() != "Manuel")
                return;

            // A "Manuel" row from a consolidated source passes the check above but stops here,
            // because only raw rows are edited.
            var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

            if (row == null) return;

            row.BAR_ID = barId;
            row.FFR_BAR_MM = 0;
            row.NES_ID = nestId;
            row.FFR_BON = nestBon;
            row.MEF_ID = mefId;
            row.FFR_MEF_MM = 0;
            row["BAR_IDT"] = barIdt;
            // The old nest text is copied into FFR_DES before FFR_NEST is rebuilt; for example,
            // nestBon 12 and barIdt 3 give "BON12.BAR3".
            row.FFR_DES = row.FFR_NEST;
            row.FFR_NEST = string.Format("BON{0}.BAR{1}", nestBon, barIdt);

            // Only the ERR_NEST bit is cleared. The XOR runs after HasFlag, so it removes the bit
            // and never sets it. Remaining flags are written back negated, and if ERR_NEST was the
            // only flag the counter becomes 0.
            var err_val = row.FFR_PRC_CNT.ToInt32(0);
            var err_mask = (-1 * err_val).ToEnumType<QuarantineError>();
            if (err_mask.HasFlag(QuarantineError.ERR_NEST))
            {
                err_mask = err_mask ^ QuarantineError.ERR_NEST;
                row.FFR_PRC_CNT = (int)err_mask * -1; 
            }

            // Listeners refresh the layout, bar, nest and description values changed above.
            OnPropertyChanged("FFX_MEF_MM");
            OnPropertyChanged("FFX_BAR_MM");
            OnPropertyChanged("FFX_NEST");
            OnPropertyChanged("FFX_DES");

            OnPropertyChanged("BAR_IDT");
            OnPropertyChanged("BAR_ID");
        }
        /// <summary>
        /// Applies profile, material and treatment choices to a raw row. Each pair is written only
        /// when its id is not -1 and its name is not empty. Writing a pair also sets the matching
        /// FFR_*_MM column to 0.
        /// </summary>
        public virtual void SetPrfMatTrt(int prfId, string prfNam,
            int matId, string matNam,
            int trtId, string trtNam)
        {
            if (this.Source == FbkRowSource.Raw)
            {
                var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

                if (row == null)
                    return;

                if (prfId != -1 && prfNam != string.Empty)
                {
                    row.PRF_ID = prfId;
                    row.PRF_NAM = prfNam;
                    row.FFR_PRF = prfNam;
                    row.FFR_PRF_MM = 0;
                }
                if (matId != -1 && matNam != string.Empty)
                {
                    row.MAT_ID = matId;
                    row.MAT_NAM = matNam;
                    row.FFR_MAT = matNam;
                    row.FFR_MAT_MM = 0;
                }
                if (trtId != -1 && trtNam != string.Empty)
                {
                    row.TRT_ID = trtId;
                    row.TRT_NOM = trtNam;
                    row.FFR_TRT = trtNam;
                    row.FFR_TRT_MM = 0;
                }
                // Treatment is cleared, with FFR_TRT_MM set to 1, whenever its id is -1 or its
                // name is empty. Passing no treatment therefore removes any treatment already on
                // the row.
                if (trtId == -1 || trtNam == string.Empty)
                {
                    row.TRT_ID = DBNull.Value;
                    row.FFR_TRT = "";
                    row.TRT_NOM = "";
                    row.FFR_TRT_MM = 1;
                }

                // The mask is read before any flag is cleared, so the bar marker can be reset when
                // any profile or material flag was present.
                var err_val = row.FFR_PRC_CNT.ToInt32(0);
                var err_mask = (-1 * err_val).ToEnumType<QuarantineError>();

                if (err_mask.HasFlag(QuarantineError.PROFIL_NOMEN) ||
                    err_mask.HasFlag(QuarantineError.MATERIAU_NOMEN) ||
                    err_mask.HasFlag(QuarantineError.PROFIL_TRANSCO) ||
                    err_mask.HasFlag(QuarantineError.MATERIAU_TRANSCO))
                {
                    row.FFR_BAR_MM = 0;
                }


                // Only PROFIL_NOMEN, MATERIAU_NOMEN, PROFIL_TRANSCO and MATERIAU_TRANSCO are
                // cleared; treatment and other flags stay. If bits remain, their negation is
                // stored. If none remain, or the counter was not negative to begin with, the
                // counter becomes 2.
                if (err_val < 0)
                {
                    if (err_mask.HasFlag(QuarantineError.PROFIL_NOMEN))
                        err_mask = err_mask ^ QuarantineError.PROFIL_NOMEN;
                    if (err_mask.HasFlag(QuarantineError.MATERIAU_NOMEN))
                        err_mask = err_mask ^ QuarantineError.MATERIAU_NOMEN;
                    if (err_mask.HasFlag(QuarantineError.PROFIL_TRANSCO))
                        err_mask = err_mask ^ QuarantineError.PROFIL_TRANSCO;

                    if (err_mask.HasFlag(QuarantineError.MATERIAU_TRANSCO))
                        err_mask = err_mask ^ QuarantineError.MATERIAU_TRANSCO;

                    if (err_mask != 0)
                        row.FFR_PRC_CNT = (int)err_mask * -1;
                    else
                        row.FFR_PRC_CNT = 2;
                }
                else
                {
                    row.FFR_PRC_CNT = 2;
                }

                // Listeners refresh the layout, bar, category and counter values.
                OnPropertyChanged("FFX_MEF_MM");
                OnPropertyChanged("FFX_BAR_MM");
                OnPropertyChanged("FFX_CAT");
                OnPropertyChanged("FFX_PRC_CNT");
            }
        }
        /// <summary>
        /// Sets the end time and derives the start by subtracting FFR_RMT1 seconds; an end of
        /// 10:00:00 with FFR_RMT1 of 90 gives a start of 09:58:30. The counter becomes 2, which
        /// State reads as 0, and FFR_DATD and FFR_TIMD are reset to 0.
        /// </summary>
        public virtual void SetDateEnd(DateTime dtEnd)
        {
            if (this.Source == FbkRowSource.Raw)
            {
                var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

                if (row == null)
                    return;

                row.FFR_DAT_FIN = dtEnd;

                row.FFR_BAR_MM = 0;
                row.FFR_PRC_CNT = 2;
                // In .NET custom format strings, "/" is replaced by the current culture's date
                // separator and ":" by its time separator, so the stored text depends on culture.
                row.FFR_DAT = dtEnd.ToString(@"yyyy/MM/dd");
                row.FFR_TIM = dtEnd.ToString(@"HH:mm:ss");

                // TimeSpan(0, 0, seconds) takes hours, minutes and seconds, so FFR_RMT1 is read as
                // a number of seconds.
                row.FFR_DAT_DEB = dtEnd.Subtract(new TimeSpan(0, 0,
                    row.FFR_RMT1.ToInt32(0)));
                row.FFR_DATD = 0;
                row.FFR_TIMD = 0;

                OnPropertyChanged("FFX_DAT_FIN");
                OnPropertyChanged("FFX_DAT_DEB");
                OnPropertyChanged("FFX_DAT");
                OnPropertyChanged("FFX_TIM");
            }
        }
        /// <summary>
        /// Marks profile, material and bar as settled and sets the counter to 2, which drops any
        /// stored error mask.
        /// </summary>
        public virtual void ValManBar()
        {
            if (this.Source == FbkRowSource.Raw)
            {
                var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

                if (row == null)
                    return;

                row.FFR_PRF_MM = 0;
                row.FFR_MAT_MM = 0;
                row.FFR_BAR_MM = 0;
                row.FFR_PRC_CNT = 2;

                OnPropertyChanged("FFX_PRF");
                OnPropertyChanged("FFX_MAT");
                OnPropertyChanged("FFX_TRT");
                OnPropertyChanged("FFX_CAT");
            }
        }
        /// <summary>
        /// Turns the record into a manual bar. It detaches the bar, layout and nesting ids and
        /// trims FFR_NEST. It then sets each of FFR_PRF_MM and FFR_MAT_MM to 4 when the matching id
        /// is missing, and to 0 otherwise.
        /// </summary>
        public virtual void MakeManualBar(bool profilMissmatch)
        {
            if (this.Source == FbkRowSource.Raw)
            {
                var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

                if (row == null)
                    return;

                var nest = string.Format("{0}", row.FFR_NEST.ToString()).Trim();

                // For example, a 20-character nest text keeps only its first 16 characters.
                if (nest.Length > 16)
                    nest = nest.Substring(0, 16);
                row.FFR_NEST = nest;

                row.FFR_MEF_MM = 0;
                row.BAR_ID = DBNull.Value;
                row.FFR_BAR_MM = 0;

                row.MEF_ID = DBNull.Value;
                row.NES_ID = DBNull.Value;

                if (row.PRF_ID.IsNullOrDbNull())
                    row.FFR_PRF_MM = 4;
                else
                    row.FFR_PRF_MM = 0;

                if (row.MAT_ID.IsNullOrDbNull())
                    row.FFR_MAT_MM = 4;
                else
                    row.FFR_MAT_MM = 0;

                // If either id is missing, the bar is marked 4 and the counter set to 1. If both
                // are present, all three markers become 0 and the counter 2.
                if (row.FFR_PRF_MM.ToInt32(0) == 4 ||
                    row.FFR_MAT_MM.ToInt32(0) == 4)
                {
                    row.FFR_BAR_MM = 4;
                    row.FFR_PRC_CNT = 1;
                }
                else
                {
                    row.FFR_PRF_MM = 0;
                    row.FFR_MAT_MM = 0;
                    row.FFR_BAR_MM = 0;
                    row.FFR_PRC_CNT = 2;
                }

                // A profile mismatch overrides either outcome with -16, which State reads as
                // (QuarantineError)16.
                if (profilMissmatch)
                    row.FFR_PRC_CNT = -16;


                OnPropertyChanged("FFX_NEST");
                OnPropertyChanged("FFX_PRF");
                OnPropertyChanged("FFX_MAT");
                OnPropertyChanged("FFX_PRC_CNT");
            }
        }
        /// <summary>
        /// Sets the counter to -2048, so State reports (QuarantineError)2048 for this record, and
        /// resets the bar and layout markers to 0.
        /// </summary>
        public virtual void IgnoreBar()
        {
            if (this.Source == FbkRowSource.Raw)
            {
                var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

                if (row == null)
                    return;

                row.FFR_BAR_MM = 0;
                row.FFR_MEF_MM = 0;
                row.FFR_PRC_CNT = -2048;

                OnPropertyChanged("FFX_CAT");
                OnPropertyChanged("FFX_NEST");
                OnPropertyChanged("FFX_PRF");
                OnPropertyChanged("FFX_MAT");
                OnPropertyChanged("FFX_BAR_MM");
                OnPropertyChanged("FFX_PRC_CNT");
            }
        }
        /// <summary>
        /// Flips the ERR_OUBLIP bit of the stored mask with XOR and writes the result back negated.
        /// For example, a counter of -(ERR_OUBLIP | ERR_NEST) becomes -ERR_NEST.
        /// </summary>
        public virtual void AddParts()
        {
            if (this.Source == FbkRowSource.Raw)
            {
                var row = this.dataRow as FeedbackFbkRaw.FeedbackFbkRaw_Row;

                if (row == null)
                    return;

                var err_val = row.FFR_PRC_CNT.ToInt32(0);
                var err_mask = (-1*err_val).ToEnumType<QuarantineError>();

                err_mask = err_mask ^ QuarantineError.ERR_OUBLIP;
                row.FFR_PRC_CNT = (int)err_mask * -1;
            
                OnPropertyChanged("FFX_PCE_NBR");
                OnPropertyChanged("FFX_PRC_CNT");
            }
        }
        /// <summary>
        /// Replaces the underlying row. Passing the same reference does nothing and raises no
        /// events. A Raw wrapper accepts only a FeedbackFbkRaw_Row and a Consolidated one only a
        /// FeedbackFbkCsl_Row; any other source throws.
        /// </summary>
        public void ChangeSourceRow(Row dataRow)
        {
            if (this.dataRow == dataRow)
                return;

            if (source == FbkRowSource.Raw)
            {
                if (!(dataRow is FeedbackFbkRaw.FeedbackFbkRaw_Row))
                    throw new InvalidOperationException();
            }
            else
                if (source == FbkRowSource.Consolidated)
            {
                if (!(dataRow is FeedbackFbkCsl.FeedbackFbkCsl_Row))
                    throw new InvalidOperationException();
            }
            else
                throw new InvalidOperationException();

            // The disposed flag is not cleared here, so a disposed wrapper keeps reading DBNull
            // after a new row is set.
            this.dataRow = dataRow;

            // Announces the values most likely to differ between the old and new rows so bound
            // views refresh.
            OnPropertyChanged("FFX_CAT");
            OnPropertyChanged("FFX_PRC_CNT");
            OnPropertyChanged("FFX_MEF_MM");
            OnPropertyChanged("FFX_NEST");
        }
    }
}
