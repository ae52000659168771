namespace NormeLin.Base.Project
{
    /// <summary>
    /// Cost group of a job service line, named by Project_Factory.GetCommandToUpdateDocFlag, a piece of another version; no part gives its
    /// values, so they are chosen here.
    /// </summary>
    public enum Cost
    {
        /// <summary>Run time costs.</summary>
        RunTime = 0,
        /// <summary>Machining costs.</summary>
        Machining = 1,
        /// <summary>Clipping costs.</summary>
        Clipping = 2,
        /// <summary>Painting costs.</summary>
        Painting = 3
    }
}
