// The header keys of the messaging configuration screen's grids (053's FormConfigurationMessagerieManager), in no part:
// written from that caller, each key its own name (chosen), read through Traduction.TradWord.
namespace ValvoNia.Base
{
    public static class ListeColMessage
    {
        public const string MTP_DUR = "MTP_DUR";
        public const string MTP_MESSAGE = "MTP_MESSAGE";
        public const string MGS_TYPE = "MGS_TYPE";
        public const string MESSAGE = "MESSAGE";
        public const string SHOW_MSG_TYPE = "SHOW_MSG_TYPE";
        public const string MGS_ADDRESS = "MGS_ADDRESS";
    }
}
