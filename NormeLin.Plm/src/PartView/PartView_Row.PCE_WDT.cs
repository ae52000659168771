/*
 * Exposes one part row's width, weights, surface, perimeters, designation and unit as object-typed
 * properties over _partRow. Getters turn a missing row or a null or DBNull column into
 * DBNull.Value, and return DBNull.Value for everything while amv is true. Most setters check
 * IsReadOnlyProperty, amv and _partRow in turn, store null as DBNull.Value, write the column and
 * raise OnPropertyChanged. The width and unit setters also rebuild an existing PCE_CAM through
 * CalculeCut, using the project name found from COM_ID. The width setter then re-runs master-part
 * auto-assignment.
 */
using System;
using System.ComponentModel;

using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using NormeLin.Base.Project;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using Jalvavel.Logic.Objects;
using System.Windows.Forms;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Logic;

namespace NormeLin.Plm.PartView
{
    public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IExpandObject, IExpandParentObject<PartView_Row>, IExpandParentObject, IReadOnlyPropertyObject, IDisposable, IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// The getter gives callers a single empty marker: DBNull.Value when amv is set, when there
        /// is no row, or when the column is null or DBNull.
        /// </summary>
        public object PCE_WDT
        {
            get
            {
                if (amv || _partRow == null || _partRow.PCE_WDT == DBNull.Value || _partRow.PCE_WDT == null)
                    return DBNull.Value;
                return _partRow.PCE_WDT;
            }
            set
            {
                // In the read-only case the incoming value is ignored and 0 is written to the row,
                // if there is one, with a change notification still raised.
                if (IsReadOnlyProperty(lm.iwe(117422)))
                {
                    if (_partRow != null)
                    {
                        _partRow.PCE_WDT = 0;
                        OnPropertyChanged(lm.iwe(117422));
                    }
                }
                else if (!amv && _partRow != null)
                {
                    // The machining-file name is rebuilt only when the row already has one, so a
                    // width change never creates a PCE_CAM where there was none.
                    if (PCE_CAM != DBNull.Value && PCE_CAM != null)
                    {
                        // The project name is read from the first row of the table that
                        // Project_Factory.GetById returns for the part's COM_ID.
                        String comName = (string)(((Project_Factory.GetById((int)GetPartRow().COM_ID) as Table<Project_Row>).GetFirst() as Project_Base_Row).COM_NAM);
                        // The machining-file name is rebuilt from the new width before the width
                        // itself is written, so it must be passed the incoming value rather than
                        // read back from _partRow.PCE_WDT.
                        GetPartRow().PCE_CAM = CalculeCut(comName, PCE_NAM, PRF_NAM, _partRow.PCE_LEN, value, GetPartRow().PCE_UNI, PCE_CAM);
                        // The notification for the rebuilt CAM value is raised before the width is
                        // stored and announced.
                        OnPropertyChanged(lm.iwe(118195));
                    }
                    // Null is stored as DBNull.Value, so the row never holds a CLR null for the
                    // width.
                    if (value != DBNull.Value && value != null)
                        _partRow.PCE_WDT = value;
                    else
                        _partRow.PCE_WDT = DBNull.Value;

                    OnPropertyChanged(lm.iwe(117422));
                }
                // This sits outside both branches, so it also runs when amv is set or _partRow is
                // null. With UniquementAssemblage, it runs only for rows that are not part of a
                // sub-assembly.
                if (Param.MasterAuto == PartMasterAuto.oui || (Param.MasterAuto == PartMasterAuto.UniquementAssemblage && RowIsPartOfSubAssembly == false))
                    PartViewTable.SetMasterPartAuto();
            }
        }
        /// <summary>
        /// Net weight, hidden while the stored weights are marked stale.
        /// </summary>
        public object PCE_PDS
        {
            get
            {
                // While _partRow.NeedCalculateWeight is set the stored weight is stale, so DBNull.Value
                // is shown instead of a wrong number.
                if (amv || _partRow == null || _partRow.PCE_PDS == DBNull.Value || _partRow.PCE_PDS == null || _partRow.NeedCalculateWeight)
                    return DBNull.Value;
                return _partRow.PCE_PDS;
            }
            set
            {
                // Each guard returns before any write, so a rejected assignment leaves the column
                // unchanged and raises no notification.
                if (IsReadOnlyProperty(lm.iwe(119065)))
                    return;
                if (amv)
                    return;
                if (_partRow == null)
                    return;
                if (value != DBNull.Value && value != null)
                    _partRow.PCE_PDS = value;
                else
                    _partRow.PCE_PDS = DBNull.Value;

                OnPropertyChanged(lm.iwe(119065));
            }
        }
        /// <summary>
        /// Gross weight follows the same staleness rule as PCE_PDS and is blanked while
        /// NeedCalculateWeight is set.
        /// </summary>
        public object PCE_PDS_BRUT
        {
            get
            {
                if (amv || _partRow == null || _partRow.PCE_PDS_BRUT == DBNull.Value || _partRow.PCE_PDS_BRUT == null || _partRow.NeedCalculateWeight)
                    return DBNull.Value;
                return _partRow.PCE_PDS_BRUT;
            }
            set
            {
                if (IsReadOnlyProperty(lm.iwe(119015)))
                    return;
                if (amv)
                    return;
                if (_partRow == null)
                    return;
                if (value != DBNull.Value && value != null)
                    _partRow.PCE_PDS_BRUT = value;
                else
                    _partRow.PCE_PDS_BRUT = DBNull.Value;

                OnPropertyChanged(lm.iwe(119015));
            }
        }
        /// <summary>
        /// Read-only weight with a fallback. For example, PCE_PDS_CAD of DBNull and PCE_PDS of 12.5
        /// with NeedCalculateWeight false gives 12.5, while the same row with NeedCalculateWeight
        /// true gives DBNull.Value.
        /// </summary>
        public object PCE_PDS_CAD
        {
            get
            {
                if (amv)
                    return DBNull.Value;

                if (_partRow != null && _partRow.PCE_PDS_CAD != DBNull.Value && _partRow.PCE_PDS_CAD != null)
                    return _partRow.PCE_PDS_CAD;

                // The fallback reads _partRow.PCE_PDS directly rather than through the PCE_PDS
                // getter, so it can return a null or DBNull held in that column.
                if (_partRow != null && !_partRow.NeedCalculateWeight)
                    return _partRow.PCE_PDS;

                return DBNull.Value;

            }
        }
        /// <summary>
        /// Unlike the other weights, the custom weight is not hidden by NeedCalculateWeight.
        /// </summary>
        public object PCE_PDS_CUST
        {
            get
            {
                if (amv || _partRow == null || _partRow.PCE_PDS_CUST == DBNull.Value || _partRow.PCE_PDS_CUST == null)
                    return DBNull.Value;
                return _partRow.PCE_PDS_CUST;
            }
            set
            {
                if (IsReadOnlyProperty(lm.iwe(118910)))
                    return;
                if (amv)
                    return;
                if (_partRow == null)
                    return;
                if (value != DBNull.Value && value != null)
                    _partRow.PCE_PDS_CUST = value;
                else
                    _partRow.PCE_PDS_CUST = DBNull.Value;

                OnPropertyChanged(lm.iwe(118910));
            }
        }
        public object PCE_SUR
        {
            get
            {
                // Surface counts as a weight-derived value and is blanked while
                // NeedCalculateWeight is set.
                if (amv || _partRow == null || _partRow.PCE_SUR == DBNull.Value || _partRow.PCE_SUR == null || _partRow.NeedCalculateWeight)
                    return DBNull.Value;
                return _partRow.PCE_SUR;
            }
            set
            {
                if (IsReadOnlyProperty(lm.iwe(119772)))
                    return;

                if (amv)
                    return;
                if (_partRow == null)
                    return;
                if (value != DBNull.Value && value != null)
                    _partRow.PCE_SUR = value;
                else
                    _partRow.PCE_SUR = DBNull.Value;

                OnPropertyChanged(lm.iwe(119772));
            }
        }
        public object PCE_PERI_EXT
        {
            get
            {
                // The perimeter getters ignore NeedCalculateWeight and show the stored value at
                // all times.
                if (amv || _partRow == null || _partRow.PCE_PERI_EXT == DBNull.Value || _partRow.PCE_PERI_EXT == null)
                    return DBNull.Value;
                return _partRow.PCE_PERI_EXT;
            }
            set
            {
                if (IsReadOnlyProperty(lm.iwe(119619)))
                    return;

                if (amv)
                    return;
                if (_partRow == null)
                    return;
                if (value != DBNull.Value && value != null)
                    _partRow.PCE_PERI_EXT = value;
                else
                    _partRow.PCE_PERI_EXT = DBNull.Value;

                OnPropertyChanged(lm.iwe(119619));
            }
        }
        public object PCE_PERI_INT
        {
            get
            {
                if (amv || _partRow == null || _partRow.PCE_PERI_INT == DBNull.Value || _partRow.PCE_PERI_INT == null)
                    return DBNull.Value;
                return _partRow.PCE_PERI_INT;
            }
            set
            {
                if (IsReadOnlyProperty(lm.iwe(119567)))
                    return;

                if (amv)
                    return;
                if (_partRow == null)
                    return;
                if (value != DBNull.Value && value != null)
                    _partRow.PCE_PERI_INT = value;
                else
                    _partRow.PCE_PERI_INT = DBNull.Value;

                OnPropertyChanged(lm.iwe(119567));
            }
        }
        /// <summary>
        /// Designation; a child row with an empty designation shows a translated label chosen by
        /// its PRE_PLANE.
        /// </summary>
        public object PCE_DES
        {
            get
            {
                if (amv)
                    return DBNull.Value;
                // With no row this getter returns null, not DBNull.Value.
                if (_partRow == null)
                    return null;
                if (_parentRow != null)
                {
                    // DBNull.ToString() yields an empty string, so a DBNull designation counts as
                    // empty here. A PRE_PLANE value that no case matches falls through to the
                    // stored designation.
                    if(_partRow.PCE_DES.ToString() == String.Empty && PRE_PLANE != PartsOfPRS.Undefined)
                    switch (PRE_PLANE)
                    {
                        case PartsOfPRS.Web: return Traduction.TradWord(lm.iwe(119430));
                        case PartsOfPRS.TopFlange: return Traduction.TradWord(lm.iwe(119444));
                        case PartsOfPRS.BottomFlange: return Traduction.TradWord(lm.iwe(120229));
                        case PartsOfPRS.BackWeb: return Traduction.TradWord(lm.iwe(119830));
                    }
                }
                return _partRow.PCE_DES;
            }
            set
            {
                if (IsReadOnlyProperty(lm.iwe(121277)))
                    return;

                if (amv)
                    return;
                if (_partRow == null)
                    return;
                // A text value is trimmed, then cut to PCE_DES_LENGTH. For example, with a limit
                // of 5, " abcdefgh " becomes "abcdefgh" and then "abcde". Null or DBNull is stored
                // as given.
                if (!CompareFunctions.NullOrDbNull(value))
                {
                    string newString = value.ToString().Trim();
                    if (newString.Length > PartViewTable.GetPartTable().PCE_DES_LENGTH)
                        newString = newString.Substring(0, PartViewTable.GetPartTable().PCE_DES_LENGTH);
                    _partRow.PCE_DES = newString;
                }
                else
                    _partRow.PCE_DES = value;
                OnPropertyChanged(lm.iwe(121277));
            }
        }
        /// <summary>
        /// Unit of the part; with no row the getter returns null, not DBNull.Value.
        /// </summary>
        public object PCE_UNI
        {
            get
            {
                if (amv)
                    return DBNull.Value;
                if (_partRow != null)
                    return _partRow.PCE_UNI;
                else
                    return null;
            }
            set
            {
                if (IsReadOnlyProperty(lm.iwe(121138)))
                    return;

                if (amv)
                    return;
                if (_partRow == null)
                    return;
                // The unit has not been written yet, so CalculeCut receives the new unit as an
                // argument alongside the stored length and width.
                if (PCE_CAM != DBNull.Value && PCE_CAM != null)
                {
                    String comName = (string)(((Project_Factory.GetById((int)GetPartRow().COM_ID) as Table<Project_Row>).GetFirst() as Project_Base_Row).COM_NAM);
                    GetPartRow().PCE_CAM = CalculeCut(comName, PCE_NAM, PRF_NAM, _partRow.PCE_LEN, _partRow.PCE_WDT, value, PCE_CAM);
                    OnPropertyChanged(lm.iwe(121118));
                }
                // Unlike the width setter, the unit is stored as given, without turning null into
                // DBNull.Value.
                _partRow.PCE_UNI = value;
                // Three change notifications follow the write, so listeners on any of these keys
                // see the row after the new unit is stored.
                OnPropertyChanged(lm.iwe(121138));
                OnPropertyChanged(lm.iwe(121077));
                OnPropertyChanged(lm.iwe(121037));
            }
        }
    }
}
