namespace NormeLin.Plm.LinearNesting
{
    public static class LinearNestingHelper
    {
        /// <summary>
        /// Scales the bar weight by the length ratio; e.g. 1500 of 6000 with bar weight 12 gives 3.
        /// A barLength of 0 gives infinity or NaN.
        /// </summary>
        public static double GetEstimatedRemnantWeight(double remnantLength, double barLength, double barWeight)
        {
            // Calcola il peso del residuo in base alla proporzione della lunghezza
            // Es: se il residuo è 50mm su 6000mm di barra, il peso è (50/6000) * peso_barra
            return (remnantLength / barLength) * barWeight;
        }
    }
}
