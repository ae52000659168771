// Another version's messaging of the DBU edition that 053's base nesting manager (FormNestingManager.Open) serializes and sends
// its nesting-detail error through; in no part, written from that caller. The message form and its channel are in no piece:
// both routines throw.
using System;

namespace Jalvavel.Edition.DBU.Functions.Plaka
{
    public static class Plaka
    {
        public static string Serialize(object message) => throw new NotImplementedException("Plaka.Serialize: the message form is in no piece");

        public static void SendMessange(string message, object target) => throw new NotImplementedException("Plaka.SendMessange: the message channel is in no piece");
    }
}
