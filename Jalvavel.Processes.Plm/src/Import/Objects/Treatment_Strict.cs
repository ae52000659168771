/*
 * Links a treatment name to its Treatment_Import and an untyped TRT_ID. The constructor takes the
 * name as given, without checking it against the import's TRT_NOM, and TRT_ID stays null until
 * assigned.
 */
using System;

namespace Jalvavel.Processes.Plm.Import.Objects
{
	public class Treatment_Strict
    {
		#region Privates
		private string trtNom;
		private Object trtId;
		private Treatment_Import trtImp;
		#endregion

		#region Properties

		public string TRT_NOM
		{
			get { return trtNom; }
			set { trtNom = value; }
		}
		public Object TRT_ID
		{
			get{ return trtId; }
			set { trtId = value; }
		}
		public Treatment_Import TrtImp
		{
			get { return trtImp; }
			set { trtImp = value; }
		}
		#endregion

		#region Constructeurs

		public Treatment_Strict(string trtNam,
							          Treatment_Import trtImp)
		{
			trtNom = trtNam;

			this.trtImp = trtImp;
		}
		#endregion
	}
}
