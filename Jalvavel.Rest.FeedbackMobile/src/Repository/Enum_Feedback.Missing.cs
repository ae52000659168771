using ValvoNia.Base.Enums;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// The kinds of waiting feedback (FBK_TYP of View_Feedback_Man_Factory.GetDistinctTypeWaiting) that
    /// FeedbackMobileRepository reads; no part holds this enum, so each kind takes the value of the production
    /// entity type of the same kind (chosen).
    /// </summary>
    internal enum Enum_Feedback
    {
        BAR = ProductionEntityType.Bar,
        PCS = ProductionEntityType.Part,
        BUNDLE = ProductionEntityType.Bundle
    }
}
