namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Stock kinds of a part (PCE_DORREVIK). ProfileAutoCollection leaves out the parts of kind Beam_Bundle; nothing in the tree shows
    /// its value, and 1 is read with another meaning: a value of its own (chosen).
    /// </summary>
    public enum PieceStockType
    {
        Beam_Bundle = 2,
    }
}
