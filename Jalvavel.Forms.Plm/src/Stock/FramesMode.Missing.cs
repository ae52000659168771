namespace Jalvavel.Forms.Plm.Stock
{
    // The frame mode whose name the stock options screen (FormStockOptionsManager) gives its grid's context menu; in no part
    // (another version's enum), written with the one member it reads.
    internal enum FramesMode
    {
        Plm
    }
}
