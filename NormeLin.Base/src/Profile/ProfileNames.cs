using ValvoNia.Base.Enums;

namespace NormeLin.Base.Profile
{
    /// <summary>
    /// Column names of the PROFILE table as Profile_Factory reads them from a profile-auto template row. They are the
    /// Profile_Table names; PRF_D and PRF_CBN, which Profile_Table does not hold, hold their own names (chosen values:
    /// the template columns are PRF_CBN followed by a dimension column name).
    /// </summary>
    internal static class Names
    {
        public const string PRF_A = Profile_Table.PRF_A;
        public const string PRF_B = Profile_Table.PRF_B;
        public const string PRF_B1 = Profile_Table.PRF_B1;
        public const string PRF_C = Profile_Table.PRF_C;
        public const string PRF_CAT = Profile_Table.PRF_CAT;
        public const string PRF_CBN = "PRF_CBN";
        public const string PRF_D = "PRF_D";
        public const string PRF_E = Profile_Table.PRF_E;
        public const string PRF_EX = Profile_Table.PRF_EX;
        public const string PRF_EY = Profile_Table.PRF_EY;
        public const string PRF_H = Profile_Table.PRF_H;
        public const string PRF_H1 = Profile_Table.PRF_H1;
        public const string PRF_NAM = Profile_Table.PRF_NAM;
        public const string PRF_R = Profile_Table.PRF_R;
        public const string PRF_R2 = Profile_Table.PRF_R2;
        public const string PRF_TR = Profile_Table.PRF_TR;
        public const string PRF_UNI = Profile_Table.PRF_UNI;
    }

    /// <summary>
    /// Profile categories as the profile queries compare them with a category string (the caller passes
    /// PRF_CAT.ToString()). CORNIERE and TUBE are the Profile_Category names; the other categories are in no
    /// enum and hold their own names (chosen values).
    /// </summary>
    internal static class DALcommun
    {
        public const string BARRE = "BARRE";
        public const string CORNIERE = nameof(Profile_Category.CORNIERE);
        public const string COTE_ACIER = "COTE_ACIER";
        public const string COTE_PRODUIT = "COTE_PRODUIT";
        public const string RIVE = "RIVE";
        public const string TUBE = nameof(Profile_Category.TUBE);
    }

    /// <summary>
    /// Profile-auto settings. Chosen values (no part holds the originals): the suffix under which a prefix's template
    /// row is stored, and the separator put between field names that share one position.
    /// </summary>
    internal static class Globals
    {
        public const string ProfileAutoConfigTableName = "_AUTO";
        public const string ProfileAutoPairSeparator = ";";
    }

    /// <summary>
    /// Key and standard columns of the PROFILE table. ID is PRF_ID (as Profile_Table notes); the four standard
    /// columns are chosen to be NormeLin's standard ones (user and date of creation, user and date of change).
    /// </summary>
    internal static class CommonField
    {
        public const string ID = Profile_Table.PRF_ID;
        public const string UD = NormeLin.FactoryStandardColumn.DateModifyColumn;
        public const string IC = NormeLin.FactoryStandardColumn.UserIdCreatColumn;
        public const string DC = NormeLin.FactoryStandardColumn.DateCreatColumn;
        public const string I = NormeLin.FactoryStandardColumn.UserModifyColumn;
    }

    /// <summary>
    /// Names of the profile catalogue. PROFILE is the table (as Profile_Table notes); UNIQUE_ABC (the characters
    /// that end a name's prefix) and UNIQUE (the name suffix of a single profile) are chosen values.
    /// </summary>
    internal static class DraroDor
    {
        public const string PROFILE = Profile_Table.Name;
        public const string UNIQUE_ABC = "*xX";
        public const string UNIQUE = "_UNIQUE";
    }
}
