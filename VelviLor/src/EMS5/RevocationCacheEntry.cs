namespace VelviLor.EMS5
{
    public class RevocationCacheEntry
    {
        private string lS;
        private string aID;
        private string pK;

        /// <summary>
        /// Gets or sets the ls.
        /// </summary>
        /// <value>The ls.</value>
        public string LS {
            get {
                return lS;
            }
            set {
                // Changing LS after the entry is in a RevocationCache does not re-key the cache on
                // its own.
                lS = value;
            }
        }

        /// <summary>
        /// Gets or sets the aid.
        /// </summary>
        /// <value>The aid.</value>
        public string AID {
            get {
                return aID;
            }
            set {
                aID = value;
            }
        }

        /// <summary>
        /// Gets or sets the pk.
        /// </summary>
        /// <value>The pk.</value>
        public string PK {
            get {
                return pK;
            }
            set {
                pK = value;
            }
        }

        public override string ToString()
        {
            // Only the first 12 characters of LS are shown. LS must be non-null and at least 12
            // long, or Substring throws here.
            return string.Format("LSShortened = {0}, AppID = {1}, MachineIDBase64 ={2}", LS.Substring(0, 12), AID, PK);
        }
    }
}
