namespace NormeLin.Plm.LinearNesting
{
    /// <summary>
    /// Texts BarBundle uses. BAR_ID is the start of the filter that selects a bar's nest items by id; INIMESSAGE and INICHECKFUNC
    /// are the names of BundleCheckNode's checked arguments. Nothing in the tree shows the name of the bundle-information change:
    /// it is named after itself (chosen).
    /// </summary>
    internal static class ConstantManager
    {
        public const string BAR_ID = "BAR_ID=";
        public const string INIMESSAGE = "message";
        public const string INICHECKFUNC = "checkFunc";
        public const string BUNDLEINFORMATION_CHANGED = "BUNDLEINFORMATION_CHANGED";
    }
}
