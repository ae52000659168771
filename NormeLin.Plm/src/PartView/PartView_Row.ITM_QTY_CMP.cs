/*
 * Computes three display properties of a part-view row from its part row, its key-assembly row
 * and, for rows inside a subassembly, the parent row's key-assembly row scaled by the
 * subassembly's PREASS_QTE. ITM_QTY_CMP compares the part's stored count with the required
 * quantity and returns a small status code, while ITM_QTY renders the two figures as text. PRF_NAM
 * reads the profile name and caches a lookup result in the part row. Its setter resolves a typed
 * name through Profile_Factory, copies profile data into the part row, raises change notifications
 * and can rerun master part assignment on PartViewTable. Each getter falls back to DBNull.Value
 * when the rows it needs are absent.
 */
using System;
using System.ComponentModel;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Part;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.WsActivity;
using ValvoNia.Services.Cad;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Represents strongly named DataRow class.
    /// </summary>
    public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IExpandObject, IExpandParentObject<PartView_Row>, IExpandParentObject, IReadOnlyPropertyObject, IDisposable, IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Status code comparing the part's count with the required quantity, with the checks made
        /// in this order: -1 when the count is larger, -2 when the count is -1, 1 when it is
        /// smaller, and 0 when they are equal. It is DBNull.Value when there is no part row, item
        /// quantities are off, or a needed key-assembly value is missing. For example, with no
        /// assembly id, a key-assembly value of 3 and a factor of 2 give 6, so a count of 4 yields
        /// 1 and a count of 8 yields -1.
        /// </summary>
        public object ITM_QTY_CMP
        {
          get {
            int quantity = default(int);
            if ((_partRow != null)) {
              if ((PartViewTable.WithItemQuantity)) {
                if ((_partRow[global::lm.iwe(61791)] != DBNull.Value)) {
                  NormeLin.Plm.KeyAss.KeyAss_Row keyAssRow = null;
                  int factor = 1;
                  // Top-level parts take the required count from their own key-assembly row with a
                  // factor of 1. Parts inside a subassembly use the parent row's key-assembly row,
                  // multiplied by the subassembly's PREASS_QTE read with 1 passed to ToInt32.
                  if ((RowIsPartOfSubAssembly == false)) {
                    if (((_keyAssRow ?? null) == null || _keyAssRow[global::lm.iwe(62244)] == DBNull.Value))
                      return DBNull.Value;
                    keyAssRow = _keyAssRow;
                  }
                  else {
                    if (((_parentRow == null || _parentRow._keyAssRow == null) || ((_subAssemblyRow ?? null) == null || (_parentRow._keyAssRow == null ||
                                                                                        _parentRow._keyAssRow[global::lm.iwe(62244)] ==
                                                                                        DBNull.Value))))
                      return DBNull.Value;
                    keyAssRow = _parentRow._keyAssRow;
                    factor = _subAssemblyRow.PREASS_QTE.ToInt32(1);
                  }
                  // The count is parsed from its text form, so content that is not integer text
                  // makes Convert.ToInt32 throw FormatException.
                  int itemQuantity = Convert.ToInt32(_partRow[global::lm.iwe(61791)].ToString());

                  // With an assembly id, two key-assembly columns are multiplied with the factor,
                  // for example 2 × 5 × 3 = 30. Without one, only the column checked for DBNull
                  // above is multiplied with the factor.
                  if (PartViewTable.GetAssId() > 0) {
                    quantity = Convert.ToInt32(keyAssRow[global::lm.iwe(62268)]) * Convert.ToInt32(keyAssRow[global::lm.iwe(62244)]) * factor;
                  }
                  else {
                    quantity = Convert.ToInt32(keyAssRow[global::lm.iwe(62244)].ToString()) * factor;
                  }
                  
                  if ((itemQuantity > quantity))
                    return -1;
                  if ((itemQuantity == -1))
                    return -2;
                  if ((itemQuantity < quantity))
                    return 1;
                  return 0;
                }
              }
            }
            return DBNull.Value;
          }
        }

        /// <summary>
        /// It is the quantity on all assemblies
        /// </summary>
        public object ITM_QTY 
        {
          // Produces text only when amv is false, the part's count column is non-zero, and the
          // project type column maps to the default ProjectTypeStd. Every other case gives
          // DBNull.Value.
          get {
            int quantity = default(int);
            if ((amv))
              return DBNull.Value;
            if ((_partRow != null)) {
              if ((PartViewTable.WithItemQuantity)) {
                if ((_partRow[global::lm.iwe(62094)] != DBNull.Value)) {
                  if ((Convert.ToInt32(_partRow[global::lm.iwe(62094)].ToString()) != 0)) {
                    if ((Convert.ToInt32(_partRow[global::lm.iwe(62073)].ToString()).ToEnumType<ProjectTypeStd>() ==
                         default(ProjectTypeStd))) {
                      NormeLin.Plm.KeyAss.KeyAss_Row keyAssRow = null;
                      int factor = 1;
                      // In the non-subassembly branch, keyAssRow is taken from _keyAssRow directly. When
                      // the key assembly row is missing, the computed quantity is shown as DBNull.
                      if ((RowIsPartOfSubAssembly == false)) {
                        keyAssRow = _keyAssRow;
                      }
                      else {
                        // Subassembly rows need the parent row, its key-assembly row and the
                        // subassembly row. Their quantity is scaled by PREASS_QTE.
                        if (((_parentRow == null || _parentRow._keyAssRow == null) || ((_subAssemblyRow ?? null) == null)))
                          return DBNull.Value;
                        keyAssRow = _parentRow._keyAssRow;
                        factor = _subAssemblyRow.PREASS_QTE.ToInt32(1);
                      }
                      // A count of -1 returns a fixed string without needing a key-assembly row.
                      // Any other count requires one.
                      if ((Convert.ToInt32(_partRow[global::lm.iwe(62094)].ToString()) != -1)) {
                        if ((keyAssRow == null))
                          return DBNull.Value;
                        // The assignment inside the concatenation stores the product in quantity,
                        // and that int is appended as text. For example, a part value of 4,
                        // key-assembly values of 2 and 5, and a factor of 1 give "4", then the
                        // fixed string, then "10".
                        if (PartViewTable.GetAssId() > 0) {
                          return _partRow[global::lm.iwe(62094)].ToString() +
                                 global::lm.iwe(62065) +
                                 (quantity = (Convert.ToInt32(keyAssRow[global::lm.iwe(62586)]) * Convert.ToInt32(keyAssRow[global::lm.iwe(62535)])) * factor);
                        }
                        // Without an assembly id, only one key-assembly column is used, read with
                        // 0 passed to ToInt32.
                        return _partRow[global::lm.iwe(62094)].ToString() + global::lm.iwe(62065) +
                               (quantity = (keyAssRow[global::lm.iwe(62535)].ToInt32(0) * factor));
                      }
                      return global::lm.iwe(62498);
                    }
                  }
                }
              }
            }
            return DBNull.Value;
          }
        }

        public object PRF_NAM
        {
            // The name column acts as a cache: a stored value is returned trimmed. Otherwise, a
            // positive PRF_ID triggers a Profile_Factory lookup whose trimmed PRF_NAM is written
            // back into the part row before being returned, so later reads skip the lookup.
            get {
                if ((amv))
                    return DBNull.Value;
                if ((_partRow != null)) {
                    if (((_partRow[global::lm.iwe(63193)] != null) && _partRow[global::lm.iwe(63193)] != DBNull.Value)) {
                        return ((string) _partRow[global::lm.iwe(63193)]).Trim();
                    }
                    if (_partRow.PRF_ID != DBNull.Value && (int) _partRow.PRF_ID > 0)
                    {
                        _partRow[global::lm.iwe(63193)] = ((string) ((Table<Profile_Row>) Profile_Factory.GetById((int) _partRow.PRF_ID, (ConnectionFlavorBase) null)).GetFirst().PRF_NAM).Trim();
                        return _partRow[global::lm.iwe(63193)];
                    }
                    else
                        return DBNull.Value;
                }
                else
                    return DBNull.Value;
            }
            // Changes are ignored when the property is read-only, when amv is set, or when there
            // is no part row. A non-null value selects a profile, while null or DBNull.Value
            // clears it.
            set {
                if (IsReadOnlyProperty(global::lm.iwe(63011)) == false) {
                    if (amv == false) {
                        if ((_partRow != null)) {
                            if ((value != DBNull.Value)) {
                                if ((value != null)) {
                                    // Names are stored trimmed and upper-cased, so " abc " matches
                                    // a stored "ABC" and returns before any profile lookup. The
                                    // lookup itself receives the untrimmed text.
                                    if (_partRow[global::lm.iwe(63011)].ToString() == value.ToString().Trim().ToUpper())
                                        return;
                                    Profile_Row profileRow = null;
                                    Profile_Category category;
                                    if (
                                        ( (profileRow =
                    ((Table<Profile_Row>) Profile_Factory.GetByNam(value.ToString(), (ConnectionFlavorBase) null))
                    .GetFirst()) != null)) {
                                        // INSERT1 is passed as the ToEnumType default. The
                                        // category decides how the CAM name is handled and which
                                        // columns are zeroed below.
                                        category = profileRow.PRF_CAT.ToEnumType(
                                            Profile_Category.INSERT1);
                                        // Profile defaults are imported before the CAM name is
                                        // rebuilt, so anything the import sets is in place when
                                        // GetCamName reads PCE_NAM and the part's sizes.
                                        OnImportDefaultsFromProfile(profileRow);
                                        // An existing CAM name is rebuilt from the project name
                                        // (looked up through the part's COM_ID), the part name,
                                        // the new profile name, length, width, unit and the old
                                        // CAM value. For SECTION62, SECTION51 and SECTION5 it is
                                        // cleared instead.
                                        if ((PCE_CAM.IsNullOrDbNull() == false))
                                        {
                                          if ((category != Profile_Category.SECTION62 && category != Profile_Category.SECTION51 && category != Profile_Category.SECTION5))
                                          {
                                            string projectName = (string) ((Project_Base_Row) ((Table<Project_Row>) Project_Factory.GetById((int) GetPartRow().COM_ID, (ConnectionFlavorBase) null, false, false)).GetFirst()).COM_NAM;
                                            GetPartRow().PCE_CAM = GetCamName(projectName, PCE_NAM, value.ToString().Trim().ToUpper(), _partRow.PCE_LEN, _partRow.PCE_WDT, GetPartRow().PCE_UNI, PCE_CAM);
                                          } else {
                                            GetPartRow().PCE_CAM = DBNull.Value;
                                          }
                                                
                                            OnPropertyChanged(global::lm.iwe(63006));
                                        }
                                        // PRF_ID is assigned through its property before the
                                        // profile columns are copied. The column set to 1 gets
                                        // that value on every successful selection.
                                        PRF_ID = profileRow.PRF_ID;
                                        object profileCategory = profileRow.PRF_CAT;
                                        _partRow[global::lm.iwe(63011)] = value.ToString().Trim().ToUpper();
                                        _partRow[global::lm.iwe(63940)] = profileCategory.ToString().ToUpper();
                                        _partRow[global::lm.iwe(62998)] = profileRow.PRF_A;
                                        _partRow[global::lm.iwe(63964)] = profileRow.PRF_PRS;
                                        _partRow[global::lm.iwe(63989)] = 1;
                                        // SECTION62 zeroes one further column, and every category
                                        // other than PLSPEC52, STD24 and STD34 zeroes another.
                                        if (category == Profile_Category.SECTION62)
                                            _partRow[global::lm.iwe(63956)] = 0;
                                        if (category != Profile_Category.PLSPEC52 && category != Profile_Category.STD24 && category != Profile_Category.STD34)
                                            _partRow[global::lm.iwe(63916)] = 0;
                                        // Notifications cover the changed columns and the
                                        // dependent properties, so bound views reread them.
                                        OnPropertyChanged(global::lm.iwe(63011));
                                        OnPropertyChanged(global::lm.iwe(63956));
                                        OnPropertyChanged(global::lm.iwe(63940));
                                        OnPropertyChanged(global::lm.iwe(63916));
                                        OnPropertyChanged(global::lm.iwe(63908));
                                        OnPropertyChanged(global::lm.iwe(63657));
                                        // Master part assignment reruns when MasterAuto is MANUAL,
                                        // or when it is AUTO and the row lies outside a
                                        // subassembly.
                                        if (Param.MasterAuto == PartMasterAuto.MANUAL ||
                                            (Param.MasterAuto == PartMasterAuto.AUTO && RowIsPartOfSubAssembly == false))
                                            PartViewTable.SetMasterPartAuto();
                                        return;
                                    }
                                    // An unknown name is kept as plain text only when anf is true,
                                    // ang is false, and the column read with ToInt32(0) is
                                    // negative. PRF_ID is left untouched in that case, and in
                                    // every other case the value is dropped.
                                    if (anf && ang == false && _partRow[global::lm.iwe(63629)].ToInt32(0) < 0)
                                    {
                                        _partRow[global::lm.iwe(63011)] = (object) value.ToString().Trim().ToUpper();
                                        OnPropertyChanged(global::lm.iwe(63011));
                                    }
                                    return;
                                }
                            }
                            // Clearing happens only when a name is stored. It blanks the name and
                            // two related columns, notifies the same dependents, and reruns master
                            // assignment under the same rule as a selection.
                            if ((_partRow[global::lm.iwe(63011)] != DBNull.Value)) {
                                if ((_partRow[global::lm.iwe(63011)] != null)) {
                                    _partRow[global::lm.iwe(63011)] = (object) DBNull.Value;
                                    _partRow[global::lm.iwe(63629)] = DBNull.Value;
                                    _partRow[global::lm.iwe(63940)] = DBNull.Value;
                                    OnPropertyChanged(global::lm.iwe(63011));
                                    OnPropertyChanged(global::lm.iwe(63940));
                                    OnPropertyChanged(global::lm.iwe(63908));
                                    OnPropertyChanged(global::lm.iwe(63657));
                                    OnPropertyChanged(global::lm.iwe(63006));
                                    if (Param.MasterAuto == PartMasterAuto.MANUAL ||
                                        (Param.MasterAuto == PartMasterAuto.AUTO && RowIsPartOfSubAssembly == false))
                                        PartViewTable.SetMasterPartAuto();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
