namespace ValvoNia.UI.Properties
{
    internal partial class Resources
    {
        /// <summary>
        /// The message SpBackgroundWorker.CancelAsync throws with when the worker does not support cancellation. Its entry is
        /// named s467 (a hidden name); read from the resource by that name: no part holds its value, so it reads null.
        /// </summary>
        internal static string s467
        {
            get { return ResourceManager.GetString("s467", resourceCulture); }
        }
    }
}
