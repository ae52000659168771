// The 4.0.2 user interface's constants that no part holds (018's SolrozoCamConstants has neither), written from their callers in SolrozoCamUI.cs.
namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamUI
    {
        /// <summary>
        /// The names the user interface reads as SolrozoCamConstants.SolrozoCam.NotStarted and SolrozoCamConstants.FieldId.State.
        /// </summary>
        private static class SolrozoCamConstants
        {
            internal static class SolrozoCam
            {
                // The error raised when a request comes before the engine's remote control has started (a message text; chosen,
                // the name itself).
                internal const string NotStarted = "NotStarted";
            }

            /// <summary>The part field read by its name (FieldId.State.ToString()) before and after an edit.</summary>
            internal enum FieldId
            {
                State
            }
        }
    }
}
