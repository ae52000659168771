namespace NormeLin.Plm.WSPARAM
{
    public enum SlotProcessNibble
    {
        NibblingSlot,               // Grignotage fente
        CircularNibblingDrilling,   // Grignotage circulaire perçage
        SlotNibblingPunching        // Grignotage fente poinçonnage

    }
}
