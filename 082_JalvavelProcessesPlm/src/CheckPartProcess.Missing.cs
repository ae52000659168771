namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess
    {
        /// <summary>
        /// Written (in no piece): the kind of a part-checking error (PartCheckingError.ErrorType); its members are the ones the
        /// solid checks raise. Own values (chosen).
        /// </summary>
        private enum bz
        {
            Unknown = 0, // chosen
            System = 1, // chosen
            PartSolidModeling = 2, // chosen
            ToolingSolidModeling = 3, // chosen
            CheckingProfileSolidModeling = 4, // chosen
            ToolingForbidden = 5, // chosen
            BackWebToolingForbidden = 6, // chosen
            ToolingOutOfSurface = 7, // chosen
            ToolingOnSurfaceEdge = 8, // chosen
            ToolingOnSurfaceEdgeGap = 9, // chosen
            ToolingInsideAnotherTooling = 10, // chosen
            ToolingIntersectionWithAnotherOne = 11, // chosen
        }
    }
}
