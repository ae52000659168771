using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    // The column names FormLinearParameterManager reads through CoreData and Profile_DAO (in no part), written from it.
    // Profile_DAO.Colselectionne is the selection column the manager also names itself ("SELECTIONNEE"); the codes are
    // the profile id column of the empty active-profile table it fills (030's GetTablePrfActifEmpty: PRF_ID, chosen);
    // that table holds no name column, so ColLibelle throws.
    internal static class CoreData
    {
        public const string ColCode = "PRF_ID";

        public static string ColLibelle
        {
            get { throw new NotImplementedException("the profile name column of the active-profile table is in no part"); }
        }
    }

    internal static class Profile_DAO
    {
        public const string ColId = "PRF_ID";
        public const string Colselectionne = "SELECTIONNEE";
    }
}
