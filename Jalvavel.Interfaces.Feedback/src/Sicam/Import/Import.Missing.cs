namespace Jalvavel.Interfaces.Feedback.Sicam.Import
{
    // The link identifier the import's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's feedback imports).
    public static class kLinkObjectType
    {
        public const int PartFeedbackSend = 3;
    }
}
