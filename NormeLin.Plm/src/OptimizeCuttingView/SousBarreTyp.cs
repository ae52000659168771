
/*
 * Defines three kinds, numbered 0 to 2 in declared order.
 */
namespace NormeLin.Plm.OptimizeCuttingView
{
    public enum SousBarreTyp
    {
        /// <summary>
        /// Macro is 0, so an unset value reads as Macro.
        /// </summary>
        Macro,
        LeadCut,
        Haunch
    }

}
