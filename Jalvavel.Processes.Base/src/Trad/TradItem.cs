namespace Jalvavel.Processes.Base.Trad
{
    /// <summary>
    /// One entry of Trad.json: the FE_KEY and MOBILE columns of a translation name.
    /// </summary>
    public class TradItem
    {
        public string FEKey { get; set; }

        public bool Mobile { get; set; }

        /// <summary>
        /// The key is itself a translation name, so it keeps to the 50-character limit of a name.
        /// </summary>
        public bool IsValid(out string msg)
        {
            if (FEKey != null && FEKey.Length > 50)
            {
                msg = $"Le FE_KEY {FEKey} depasse 50 character";
                return false;
            }

            msg = null;
            return true;
        }
    }
}
