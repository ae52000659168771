/*
 * Pairs a tooling name with its Tooling_Import and an untyped TOL_ID. The constructor sets only
 * the name and the import, so TOL_ID stays null until a caller assigns it.
 */
using System;

namespace Jalvavel.Processes.Plm.Import.Objects
{
	public class Tooling_Strict
	{
		#region Privates

		private string tolNam;
		private object tolId;
		private Tooling_Import toolImp;

		#endregion

		#region Properties

		public string TOL_NAM
		{
			get { return tolNam; }
			set { tolNam = value; }
		}
		public Object TOL_ID
		{
			get { return tolId; }
			set { tolId = value; }
		}
		public Tooling_Import ToolImp
		{
			get { return toolImp; }
			set { toolImp = value; }
		}
		#endregion

		#region Constructeurs

		public Tooling_Strict(string sTolNam,
							 Tooling_Import ToolingImp)
		{
			tolNam = sTolNam;
			toolImp = ToolingImp;
		}
        #endregion
    }
}
