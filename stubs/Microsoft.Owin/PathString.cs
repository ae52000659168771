// Stand-in for Microsoft.Owin.PathString (Microsoft.Owin, not served). The callers hand full URLs as well as paths:
// the path of such a URL is what a request path is compared with (PathOnly).
using System;

namespace Microsoft.Owin
{
    public struct PathString : IEquatable<PathString>
    {
        public PathString(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public bool HasValue => !string.IsNullOrEmpty(Value);

        internal string PathOnly => Value != null && Uri.TryCreate(Value, UriKind.Absolute, out Uri uri) && !Value.StartsWith("/") ? uri.AbsolutePath : Value;

        public bool StartsWithSegments(PathString other)
        {
            string value = Value ?? string.Empty;
            string start = other.Value ?? string.Empty;
            return value.StartsWith(start, StringComparison.OrdinalIgnoreCase) && (value.Length == start.Length || value[start.Length] == '/');
        }

        public bool Equals(PathString other)
        {
            return string.Equals(Value ?? string.Empty, other.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return obj is PathString other && Equals(other);
        }

        public override int GetHashCode()
        {
            return (Value ?? string.Empty).ToUpperInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return Value ?? string.Empty;
        }

        public static bool operator ==(PathString left, PathString right) => left.Equals(right);

        public static bool operator !=(PathString left, PathString right) => !left.Equals(right);

        public static implicit operator string(PathString path) => path.ToString();
    }
}
