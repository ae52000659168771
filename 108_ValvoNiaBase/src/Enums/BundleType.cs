namespace ValvoNia.Base.Enums;

public enum BundleType
{
    BundleBar,
    BundleBarPacket,
    Packet
}
