using System;

namespace NormeLin.Plm.Assembly
{
    /// <summary>
    /// Message texts and the id-list parameter name that Assembly_Factory's production-management loaders use.
    /// The texts did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class LocalizeMsgBox
    {
        public static string Db_IncorrectCnx
        {
            get { throw new NotSupportedException("LocalizeMsgBox.Db_IncorrectCnx: its body did not come with the commit"); }
        }

        public static string Db_Id_Array_Table
        {
            get { throw new NotSupportedException("LocalizeMsgBox.Db_Id_Array_Table: its body did not come with the commit"); }
        }

        public static string PRDMGMT_GESTPROD_TEMPLATED_NO_PROJECT_FOUND
        {
            get { throw new NotSupportedException("LocalizeMsgBox.PRDMGMT_GESTPROD_TEMPLATED_NO_PROJECT_FOUND: its body did not come with the commit"); }
        }

        public static string ERROR_SELECTION_EMTPY
        {
            get { throw new NotSupportedException("LocalizeMsgBox.ERROR_SELECTION_EMTPY: its body did not come with the commit"); }
        }
    }
}
