/*
 * Event data for a selected explorer item, either a filter, a fab job or a nesting, decided by
 * which constructor builds it. Each constructor sets TypeData and fills only its own ids.
 */
using DevComponents.AdvTree;
using System;

namespace ElnoRa.Data.Alridex
{
    public class NodeMefExplorerEventArgs : EventArgs
    {
        #region PrivateMembers
        private MefTypeData _type = MefTypeData.Filter;

        /// <summary>
        /// -1 marks an id the chosen constructor did not supply.
        /// </summary>
        private int _mefId = -1;
        private int _nesBon = -1;
        private int _filterId = -1;
        #region Properties

        public MefTypeData TypeData
        {
            get { return _type; }
        }

        public int MefID
        {
            get
            {
                return _mefId;
            }
        }

        public int NesBon
        {
            get
            {
                return _nesBon;
            }
        }

        public int FilterId
        {
            get
            {
                return _filterId;
            }
        }
        #endregion
        #endregion

        //==========================================
        public NodeMefExplorerEventArgs(int filterId)
        //==========================================
        {
            _type = MefTypeData.Filter;
            _filterId = filterId;
        }

        //===============================================================
        public NodeMefExplorerEventArgs(int mefId, int filterId = -1)
        //===============================================================
        {
            // A single int argument binds to the filter constructor, not this one, so a fab job
            // with no filter must pass filterId explicitly.
            _type = MefTypeData.Fabjob;
            _mefId = mefId;
            _filterId = filterId;
        }

        //======================================================================
        public NodeMefExplorerEventArgs(int mefId, int nesBon, int filterId = -1)
        //======================================================================
        {
            // Two int arguments bind to the fab job constructor, so a nesting needs all three.
            _type = MefTypeData.Nesting;
            _mefId = mefId;
            _nesBon = nesBon;
            _filterId = filterId;
        }
    }
}
