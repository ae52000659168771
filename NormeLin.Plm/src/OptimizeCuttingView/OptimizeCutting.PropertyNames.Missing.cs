namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Names of the bar's properties under another version's constants, as 053's nesting secondary parameters panel
    /// binds and watches them (PropertyChanged); no piece holds them: each is the name of the property it stands for.
    /// </summary>
    public partial class OptimizeCutting
    {
        /// <summary>The workstation id property (WS_ID).</summary>
        public const string _WS_ID = nameof(WS_ID);

        /// <summary>The 90 degree rotation property (BAR_R90), which the panel's R90 check box binds.</summary>
        public const string _R90 = nameof(BAR_R90);
    }
}
