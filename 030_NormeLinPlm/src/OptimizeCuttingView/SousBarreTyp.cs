using ValvoNia.Base.Interfaces;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public enum SousBarreTyp
    {
        Macro,
        LeadCut,
        Haunch
    }

}
