/*
 * Read-only holder of three strings, set once by the constructor and exposed through
 * ITabGenericStringStringString.
 */
namespace NormeLin
{
    public class TabGenericStringStringString : ITabGenericStringStringString
    {
        public string String1 { get; }
        public string String2 { get; }
        public string String3 { get; }
        public TabGenericStringStringString(string string1, string string2, string string3)
        {
            this.String1 = string1;
            this.String2 = string2;
            this.String3 = string3;
        }

    }
}
