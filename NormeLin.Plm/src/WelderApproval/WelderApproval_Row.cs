/*
 * A typed row for a welder approval record. Most properties read and write the underlying data row
 * through the base indexer, while EXPIRY lives on the object and is the column named for late
 * loading. Seventeen *_LIST properties each build a collection of detail rows on first read and
 * cache it. The rows come from the owning WelderApproval_Table's WelderApprovalDetTable and are
 * filtered by this row's WAPP_ID, a Test or Validity mode and one welding enum kind. The lists
 * only fill once the row belongs to a WelderApproval_Table whose detail table is set; otherwise
 * they read as null and retry on every read. The late-loading members give the join expression on
 * WAPP_ID and raise change notifications for the late-loaded column.
 */
using System.Collections.Generic;
using NormeLin;
using NormeLin.Base;
using System.Data;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Plm.WelderApprovalDet;
using ValvoNia.Base.Extensions;
using NormeLin.Base.EnumTable;

namespace NormeLin.Plm.WelderApproval
{
    [System.Diagnostics.DebuggerDisplay("WAPP_ID={this.WAPP_ID}, EMP_ID={this.EMP_ID}, WAPP_TEST_NUMBER={this.WAPP_TEST_NUMBER}")]
    public partial class WelderApproval_Row : Row, SOLVEVAN_LateLoading
    {
        #region Constructors

        /// <summary>
        /// Wraps an existing DataRow, so the column properties below read and write that row's
        /// values directly.
        /// </summary>
        public WelderApproval_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Passes a DataTable to the base constructor instead of an existing DataRow.
        /// </summary>
        public WelderApproval_Row(DataTable dt) : base(dt) { }

        #endregion

        #region ColumnProperty

        /// <summary>
        /// Unlike the other column properties, EXPIRY is stored on this object, not in the data
        /// row, and its setter raises no notification. UpdateLateLoading raises one for it instead,
        /// because LateLoadingInfos lists it.
        /// </summary>
        public object EXPIRY
        {
            get;set;
        }

        /// <summary>
        /// _GetEnumItems converts this id to Int32 for the detail filter, and
        /// LateLoadingJoinExpression embeds it, so both depend on its value at the moment they are
        /// read.
        /// </summary>
        public object WAPP_ID
        {
            get { return this[_.WAPP_ID]; }
            // Writing WAPP_ID does not clear the cached lists, so lists already read keep the
            // detail rows selected with the previous id.
            set { this[_.WAPP_ID] = value; }
        }


        /// <summary>
        /// These column properties are untyped: they return whatever the base indexer holds for the
        /// column, and callers convert the value themselves.
        /// </summary>
        public object EMP_ID
        {
            get { return this[_.EMP_ID]; }
            set { this[_.EMP_ID] = value; }
        }


        public object WAPP_OPE_MODE
        {
            get { return this[_.WAPP_OPE_MODE]; }
            set { this[_.WAPP_OPE_MODE] = value; }
        }


        public object WAPP_TEST_NUMBER
        {
            get { return this[_.WAPP_TEST_NUMBER]; }
            set { this[_.WAPP_TEST_NUMBER] = value; }
        }


        public object WAPP_REF_NUMBER
        {
            get { return this[_.WAPP_REF_NUMBER]; }
            set { this[_.WAPP_REF_NUMBER] = value; }
        }


        public object WAPP_MAT_AUX
        {
            get { return this[_.WAPP_MAT_AUX]; }
            set { this[_.WAPP_MAT_AUX] = value; }
        }


        public object WAPP_MAT_AUX_VALID
        {
            get { return this[_.WAPP_MAT_AUX_VALID]; }
            set { this[_.WAPP_MAT_AUX_VALID] = value; }
        }


        public object WAPP_MAT_THK
        {
            get { return this[_.WAPP_MAT_THK]; }
            set { this[_.WAPP_MAT_THK] = value; }
        }


        public object WAPP_MAT_THK_VALID
        {
            get { return this[_.WAPP_MAT_THK_VALID]; }
            set { this[_.WAPP_MAT_THK_VALID] = value; }
        }


        public object WAPP_DEP_THK
        {
            get { return this[_.WAPP_DEP_THK]; }
            set { this[_.WAPP_DEP_THK] = value; }
        }


        public object WAPP_DEP_THK_VALID
        {
            get { return this[_.WAPP_DEP_THK_VALID]; }
            set { this[_.WAPP_DEP_THK_VALID] = value; }
        }

        public object WAPP_PIPE_OUT_DIA
        {
            get { return this[_.WAPP_PIPE_OUT_DIA]; }
            set { this[_.WAPP_PIPE_OUT_DIA] = value; }
        }

        public object WAPP_PIPE_OUT_DIA_VALID
        {
            get { return this[_.WAPP_PIPE_OUT_DIA_VALID]; }
            set { this[_.WAPP_PIPE_OUT_DIA_VALID] = value; }
        }

        public object WAPP_INSP
        {
            get { return this[_.WAPP_INSP]; }
            set { this[_.WAPP_INSP] = value; }
        }


        public object ADR_ID
        {
            get { return this[_.ADR_ID]; }
            set { this[_.ADR_ID] = value; }
        }

        public object WAPP_CMT1
        {
            get { return this[_.WAPP_CMT1]; }
            set { this[_.WAPP_CMT1] = value; }
        }


        public object WAPP_CMT2
        {
            get { return this[_.WAPP_CMT2]; }
            set { this[_.WAPP_CMT2] = value; }
        }


        public object WAPP_CMT3
        {
            get { return this[_.WAPP_CMT3]; }
            set { this[_.WAPP_CMT3] = value; }
        }


        /// <summary>
        /// The backing cache for the lazily built list. Null means not loaded yet, so when
        /// _GetEnumItems returns null the cache stays null and the detail table is queried again on
        /// the next read.
        /// </summary>
        private object _TEST_NORM_LIST;
        public object TEST_NORM_LIST
        {
            get
            {
                // Only the Test mode has a norm list; no Validity counterpart exists. removeAll is
                // passed as true here and for the Test shielding gas list, and nowhere else.
                if (object.ReferenceEquals(_TEST_NORM_LIST, null)) _TEST_NORM_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.WeldingNorm, true);
                return _TEST_NORM_LIST;
            }
            set
            {
                // The comparison is by reference. Assigning the cached instance again raises
                // nothing, while a different collection, even one with the same items, replaces
                // the cache and notifies. Assigning null clears the cache, so the next read
                // rebuilds from the detail table.
                if (!object.ReferenceEquals(_TEST_NORM_LIST, value))
                {
                    _TEST_NORM_LIST = value;
                    // The notification carries the list property's own name, so anything bound to
                    // that list re-reads the getter.
                    NotifyPropertyChanged(_.TEST_NORM_LIST);
                }
            }
        }

        private object _TEST_PROCESS_LIST;
        public object TEST_PROCESS_LIST
        {
            get
            {
                // Uses the same lazy pattern as TEST_NORM_LIST, with mode Test and the process
                // enum kind; removeAll keeps its default of false.
                if (object.ReferenceEquals(_TEST_PROCESS_LIST, null)) _TEST_PROCESS_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.WeldingProcess);
                return _TEST_PROCESS_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_TEST_PROCESS_LIST, value))
                {
                    _TEST_PROCESS_LIST = value;
                    NotifyPropertyChanged(_.TEST_PROCESS_LIST);
                }
            }
        }

        private object _TEST_WELD_KIND_LIST;
        public object TEST_WELD_KIND_LIST
        {
            get
            {
                if (object.ReferenceEquals(_TEST_WELD_KIND_LIST, null)) _TEST_WELD_KIND_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.WeldingKind);
                return _TEST_WELD_KIND_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_TEST_WELD_KIND_LIST, value))
                {
                    _TEST_WELD_KIND_LIST = value;
                    NotifyPropertyChanged(_.TEST_WELD_KIND_LIST);
                }
            }
        }

        private object _TEST_JOINT_TYPE_LIST;
        public object TEST_JOINT_TYPE_LIST
        {
            get
            {
                if (object.ReferenceEquals(_TEST_JOINT_TYPE_LIST, null)) _TEST_JOINT_TYPE_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.JointType);
                return _TEST_JOINT_TYPE_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_TEST_JOINT_TYPE_LIST, value))
                {
                    _TEST_JOINT_TYPE_LIST = value;
                    NotifyPropertyChanged(_.TEST_JOINT_TYPE_LIST);
                }
            }
        }

        private object _TEST_SHIELD_GAS_LIST;
        public object TEST_SHIELD_GAS_LIST
        {
            get
            {
                // Test shielding gas passes removeAll as true, whereas VALID_SHIELD_GAS_LIST
                // leaves it false, so the two collections are built with different flags.
                if (object.ReferenceEquals(_TEST_SHIELD_GAS_LIST, null)) _TEST_SHIELD_GAS_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.ShieldingGas, true);
                return _TEST_SHIELD_GAS_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_TEST_SHIELD_GAS_LIST, value))
                {
                    _TEST_SHIELD_GAS_LIST = value;
                    NotifyPropertyChanged(_.TEST_SHIELD_GAS_LIST);
                }
            }
        }

        private object _TEST_MAT_GRP_LIST;
        public object TEST_MAT_GRP_LIST
        {
            get
            {
                if (object.ReferenceEquals(_TEST_MAT_GRP_LIST, null)) _TEST_MAT_GRP_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.MaterialGroup);
                return _TEST_MAT_GRP_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_TEST_MAT_GRP_LIST, value))
                {
                    _TEST_MAT_GRP_LIST = value;
                    NotifyPropertyChanged(_.TEST_MAT_GRP_LIST);
                }
            }
        }

        private object _TEST_MAT_TYP_LIST;
        public object TEST_MAT_TYP_LIST
        {
            get
            {
                if (object.ReferenceEquals(_TEST_MAT_TYP_LIST, null)) _TEST_MAT_TYP_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.MaterialType);
                return _TEST_MAT_TYP_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_TEST_MAT_TYP_LIST, value))
                {
                    _TEST_MAT_TYP_LIST = value;
                    NotifyPropertyChanged(_.TEST_MAT_TYP_LIST);
                }
            }
        }

        private object _TEST_POSITION_LIST;
        public object TEST_POSITION_LIST
        {
            get
            {
                if (object.ReferenceEquals(_TEST_POSITION_LIST, null)) _TEST_POSITION_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.WeldingPosition);
                return _TEST_POSITION_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_TEST_POSITION_LIST, value))
                {
                    _TEST_POSITION_LIST = value;
                    NotifyPropertyChanged(_.TEST_POSITION_LIST);
                }
            }
        }

        private object _TEST_DETAIL_LIST;
        public object TEST_DETAIL_LIST
        {
            get
            {
                if (object.ReferenceEquals(_TEST_DETAIL_LIST, null)) _TEST_DETAIL_LIST = _GetEnumItems(WelderApprovalMode.Test, NormeLin.Base.EnumTable.WeldingEnumId.WeldingDetail);
                return _TEST_DETAIL_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_TEST_DETAIL_LIST, value))
                {
                    _TEST_DETAIL_LIST = value;
                    NotifyPropertyChanged(_.TEST_DETAIL_LIST);
                }
            }
        }

        private object _VALID_PROCESS_LIST;
        public object VALID_PROCESS_LIST
        {
            get
            {
                // The Validity lists mirror the Test ones with WelderApprovalMode.Validity, so the
                // same enum kind gives a separately filtered set and a separate cache for each
                // mode.
                if (object.ReferenceEquals(_VALID_PROCESS_LIST, null)) _VALID_PROCESS_LIST = _GetEnumItems(WelderApprovalMode.Validity, NormeLin.Base.EnumTable.WeldingEnumId.WeldingProcess);
                return _VALID_PROCESS_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_VALID_PROCESS_LIST, value))
                {
                    _VALID_PROCESS_LIST = value;
                    NotifyPropertyChanged(_.VALID_PROCESS_LIST);
                }
            }
        }

        private object _VALID_WELD_KIND_LIST;
        public object VALID_WELD_KIND_LIST
        {
            get
            {
                if (object.ReferenceEquals(_VALID_WELD_KIND_LIST, null)) _VALID_WELD_KIND_LIST = _GetEnumItems(WelderApprovalMode.Validity, NormeLin.Base.EnumTable.WeldingEnumId.WeldingKind);
                return _VALID_WELD_KIND_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_VALID_WELD_KIND_LIST, value))
                {
                    _VALID_WELD_KIND_LIST = value;
                    NotifyPropertyChanged(_.VALID_WELD_KIND_LIST);
                }
            }
        }

        private object _VALID_JOINT_TYPE_LIST;
        public object VALID_JOINT_TYPE_LIST
        {
            get
            {
                if (object.ReferenceEquals(_VALID_JOINT_TYPE_LIST, null)) _VALID_JOINT_TYPE_LIST = _GetEnumItems(WelderApprovalMode.Validity, NormeLin.Base.EnumTable.WeldingEnumId.JointType);
                return _VALID_JOINT_TYPE_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_VALID_JOINT_TYPE_LIST, value))
                {
                    _VALID_JOINT_TYPE_LIST = value;
                    NotifyPropertyChanged(_.VALID_JOINT_TYPE_LIST);
                }
            }
        }

        private object _VALID_SHIELD_GAS_LIST;
        public object VALID_SHIELD_GAS_LIST
        {
            get
            {
                // Here removeAll stays at its default of false, unlike the Test shielding gas
                // list.
                if (object.ReferenceEquals(_VALID_SHIELD_GAS_LIST, null)) _VALID_SHIELD_GAS_LIST = _GetEnumItems(WelderApprovalMode.Validity, NormeLin.Base.EnumTable.WeldingEnumId.ShieldingGas);
                return _VALID_SHIELD_GAS_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_VALID_SHIELD_GAS_LIST, value))
                {
                    _VALID_SHIELD_GAS_LIST = value;
                    NotifyPropertyChanged(_.VALID_SHIELD_GAS_LIST);
                }
            }
        }

        private object _VALID_MAT_GRP_LIST;
        public object VALID_MAT_GRP_LIST
        {
            get
            {
                if (object.ReferenceEquals(_VALID_MAT_GRP_LIST, null)) _VALID_MAT_GRP_LIST = _GetEnumItems(WelderApprovalMode.Validity, NormeLin.Base.EnumTable.WeldingEnumId.MaterialGroup);
                return _VALID_MAT_GRP_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_VALID_MAT_GRP_LIST, value))
                {
                    _VALID_MAT_GRP_LIST = value;
                    NotifyPropertyChanged(_.VALID_MAT_GRP_LIST);
                }
            }
        }

        private object _VALID_MAT_TYP_LIST;
        public object VALID_MAT_TYP_LIST
        {
            get
            {
                if (object.ReferenceEquals(_VALID_MAT_TYP_LIST, null)) _VALID_MAT_TYP_LIST = _GetEnumItems(WelderApprovalMode.Validity, NormeLin.Base.EnumTable.WeldingEnumId.MaterialType);
                return _VALID_MAT_TYP_LIST;
            }
            set
            {
                
                if (!object.ReferenceEquals(_VALID_MAT_TYP_LIST, value))
                {
                    _VALID_MAT_TYP_LIST = value;
                    NotifyPropertyChanged(_.VALID_MAT_TYP_LIST);
                }
            }
        }

        private object _VALID_POSITION_LIST;
        public object VALID_POSITION_LIST
        {
            get
            {
                if (object.ReferenceEquals(_VALID_POSITION_LIST, null)) _VALID_POSITION_LIST = _GetEnumItems(WelderApprovalMode.Validity, NormeLin.Base.EnumTable.WeldingEnumId.WeldingPosition);
                return _VALID_POSITION_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_VALID_POSITION_LIST, value))
                {
                    _VALID_POSITION_LIST = value;
                    NotifyPropertyChanged(_.VALID_POSITION_LIST);
                }
            }
        }

        private object _VALID_DETAIL_LIST;
        public object VALID_DETAIL_LIST
        {
            get
            {
                if (object.ReferenceEquals(_VALID_DETAIL_LIST, null)) _VALID_DETAIL_LIST = _GetEnumItems(WelderApprovalMode.Validity, NormeLin.Base.EnumTable.WeldingEnumId.WeldingDetail);
                return _VALID_DETAIL_LIST;
            }
            set
            {
                if (!object.ReferenceEquals(_VALID_DETAIL_LIST, value))
                {
                    _VALID_DETAIL_LIST = value;
                    NotifyPropertyChanged(_.VALID_DETAIL_LIST);
                }
            }
        }

        /// <summary>
        /// Returns null in three cases: the row's Table is not a WelderApproval_Table, that table
        /// has no WelderApprovalDetTable, or no detail row matches the filter. Otherwise it returns
        /// a new collection of the matching detail rows, built with the given removeAll flag.
        /// </summary>
        private EnumItemCollection _GetEnumItems(WelderApprovalMode mode, WeldingEnumId eitm, bool removeAll = false)
        {
            // The pattern match both checks the table's type and gives typed access to its detail
            // table. A detached row, or one in another table type, falls through to null.
            if (this.Table is WelderApproval_Table tbl)
            {
                if (!object.ReferenceEquals(tbl.WelderApprovalDetTable, null))
                {
                    // The filter text comes from WelderApprovalDet_Factory.GetEnumFilter, built
                    // from the approval id and the mode and enum kind cast to int.
                    var rows = tbl.WelderApprovalDetTable.SelectDataRows(WelderApprovalDet_Factory.GetEnumFilter(WAPP_ID.ToInt32(), (int)mode, (int)eitm));
                    // A match with no rows returns null rather than an empty collection, so
                    // callers see the same value as when no detail table is attached.
                    if (rows.Length > 0)
                    {
                        // removeAll is handed to the collection constructor unchanged.
                        var r = new EnumItemCollection(removeAll);
                        for (int i = 0; i < rows.Length; i++)
                        {
                            // Each matching DataRow is wrapped as a WelderApprovalDet_Row before
                            // it is added, in the order SelectDataRows returned the rows.
                            r.Add(DataRowExtensions.ToSpRow<WelderApprovalDet_Row>(rows[i]));
                        }
                        return r;
                    }
                }
            }
            return default;
        }

        #endregion

        #region LateLoading

        /// <summary>
        /// Builds a new list on every read, holding one entry for EXPIRY, so changes made to the
        /// returned list are not kept.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return new List<LateLoadingInfo>() {
                  new LateLoadingInfo(){ColumnName = _.EXPIRY}
                };
            }
        }

        public void UpdateLateLoading()
        {
            // Calls NotifyPropertyChanged for each column named in LateLoadingInfos, here only
            // EXPIRY, so bindings re-read the value after it has been set.
            foreach (var l in LateLoadingInfos) NotifyPropertyChanged(l.ColumnName);
        }

        /// <summary>
        /// Interpolates the current WAPP_ID and is rebuilt on each read; for example, an id of 42
        /// gives WAPP_ID=42.
        /// </summary>
        public string LateLoadingJoinExpression => $"WAPP_ID={WAPP_ID}";
        #endregion
    }
}
