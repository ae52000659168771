namespace ValvoNia.Base
{
    /// <summary>
    /// Fixed pieces of text put between values. The commit does not hold this class: its value is
    /// the one its name gives (a space and an opening parenthesis).
    /// </summary>
    public static class Tags
    {
        public const string SpaceOpar = " (";
    }
}
