namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal partial class OdPMapper
    {
        // Fields of another version that only Dispose clears; nothing in this version reads them.
        private object wt, wv, wu;
    }
}
