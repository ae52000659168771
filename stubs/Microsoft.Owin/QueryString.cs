// Stand-in for Microsoft.Owin.QueryString (Microsoft.Owin, not served).
namespace Microsoft.Owin
{
    public struct QueryString
    {
        public QueryString(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public bool HasValue => !string.IsNullOrEmpty(Value);

        public override string ToString()
        {
            return HasValue ? "?" + Value : string.Empty;
        }
    }
}
