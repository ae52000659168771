// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's local-settings keys (the preview options the screen saves on closing).
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class SettingKeyBreaker
    {
        internal static string KeyPrvGantt => throw new System.NotSupportedException("SettingKeyBreaker.KeyPrvGantt: its key did not come (no part holds it)");
    }
}
