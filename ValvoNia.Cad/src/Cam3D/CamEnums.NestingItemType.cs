namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// The type of entity of the Nesting in CAM3D
    /// </summary>
    public enum NestingItemType
    {
        /// <summary>
        /// Real part/plate/object
        /// </summary>
        RealItem,
        /// <summary>
        /// Virtual part/plate/object
        /// </summary>
        VirtualItem
    }

    /// <summary>
    /// The remain position for block remains 
    /// </summary>
    public enum NestingRemainType
    {
        /// <summary>
        /// Undefined type
        /// </summary>
        Undefined,
        /// <summary>
        /// first block portion
        /// </summary>
        Front,
        /// <summary>
        /// second block portion
        /// </summary>
        Back,
        /// <summary>
        /// Plate block portion
        /// </summary>
        Plate,
        // Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
        Source,
        Remainder,
        // Other-version members that NormeLin.Plm (PlateOffcut_Row) names; own value (chosen).
        Mesures = 6
    }

    /// <summary>
    /// Part Item Nesting Type includes signs of tapering
    /// </summary>
    public enum NestingType
    {
        /// <summary>
        /// Undefined type
        /// </summary>
        Unknown,
        /// <summary>
        /// Temporary nest cut
        /// </summary>
        Temporary,
        /// <summary>
        /// nest cut and machined as section
        /// </summary>
        Section,
        /// <summary>
        /// nest cut and machined as plate
        /// </summary>
        Plate
    }

    /// <summary>
    /// Orientation of the flange when the beam is rotated between two machining steps
    /// </summary>
    public enum NestingItemFlangePosition
    {
        /// <summary>
        /// Bottom type
        /// </summary>
        Bottom,
        /// <summary>
        /// Top type
        /// </summary>
        Top,
        // Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
        Right,
        // Other-version names that NormeLin.Plm (030: Cam3DNestBarRowManager.cs) reads; no part gives their values: chosen.
        Left = 3
    }
}
