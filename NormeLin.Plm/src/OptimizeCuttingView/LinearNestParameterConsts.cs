namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Workstation parameter keys that the nesting pieces name; nothing shows the key, so it is named after itself (chosen).
    /// </summary>
    internal static class LinearNestParameterConsts
    {
        public const string MinossProtection = "MinossProtection"; // chosen
    }

    /// <summary>
    /// Notch modes of BAR_NOTCH as the nesting pieces name them: mode 3 is the notch mode (the same BAR_TEC 1 /
    /// BAR_SP 180 rule that CheckPartsValidity applies to BAR_NOTCH 3).
    /// </summary>
    internal enum LinearNestCutMode
    {
        Notch = 3
    }
}

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Notch modes of BAR_NOTCH as the recalculation piece names them. Slot is mode 3: it loads the same retaining
    /// settings (gfi ... gfu) and setup list (ggb) as LoadWorkstation does for BAR_NOTCH 3. CutAndWork is the other
    /// mode that runs the common cutting operations with an NST program, 2 (chosen).
    /// </summary>
    internal enum NestBarNotch
    {
        CutAndWork = 2, // chosen
        Slot = 3
    }
}
