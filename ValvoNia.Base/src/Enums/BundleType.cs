namespace ValvoNia.Base.Enums;

public enum BundleType
{
    BundleBar,
    BundleBarPacket,
    Packet,
    // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
    ORDER = 3,
}
