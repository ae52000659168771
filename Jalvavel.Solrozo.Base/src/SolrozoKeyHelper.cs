namespace Jalvavel.Solrozo.Base
{
    /// <summary>
    /// Keys of the CAM program's user parameters that RscEditorApplication asks for; each key is its own name (chosen).
    /// </summary>
    public static class SolrozoKeyHelper
    {
        public static class UserParamKey
        {
            public const string customTrapMinLength = nameof(customTrapMinLength);
            public const string customTrapLength = nameof(customTrapLength);
        }
    }
}
