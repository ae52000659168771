namespace Jalvavel.Edition
{
    /// <summary>
    /// The translation keys of the parameter prompt's labels. No part gives them: each key is its own name (chosen).
    /// </summary>
    internal static class DictionaryValue
    {
        internal const string LABEL_DEFAULT_VALUE = "LABEL_DEFAULT_VALUE";

        internal const string LABEL_ERROR_RELATION = "LABEL_ERROR_RELATION";
    }
}
