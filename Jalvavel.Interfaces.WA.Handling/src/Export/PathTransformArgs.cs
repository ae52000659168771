/*
 * Carries the input of PathTransform: the selected handling paths, which must all share one
 * fabrication job, and the workstation whose deleted bar rows get reported.
 */
namespace Jalvavel.Interfaces.WA.Handling.Export
{
    internal class PathTransformArgs
    {
        private WsHandlingPathList m_SelectedPathes;
        private int m_ContextWsId;

        public WsHandlingPathList SelectedPathes
        {
            get { return this.m_SelectedPathes; }
            set { this.m_SelectedPathes = value; }
        }

        public int ContextWsId
        {
            get { return this.m_ContextWsId; }
            set { this.m_ContextWsId = value; }
        }
    }
}
