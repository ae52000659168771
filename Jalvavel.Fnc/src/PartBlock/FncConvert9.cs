using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// Json.NET writes this enum by member name rather than number, so renaming a member changes
    /// the JSON.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum GroupOrderType
    {
        NotDefined = 59, // (Al trava di default)
        None = 60, // (Nessuna trava)
        /// <summary>
        /// ( Una trava in testa )
        /// </summary>
        SingleSide = 61,
        /// <summary>
        /// ( Una trava in testa e una in coda )
        /// </summary>
        AllSide = 62,
        // Other-version member: a group of blocks run in sequence, which Jalvavel.Hmi's FNC to panel conversion (159) names GROUP_n (any other order ORDER_n); own value (chosen).
        Sequence = 63,
    }

    public interface IPartBlock
    {
        void Read(string buffer);
        void Write(System.Text.StringBuilder sb, FncUnit unit);
    }

    public interface IPartMacroBlock : IPartBlock
    {
        /// <summary>
        /// The extra flags control whether a head part and a trailing line break are written.
        /// </summary>
        void Write(System.Text.StringBuilder sb, bool head, bool newLine, FncUnit unit);
    }

}
