namespace Jalvavel.Interfaces.Data.Customer.Excel.Import
{
    // The link identifier the import's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's data imports).
    public static class DataLinkType
    {
        public const int Customer = 4;
    }
}
