// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's texts of the send-to-production messages (TradEdt.TradFormSendToProd).
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class TradEdt
    {
        internal static class TradFormSendToProd
        {
            internal static string BtnWs_SendProduction_Send_Hanling_Message => throw new System.NotSupportedException("TradEdt.TradFormSendToProd.BtnWs_SendProduction_Send_Hanling_Message: its text did not come (no part holds it)");
            internal static string BtnWs_SendProduction_Title => throw new System.NotSupportedException("TradEdt.TradFormSendToProd.BtnWs_SendProduction_Title: its text did not come (no part holds it)");
        }
    }
}
