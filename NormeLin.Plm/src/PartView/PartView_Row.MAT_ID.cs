/*
 * Exposes columns of the underlying part row (_partRow) as object-typed properties of this view
 * row, so bindings read and write part data through one place and get PropertyChanged for each
 * change made. The column getters return DBNull when amv is set and null when no part row is
 * attached. Each setter checks the read-only list, then amv, then the part row, and drops the
 * write if any check fails. MAT_ID and PRF_ID do more: they skip unchanged values, fill or clear
 * dependent columns, and may ask PartViewTable to recompute the master part. PCE_REV is read-only
 * and derives a revision from the row, its key row and its sub-assembly rows.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using System;
using System.Collections;
using System.ComponentModel;

namespace NormeLin.Plm.PartView
{
    public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IReadOnlyPropertyObject, IMandatoryPropertyObject, SOLVEVAN_MasterPartRow,SOLVEVAN_ProgressMonitorRow,SOLVEVAN_LateLoading
    {

        #region PART Table fields


        /// <summary>
        /// Material id of the part row. Reads give the raw column value; writes compare as
        /// integers, clear the material name together with the id, and can trigger master-part
        /// recalculation.
        /// </summary>
        public object MAT_ID
        {
            get
            {
                // With amv set, DBNull is returned even when a part row exists; with no part row
                // the result is null, so the two cases give different values.
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.MAT_ID;
                }
                return null;
            }
            set
            {
                // Guards run in this order: read-only list, amv, missing part row; any of them
                // drops the write silently and raises no notification.
                if (this.IsReadOnlyProperty(nameof(Part_Row.MAT_ID))) return;
                if (amv) return;
                if (this._partRow == null) return;
                // A non-empty value is compared with the stored one as integers, so writing the
                // string "7" over a stored 7 returns early with no PropertyChanged and no
                // master-part update.
                if (value != DBNull.Value && value != null)
                {
                    if (_partRow.MAT_ID != DBNull.Value && _partRow.MAT_ID != null)
                    {
                        if (Convert.ToInt32(_partRow.MAT_ID) == Convert.ToInt32(value))
                            return;
                    }
                    // The id is written through the typed property; MAT_NAM is left as it is on
                    // this path, unlike in the clearing branch.
                    _partRow.MAT_ID = value;
                }
                else
                {
                    // Null and DBNull both mean clear; if the column is already empty, nothing is
                    // written and no event fires.
                    if (_partRow[nameof(Part.Part_Row.MAT_ID)] == DBNull.Value || _partRow[nameof(Part.Part_Row.MAT_ID)] == null)
                        return;
                    // Clearing the id also clears MAT_NAM so the row keeps no name for a material
                    // it no longer has.
                    _partRow[nameof(Part.Part_Row.MAT_NAM)] = DBNull.Value;
                    _partRow[nameof(Part.Part_Row.MAT_ID)] = DBNull.Value;
                    OnPropertyChanged(nameof(Part_Row.MAT_NAM));
                }
                // Reached from both the set and the clear branch, so MAT_ID is announced after
                // either kind of real change.
                OnPropertyChanged(nameof(Part_Row.MAT_ID));
                // Master-part recalculation runs for mode All, or for ExceptSubAssembly only when
                // this row is not part of a sub-assembly; any other mode skips it.
                if (Param.MasterAuto == PartMasterAuto.All || (Param.MasterAuto == PartMasterAuto.ExceptSubAssembly && !RowIsPartOfSubAssembly))
                    PartViewTable.SetMasterPartAuto();
            }
        }

        /// <summary>
        /// Plain pass-through column, like the ones that follow up to PCE_APP; the setter has no
        /// equality check, so assigning the same value again still raises PropertyChanged.
        /// </summary>
        public object TRT_ID
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.TRT_ID;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.TRT_ID))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.TRT_ID = value;
                OnPropertyChanged(nameof(Part_Row.TRT_ID));

            }
        }

        public object PNT_ID
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.PNT_ID;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PNT_ID))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.PNT_ID = value;
                OnPropertyChanged(nameof(Part_Row.PNT_ID));

            }
        }

        public object PCE_ARROW
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.PCE_ARROW;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PCE_ARROW))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.PCE_ARROW = value;
                OnPropertyChanged(nameof(Part_Row.PCE_ARROW));

            }
        }

        public object PCE_TYP_ID
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.PCE_TYP_ID;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PCE_TYP_ID))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.PCE_TYP_ID = value;
                OnPropertyChanged(nameof(Part_Row.PCE_TYP_ID));

            }
        }

        /// <summary>
        /// Profile id. Setting a real id looks up the profile, copies its name, category and
        /// PRF_PRS into the part row, resets dependent columns and may recompute PCE_CAM; null,
        /// DBNull and -1 take the clearing path at the end.
        /// </summary>
        public object PRF_ID
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.PRF_ID;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PRF_ID))) return;
                if (amv) return;
                if (this._partRow == null) return;
                // -1 is handled like null and DBNull. Example: value -1 with a stored PRF_ID of 12
                // skips the lookup and only clears PRF_NAM below.
                if (value != DBNull.Value && value != null && Convert.ToInt32(value) != -1)
                {
                    // The value is normalised to a boxed int through its string form, so "12" and
                    // 12 are stored the same way; an equal stored id returns with nothing changed.
                    object obj = Convert.ToInt32(value.ToString());
                    if (_partRow.PRF_ID != DBNull.Value && _partRow.PRF_ID != null && Convert.ToInt32(obj) == Convert.ToInt32(_partRow.PRF_ID))
                        return;
                    NormeLin.Base.Profile.Profile_Row pr_row;
                    // If no profile matches the id, the setter returns before writing anything, so
                    // PRF_ID keeps its old value and no event fires.
                    if ((pr_row = NormeLin.Base.Profile.Profile_Factory.GetById((int)obj, null).GetFirst() as NormeLin.Base.Profile.Profile_Row) == null)
                    {
                        return;
                    }
                    // Category text is mapped to Profile_Category, with Unknown when it cannot be
                    // mapped; the PCE_CAM and USR_CUT branches below depend on it.
                    Profile_Category t = pr_row.PRF_CAT.ToEnumType(Profile_Category.Unknown);
                    // PCE_CAM is recomputed here only when it already holds a value; an empty
                    // PCE_CAM is not touched by this block.
                    if (!PCE_CAM.IsNullOrDbNull())
                    {
                        object pceCam = DBNull.Value;
                        // For categories I_E, T_P and L_P the value stays DBNull; any other
                        // category gets FunctionCAM's result, fed with the project name found by
                        // COM_ID, the part name, the new profile's name, length, width, PCE_UNI
                        // and the current PCE_CAM.
                        if (t != Profile_Category.I_E && t != Profile_Category.T_P && t != Profile_Category.L_P)
                        {

                            pceCam = FunctionCAM((string)NormeLin.Base.Project.Project_Factory.GetById((int)this.GetPartRow().COM_ID, null, false, false).GetFirst().COM_NAM, PCE_NAM, pr_row.PRF_NAM.ToString(), _partRow.PCE_LEN, _partRow.PCE_WDT, this.GetPartRow().PCE_UNI, PCE_CAM);
                        }

                        // PCE_CAM is written before PRF_ID changes, so FunctionCAM receives the
                        // new profile name as an argument while the row still holds the old
                        // profile id.
                        GetPartRow().PCE_CAM = pceCam;

                        OnPropertyChanged(Part.Part_Row.___Fields.PCE_CAM);
                    }

                    _partRow.PRF_ID = obj;
                    _partRow[nameof(Part.Part_Row.___Fields.PRF_NAM)] = pr_row.PRF_NAM.ToString();
                    _partRow[nameof(Part.Part_Row.___Fields.PRF_CAT)] = (object)pr_row.PRF_CAT.ToString().ToUpper();
                    _partRow[nameof(Part.Part_Row.___Fields.PRF_PRS)] = pr_row.PRF_PRS;
                    // PCE_GRP is forced to 1 on every profile change.
                    _partRow[nameof(Part.Part_Row.___Fields.PCE_GRP)] = 1;
                    // This runs whether or not the block above ran, so an I_E profile always ends
                    // with PCE_CAM 0, overwriting the DBNull set earlier.
                    if (t == Profile_Category.I_E)
                        _partRow[nameof(Part.Part_Row.___Fields.PCE_CAM)] = 0;
                    // USR_CUT is reset to 0 for every category except U, PP and PI, which keep
                    // their current value.
                    if (t != Profile_Category.U && t != Profile_Category.PP && t != Profile_Category.PI)
                    {
                        _partRow[nameof(Part.Part_Row.___Fields.USR_CUT)] = 0;
                    }
                    // Notifications are raised only after all writes; GRD_CPX and OPETMP are
                    // announced as well although this setter writes neither.
                    OnPropertyChanged(Part.Part_Row.___Fields.PRF_NAM);
                    OnPropertyChanged(Part.Part_Row.___Fields.PCE_CAM);
                    OnPropertyChanged(Part.Part_Row.___Fields.PRF_CAT);
                    OnPropertyChanged(Part.Part_Row.___Fields.PRF_PRS);
                    OnPropertyChanged(Part.Part_Row.___Fields.USR_CUT);
                    OnPropertyChanged(Part.Part_Row.___Fields.GRD_CPX);
                    OnPropertyChanged(Part.Part_Row.___Fields.OPETMP);
                    // Same master-part rule as in MAT_ID, but here it runs only after a profile is
                    // applied, not after clearing.
                    if (Param.MasterAuto == PartMasterAuto.All || (Param.MasterAuto == PartMasterAuto.ExceptSubAssembly && !RowIsPartOfSubAssembly))
                        PartViewTable.SetMasterPartAuto();
                    return;
                }
                // Clearing path: only PRF_NAM is emptied and announced, and only when a profile id
                // is stored; PRF_ID, PRF_CAT and PRF_PRS keep their values.
                if (_partRow.PRF_ID != DBNull.Value && _partRow.PRF_ID != null)
                {
                    _partRow[nameof(Part.Part_Row.___Fields.PRF_NAM)] = DBNull.Value;
                    OnPropertyChanged(Part_Row.___Fields.PRF_NAM);

                }
            }
        }

        public object GRP_ID
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.GRP_ID;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.GRP_ID))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.GRP_ID = value;
                OnPropertyChanged(nameof(Part_Row.GRP_ID));

            }
        }

        public object USR_IDC
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.USR_IDC;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.USR_IDC))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.USR_IDC = value;
                OnPropertyChanged(nameof(Part_Row.USR_IDC));

            }
        }

        public object USR_IDM
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.USR_IDM;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.USR_IDM))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.USR_IDM = value;
                OnPropertyChanged(nameof(Part_Row.USR_IDM));

            }
        }

        public object PCE_CMT1
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.PCE_CMT1;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PCE_CMT1))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.PCE_CMT1 = value;
                OnPropertyChanged(nameof(Part_Row.PCE_CMT1));

            }
        }

        public object PCE_CMT2
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.PCE_CMT2;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PCE_CMT2))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.PCE_CMT2 = value;
                OnPropertyChanged(nameof(Part_Row.PCE_CMT2));

            }
        }

        public object PCE_CMT3
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.PCE_CMT3;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PCE_CMT3))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.PCE_CMT3 = value;
                OnPropertyChanged(nameof(Part_Row.PCE_CMT3));

            }
        }

        public object PCE_PRD_UTL
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    // Unlike the other column getters, this one returns the stored value passed
                    // through ToInt32 with a 0 argument rather than the raw column object; the
                    // setter still stores whatever it is given.
                    return _partRow.PCE_PRD_UTL.ToInt32(0);
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PCE_PRD_UTL))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.PCE_PRD_UTL = value;
                OnPropertyChanged(nameof(Part_Row.PCE_PRD_UTL));

            }
        }

        public object PCE_APP
        {

            get
            {
                if (amv) return DBNull.Value;
                if (this._partRow != null)
                {
                    return _partRow.PCE_APP;
                }
                return null;
            }
            set
            {
                if (this.IsReadOnlyProperty(nameof(Part_Row.PCE_APP))) return;
                if (amv) return;
                if (this._partRow == null) return;
                _partRow.PCE_APP = value;
                OnPropertyChanged(nameof(Part_Row.PCE_APP));

            }
        }
        /// <summary>
        /// Read-only creation date from CreationModificationDate; under amv it returns an empty
        /// string rather than the DBNull the column getters give.
        /// </summary>
        public object DATC
        {
            get
            {
                if (this.amv)
                    return "";
                if (this._partRow != null)
                    return this.CreationModificationDate(GetDateType.Creation);
                return null;
            }
        }

        /// <summary>
        /// Modification counterpart of DATC, with the same amv and null behaviour.
        /// </summary>
        public object DATM
        {
            get
            {
                if (this.amv)
                    return "";
                if (this._partRow != null)
                    return this.CreationModificationDate(GetDateType.Modification);
                return null;
            }
        }

        /// <summary>
        /// Highest revision found across the part row, PRF_REV, KEYR_CODREV, the key row's
        /// KEYR_REV, the child rows and the sub-assembly row. Returns 0 when revision management is
        /// off or no _partViewTable is attached.
        /// </summary>
        public int PCE_REV
        {
            get
            {
                int num = 0;
                // With amv set, the row reports _partViewTable.ComNbRev and ignores all part revisions.
                if (this.amv && this._partViewTable != null)
                    num = this._partViewTable.ComNbRev;
                else if (Param.GestionRevision && this._partViewTable != null)
                {
                    // Starts from the part's own PCE_REV; each later source replaces num only when
                    // strictly greater. Example: PCE_REV 2, PRF_REV 3, KEYR_CODREV DBNull and
                    // child rows at 1 and 4 give 4, unless PREASS_REV is higher.
                    num = Convert.ToInt32(this._partRow.PCE_REV);
                    // PRF_REV and KEYR_CODREV are optional columns, so each is checked for
                    // presence and for DBNull before it is converted.
                    if (this._partRow.ContainProperty(Part.Part_Row.___Fields.PRF_REV) && this._partRow[Part.Part_Row.___Fields.PRF_REV] != DBNull.Value && Convert.ToInt32(this._partRow[Part.Part_Row.___Fields.PRF_REV]) > num)
                        num = Convert.ToInt32(this._partRow[Part.Part_Row.___Fields.PRF_REV]);
                    if (this._partRow.ContainProperty(Part.Part_Row.___Fields.KEYR_CODREV) && this._partRow[Part.Part_Row.___Fields.KEYR_CODREV] != DBNull.Value && Convert.ToInt32(this._partRow[Part.Part_Row.___Fields.KEYR_CODREV]) > num)
                        num = Convert.ToInt32(this._partRow[Part.Part_Row.___Fields.KEYR_CODREV]);
                    if (this._keyAssRow != null && !this._keyAssRow.KEYR_REV.IsNullOrDbNull() && Convert.ToInt32(this._keyAssRow.KEYR_REV) > num)
                        num = Convert.ToInt32(this._keyAssRow.KEYR_REV);
                    if (this._subAssemblyRowCollection != null)
                    {
                        // Each child's PCE_REV is this same getter, so the walk recurses through
                        // nested sub-assemblies and the deepest maximum rises to the top row.
                        foreach (PartView_Row partView_Row in (IEnumerable)this._subAssemblyRowCollection)
                        {
                            if (Convert.ToInt32(partView_Row.PCE_REV) > num)
                                num = Convert.ToInt32(partView_Row.PCE_REV);
                        }
                    }
                    // The PREASS_REV value of _subAssemblyRow is compared last and can raise the result above
                    // all child rows.
                    if (this._subAssemblyRow != null && Convert.ToInt32(_subAssemblyRow.PREASS_REV) > num)
                        num = Convert.ToInt32(this._subAssemblyRow.PREASS_REV);
                }
                return num;
            }
        }
        #endregion

    }
}
