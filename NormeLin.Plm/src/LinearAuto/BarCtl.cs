namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Bar control kinds (BAR_CTL). ProfileAutoCollection marks the bars it creates as Interchangeable; nothing in the tree shows its
    /// value, and 1 and 2 are read with other meanings: a value of its own (chosen).
    /// </summary>
    public enum BarCtl
    {
        Interchangeable = 3,
    }
}
