/*
 * Plain mutable record of one step on a production path: a workstation id, a way number and level,
 * and the PassThrue and Obgl values. Each value is stored as an int with no checks.
 */
namespace Jalvavel.Processes.Plm.ProductionTree
{
	internal class PathStep
	{
		private int _wsId;
		private int _wayNum;
		private int _wayLevel;
		private int _passThrue;
		private int _obgl;

		public int WsId
		{
			get { return _wsId; }
			set { _wsId = value; }
		}

		public int WayNum
		{
			get { return _wayNum; }
			set { _wayNum = value; }
		}

		public int WayLevel
		{
			get { return _wayLevel; }
			set { _wayLevel = value; }
		}

		public int PassThrue
		{
			get { return _passThrue; }
			set { _passThrue = value; }
		}


		public int Obgl
		{
			get { return _obgl; }
			set { _obgl = value; }
		}

	}

}
