namespace ValvoNia.Base.Attributes
{
    // The link identifier the import's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's data imports).
    internal static class LinkSystemKey
    {
        public const int Import_Cam3D = 2;
    }
}
