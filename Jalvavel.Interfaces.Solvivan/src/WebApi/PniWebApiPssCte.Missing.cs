// The PNI status ids that the web API's SetPrjStatus takes, named by its controller and held by no part. Their texts did not
// come: each is its own name without the prefix (chosen), upper case as the controller compares the id.
namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    internal static class PniWebApiPssCte
    {
        public const string WS_PNI_STATUS_OPEN = "OPEN";
        public const string WS_PNI_STATUS_CANCEL = "CANCEL";
        public const string WS_PNI_STATUS_CLOSE = "CLOSE";
        public const string WS_PNI_STATUS_SENT = "SENT";
        public const string WS_PNI_STATUS_COMPLETE = "COMPLETE";
        public const string WS_PNI_STATUS_COMPLETE2 = "COMPLETE2";
        public const string WS_PNI_STATUS_ONHOLD = "ONHOLD";
    }
}
