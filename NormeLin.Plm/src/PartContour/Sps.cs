namespace NormeLin.Plm.PartContour
{
    /// <summary>
    /// Stored-procedure and query names of the part contour factory (another version's class that no part holds).
    /// Nothing shows their text: each constant is named after itself (chosen).
    /// </summary>
    internal static class Sps
    {
        public const string Data_Get_PartContour = "Data_Get_PartContour"; // chosen
        public const string Data_PartContour_DeleteById = "Data_PartContour_DeleteById"; // chosen
        public const string Data__PartContour_GetAll = "Data__PartContour_GetAll"; // chosen
        public const string Data_PartContour_Get_ById = "Data_PartContour_Get_ById"; // chosen
        public const string Data_GetPartContour_ByPartList = "Data_GetPartContour_ByPartList"; // chosen
    }
}
