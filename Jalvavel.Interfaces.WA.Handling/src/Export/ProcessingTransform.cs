/*
 * Pairs, for one bar on one workstation, the processing id a path change deleted with the one that
 * replaced it. PathTransform sets BarId, OldPcsId and WsId from the deleted row and fills NewPcsId
 * only after saving, so NewPcsId stays 0 when no added row matched.
 */
using System.Diagnostics;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    [DebuggerDisplay("WsId={this.WsId}, OldPcsId={this.OldPcsId}, NewPcsId={this.NewPcsId}, BarId={this.BarId}")]
    internal class ProcessingTransform
    {
        private int m_oldPcsId;
        private int m_newPcsId;
        private int m_wsId;
        private int m_barId;
        private int m_bundleId;

        public int OldPcsId
        {
            get { return this.m_oldPcsId; }
            set { this.m_oldPcsId = value; }
        }

        public int NewPcsId
        {
            get { return this.m_newPcsId; }
            set { this.m_newPcsId = value; }
        }

        public int WsId
        {
            get { return this.m_wsId; }
            set { this.m_wsId = value; }
        }

        public int BarId
        {
            get { return this.m_barId; }
            set { this.m_barId = value; }
        }

        public int BundleId
        {
            get { return this.m_bundleId; }
            set { this.m_bundleId = value; }
        }

        /// <summary>
        /// Any positive BundleId counts as a bundle; PathTransform never sets BundleId, so there
        /// this returns false.
        /// </summary>
        public bool IsBundle()
        {
            return this.BundleId > 0;
        }
    }
}
