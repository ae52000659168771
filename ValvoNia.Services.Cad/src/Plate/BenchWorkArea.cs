namespace ValvoNia.Services.Cad.Plate
{
    public enum BenchWorkArea
    {
        /// <summary>
        /// Middle is zero and therefore the default work area.
        /// </summary>
        Middle,
        Top,
        Bottom,
        // Other-version members that Jalvavel.Interfaces.Plm's Telsazo export (116) places a plate by: no area given, the top and bottom
        // areas together, and the magnets' or the rails' priority of a bench configuration; own values (chosen).
        NONE = 3,
        TOP_AND_BOTTOM = 4,
        Magnets = 5,
        Rail = 6,
    }

   
}
