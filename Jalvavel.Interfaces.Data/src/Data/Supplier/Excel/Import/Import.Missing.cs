namespace Jalvavel.Interfaces.Data.Supplier.Excel.Import
{
    // The link identifier the import's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's data imports).
    public static class NormeLinMenuCategory
    {
        public const int None = 1;
    }
}
