using NormeLin.Base.Profile;
using NormeLin.Base.Storage;

namespace Jalvavel.Interfaces.BundleStock.Excel.Import
{
    // Written from their callers (the column mapping, the lock and the name-to-id look-ups of the import); no part holds them.

    /// <summary>The keys of the file's columns in the column mapping (ElnoRa.ExcelImportColumnsInfo looks its entries up by them).</summary>
    internal static class ImportKey
    {
        public const string Ignore = "Ignore";
        public const string StorageName = "StorageName";
        public const string ProfileName = "ProfileName";
        public const string Quantity = "Quantity";
        public const string Length = "Length";
        public const string Increment = "Increment";
    }

    /// <summary>The bundle stock table's name for the lock that the import holds while it replaces the stock (the table's own name is a hidden string; value chosen).</summary>
    internal static class BundleStock_Key
    {
        public const string TABLE = "BUNDLESTOCK";
    }

    /// <summary>The profile columns the import finds a profile's id by, by its name.</summary>
    internal static class Profile_Key
    {
        public const string PRF_NAME = Profile_Table.PRF_NAM;
        public const string PRF_ID = Profile_Table.PRF_ID;
    }

    /// <summary>The storage columns the import finds a storage's id by, by its name (STORAGE.STR_NAM, STR_ID as Storage_Factory reads them).</summary>
    internal static class Storage_Key
    {
        public const string STR_NAME = "STR_NAM";
        public const string STR_ID = Storage_Table.TABLE_ID;
    }
}
