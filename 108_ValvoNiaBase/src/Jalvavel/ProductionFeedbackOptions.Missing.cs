namespace ValvoNia.Base
{
    /// <summary>
    /// Written piece: the option of another version that the workshop assistant (085) reads — the
    /// length unit its screens show (an int the callers cast to Unite).
    /// </summary>
    public partial class ProductionFeedbackOptions
    {
        public int Unit { get; set; }
    }
}
