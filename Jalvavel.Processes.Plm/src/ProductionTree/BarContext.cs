/*
 * Holds the state of one walk through the bar tree: the root bar fixed at construction, the
 * current input and output bars, and the transform and processing rows for the current step.
 * Callers advance it by setting these properties.
 */
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using NormeLin.Plm.Production;

namespace Jalvavel.Processes.Plm.ProductionTree
{
	internal class BarContext
	{
		private BarRef _rootBar;
		private BarRef _inBar;
		private BarRef _outBar;
		private Transform _transform;
		private Processing_Row _processing;
		private Processing_Row _srcProcessing;

		/// <summary>
		/// InBar starts at the root, so the first step reads from it; the other fields stay null
		/// until set.
		/// </summary>
		internal BarContext(BarRef rootBar)
		{
			_rootBar = rootBar;
			_inBar = rootBar;
		}

		internal BarRef RootBar => _rootBar;
		internal BarRef InBar
		{
			get { return _inBar; }
			set { _inBar = value; }
		}
		public BarRef OutBar { get => _outBar; set => _outBar = value; }
		public Transform Transform
		{
			get { return _transform; }
			set { _transform = value; }
		}

		public Processing_Row Processing
		{
			get { return _processing; }
			set { _processing = value; }
		}
		public Processing_Row SrcProcessing
		{
			get { return _srcProcessing; }
			set { _srcProcessing = value; }
		}

	}

}
