namespace Jalvavel.Interfaces.Feedback.DstvPlus.Import
{
    // The link identifier the import's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's feedback imports).
    public static class DestinationProgram
    {
        public const int QuasaDex = 4;
    }
}
