/*
 * Wraps one Profile_Strict_Row for display and exposes its trimmed names and DATC as strings. The
 * linked profile and the creating and editing users are looked up by primary key in the
 * constructor and kept for the node's lifetime.
 */
using System;
using ValvoNia.Base;
using NormeLin.Base.Profile_Strict;
using NormeLin.Base.Users;
using System.Windows.Forms;
using NormeLin.Base.Profile;

namespace ElnoRa.Data
{
    public class ProfileStrictNode : IDisposable
    {
        Profile_Strict_Row _profileStrictRow;
        Profile_Table _profileTable;
        Users_Table _usersTable;
        Profile_Row _profileRow;
        Users_Row _userCreate;
        Users_Row _userEdit;

        /// <summary>
        /// Empty if no profile row matched PRF_ID at construction.
        /// </summary>
        public string PRF_NAM { get { return _profileRow == null ? string.Empty : _profileRow.PRF_NAM.ToString().Trim(); } }

        public string PRS_NAM { get { return _profileStrictRow.PRS_NAM.ToString().Trim(); } }

        public string DATC { get { return _profileStrictRow.DATC.ToString(); } }

        public ProfileStrictNode(Profile_Strict_Row profileStrictRow, Profile_Table profileTable,
            Users_Table usersTable)
        {
            _profileStrictRow = profileStrictRow;
            _usersTable = usersTable;
            _userCreate = _usersTable.FindPrimaryKey(_profileStrictRow.USR_IDC);
            _profileTable = profileTable;
            // PRF_ID is read from the parameter, which is the same row just stored in
            // _profileStrictRow.
            _profileRow = _profileTable.FindPrimaryKey(
                profileStrictRow.PRF_ID);
            _userEdit = _usersTable.FindPrimaryKey(_profileStrictRow.USR_IDM);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // After this, PRS_NAM and DATC dereference null, while PRF_NAM falls back to an empty
            // string.
            _profileStrictRow = null;
            _profileTable = null;
            _usersTable = null;
            _profileRow = null;
            _userCreate = null;
            _userEdit = null;
        }

        #endregion

    }
}
