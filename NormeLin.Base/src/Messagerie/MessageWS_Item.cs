using System.Drawing;

using NormeLin;

namespace NormeLin.Base.Messagerie
{
    /// <summary>
    /// Describes one workstation. Everything is fixed by the constructor except CncFeedbackConfig.
    /// </summary>
    public class MessageWS_Item
    {
        /// <summary>
        /// The -1 default never shows, because the only constructor always assigns it.
        /// </summary>
        private readonly int mWsId = -1;

        /// <summary>
        /// Identifiant du poste de travail
        /// </summary>
        public int WsId
        {
            get { return mWsId; }
        }

        private readonly string mWsName;

        /// <summary>
        /// Label du poste de travail
        /// </summary>
        public string WsName
        {
            get { return mWsName; }
        }

        private readonly int mCpyId = -1;

        /// <summary>
        /// Identifiant de la company
        /// </summary>
        public int CpyId
        {
            get { return mCpyId; }
        }

        /// <summary>
        /// The image is kept as passed, and this class never disposes it. Null is accepted.
        /// </summary>
        private readonly Image mWsImage;

        /// <summary>
        /// Image associée au poste de travail
        /// </summary>
        public Image WsImage
        {
            get { return mWsImage; }
        }

        /// <summary>
        /// The only member that can change after construction. It stays null until it is set.
        /// </summary>
        private string mCncFeedbackConfig;

        /// <summary>
        /// Configuration en feeback sur le poste de travail
        /// </summary>
        public string CncFeedbackConfig
        {
            get { return mCncFeedbackConfig; }
            set { mCncFeedbackConfig = value; }
        }

        /// <summary>
        /// No argument is checked, so null names, null images and negative ids are kept as given.
        /// </summary>
        public MessageWS_Item(int wsId, string wsName, int cpyId, Image wsImage)
        {
            mWsId = wsId;
            mWsName = wsName;
            mCpyId = cpyId;
            mWsImage = wsImage;
        }
    }
}
