/*
 * Read-only wrapper for one string, set once by the constructor.
 */
namespace NormeLin
{
    public class TabGenericString : ITabGenericString
    {
        public string String1 { get; }
        public TabGenericString(string string1)
        {
            this.String1 = string1;
        }

    }
}
