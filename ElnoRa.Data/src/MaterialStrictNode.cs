/*
 * Wraps one Material_Strict_Row for display and exposes its trimmed names and DATC as strings. The
 * constructor resolves the linked material row and the creating and editing users by primary key
 * once, and never repeats those lookups.
 */
using System;
using NormeLin.Base.Material_Strict;
using NormeLin.Base.Material;
using NormeLin.Base.Users;

namespace ElnoRa.Data
{
    public class MaterialStrictNode : IDisposable
    {
        Material_Strict_Row _materialStrictRow;
        Material_Table _materialTable;
        Users_Table _usersTable;
        Material_Row _materialRow;
        Users_Row _userCreate;
        Users_Row _userEdit;

        /// <summary>
        /// Empty if the linked material row was not found when the node was built.
        /// </summary>
        public string MAT_NAM { get { return _materialRow == null ? string.Empty : _materialRow.MAT_NAM.ToString().Trim(); } }

        public string MAS_NAM { get { return _materialStrictRow.MAS_NAM.ToString().Trim(); } }

        /// <summary>
        /// DATC uses the stored value's own ToString, so its text follows that type's default
        /// formatting.
        /// </summary>
        public string DATC { get { return _materialStrictRow.DATC.ToString(); } }

        public MaterialStrictNode(Material_Strict_Row materialStrictRow, Material_Table materialTable,
            Users_Table usersTable)
        {
            _materialStrictRow = materialStrictRow;
            _materialTable = materialTable;
            _usersTable = usersTable;
            _materialRow = _materialTable.FindPrimaryKey(
                materialStrictRow.MAT_ID);
            // Creator and editor are looked up separately, so equal USR_IDC and USR_IDM give the
            // same Users_Row twice.
            _userCreate = _usersTable.FindPrimaryKey(_materialStrictRow.USR_IDC);
            _userEdit = _usersTable.FindPrimaryKey(_materialStrictRow.USR_IDM);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Nulling the fields makes MAS_NAM and DATC throw after disposal; MAT_NAM reads empty.
            _materialStrictRow = null;
            _materialTable = null;
            _usersTable = null;
            _materialRow = null;
            _userCreate = null;
            _userEdit = null;
        }

        #endregion

    }
}
