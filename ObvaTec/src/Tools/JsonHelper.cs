/*
 * Turns a JSON array into a CLR array, choosing the narrowest numeric element type that every
 * element fits.
 */
using System.Text.Json;

namespace ObvaTec.Tools
{
    public partial class JsonHelper
    {
        private static object NormalizeArray(JsonElement element)
        {
            JsonElement[] elements = element.EnumerateArray().ToArray();
            // Tests run from narrowest to widest: [1, 2] gives int[], [1, 3000000000] fails the
            // Int32 test and gives long[], [1, 2.5] gives double[]; an empty array passes the
            // first test and yields an empty int[].
            if (elements.All(e => e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out _)))
            {
                return elements.Select(e => e.GetInt32()).ToArray();
            }
            else if (elements.All(e => e.ValueKind == JsonValueKind.Number && e.TryGetInt64(out _)))
            {
                return elements.Select(e => e.GetInt64()).ToArray();
            }
            else if (elements.All(e => e.ValueKind == JsonValueKind.Number))
            {
                return elements.Select(e => e.GetDouble()).ToArray();
            }
            else
            {
                // Mixed or non-numeric arrays are normalized element by element through
                // NormalizeJsonValue.
                return elements.Select(e => NormalizeJsonValue(e)).ToArray();
            }
        }
    }
}
