/*
 * Holds per-bar state in mutable fields behind properties: a root bar that cannot be changed after
 * construction, an input bar that starts as the root, and an output bar, transform and two
 * processing rows that are only set through their setters.
 */
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
    class BarContext
    {
        BarRef _rootBar;
        BarRef _inBar;
        BarRef _outBar;
        Transform _transform;
        NormeLin.Plm.Production.Processing_Row _processing;
        NormeLin.Plm.Production.Processing_Row _srcProcessing;
        /// <summary>
        /// Starts the input bar at the root, so both hold the same value until InBar is reassigned;
        /// the other four fields keep their defaults until assigned.
        /// </summary>
        internal BarContext(BarRef rootBar)
        {
            _rootBar = rootBar;
            _inBar = rootBar;
        }

        internal BarRef RootBar
        {
            get { return _rootBar; }
        }

        internal BarRef InBar
        {
            get { return _inBar; }
            set { _inBar = value; }
        }

        public BarRef OutBar
        {
            get { return _outBar; }
            set { _outBar = value; }
        }

        public Transform Transform
        {
            get { return _transform; }
            set { _transform = value; }
        }

        public NormeLin.Plm.Production.Processing_Row Processing
        {
            get { return _processing; }
            set { _processing = value; }
        }

        public NormeLin.Plm.Production.Processing_Row SrcProcessing
        {
            get { return _srcProcessing; }
            set { _srcProcessing = value; }
        }
    }
}
