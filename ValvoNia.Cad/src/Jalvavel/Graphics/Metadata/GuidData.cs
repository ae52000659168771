/*
 * Holds a pair of GUID strings, external and internal, with plain get and set access and no
 * parsing or validation.
 */
namespace Jalvavel.Graphics.Metadata
{
    public class GuidData
    {
        #region Private Variables

        /// <summary>
        /// External GUID
        /// </summary>
        private string externalGuid;
        /// <summary>
        /// Internal GUID
        /// </summary>
        private string internalGuid;
        #endregion

        #region Properties

        public string ExternalGuid
        {
            get { return externalGuid; }
            set { externalGuid = value; }
        }

        public string InternalGuid
        {
            get { return internalGuid; }
            set { internalGuid = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Both start as empty strings rather than null, so a fresh instance can be read without
        /// null checks; the setters still accept null.
        /// </summary>
        public GuidData()
        {
            internalGuid = string.Empty;
            externalGuid = string.Empty;
        }
        #endregion
    }
}
