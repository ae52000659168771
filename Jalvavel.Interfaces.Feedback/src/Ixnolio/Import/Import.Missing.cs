namespace Jalvavel.Interfaces.Feedback.Ixnolio.Import
{
    // The link identifier the import's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's feedback imports).
    public static class LinkObjectCategory
    {
        public const int Import = 5;
    }
}
