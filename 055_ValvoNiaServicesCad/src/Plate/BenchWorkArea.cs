namespace ValvoNia.Services.Cad.Plate
{
    public enum BenchWorkArea
    {
        /// <summary>
        /// Middle is zero and therefore the default work area.
        /// </summary>
        Middle,
        Top,
        Bottom
    }

   
}
