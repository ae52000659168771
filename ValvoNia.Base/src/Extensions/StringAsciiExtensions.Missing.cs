using ValvoNia.Base.Tools;

namespace ValvoNia.Base.Extensions
{
    // A member of another version that the 4.0.2 CAM wrapper (135) names its stock fields with (StringExtensions.ToASCII
    // without an encoder).
    public static class StringAsciiExtensions
    {
        /// <summary>
        /// The text in the program's code page, as the end-user script encoder (InternalEncoder) gives it.
        /// </summary>
        public static string ToASCII(this string value)
        {
            return value.ToASCII(new InternalEncoder());
        }
    }
}
