namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// The texts FbkController logs (another version's translation table; none came with the commit): each text
    /// is its key.
    /// </summary>
    internal static class Translate
    {
        public const string Text122 = nameof(Text122);
        public const string Text145 = nameof(Text145);
        public const string Text270 = nameof(Text270);
        public const string Text271 = nameof(Text271);
        public const string Text287 = nameof(Text287);
        public const string Text301 = nameof(Text301);
        public const string Text302 = nameof(Text302);
        public const string Text308 = nameof(Text308);
        public const string Text309 = nameof(Text309);
        public const string Text310 = nameof(Text310);
        public const string Text312 = nameof(Text312);
        public const string Text313 = nameof(Text313);
    }
}
