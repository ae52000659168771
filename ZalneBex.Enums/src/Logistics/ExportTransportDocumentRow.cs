namespace ZalneBex.Enums.Logistics
{
    /// <summary>
    /// The logistics value that ElnoRa's image cell (038, SP_ImageCell.PlanningProjectState) shows an incoming-transport icon for. No part
    /// gives the text: it is its own name (chosen).
    /// </summary>
    public static class ExportTransportDocumentRow
    {
        public const string TransportIncomingString = "TransportIncomingString";
    }
}
