// DatabaseOperations (in no part): posts a message to the program's core message list; the bar nesting manager
// (FormImbrication.Manager) posts the palletizing cleanup's result with it. Written from that caller. No piece shows where the
// message goes, so it throws.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class DatabaseOperations
    {
        public static void PostCoreMessage(string message)
        {
            throw new System.NotImplementedException("DatabaseOperations.PostCoreMessage: its body is in no part");
        }
    }
}
