namespace Jalvavel.Interfaces.Feedback.Standard.Export
{
    // The link identifier the export's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's feedback exports).
    public static class Link
    {
        public const int FEEDBACK = 1;
    }
}
