namespace Jalvavel.Rest.FeedbackMobile.Service
{
    /// <summary>
    /// The column of the bar nesting row that FeedbackMobileService.GetPlateNesting2D reads (no part holds this
    /// class); the name is the column's, as in the other column classes of this part.
    /// </summary>
    internal static class Fields
    {
        public const string NESBAR_REFPLATE = "NESBAR_REFPLATE";
    }
}
