/*
 * Holds a code, a label and a Correspondance number, set only by the three-argument constructor
 * and then readable through get-only properties.
 */
namespace ValvoNia.Base
{
	public class SousUsinage
	{
		private int iCode;
		private string sLibelle;
		private int iCorrespondance;

		public int Code
		{
			get{return iCode;}
		}
		public string Libelle
		{
			get{return sLibelle;}
		}
		public int Correspondance
		{
			get{return iCorrespondance;}
		}
		/// <summary>
		/// Leaves both numbers at zero and the label null.
		/// </summary>
		public SousUsinage()
		{}

		/// <param name="iCode"></param>
		/// <param name="sLib"></param>
		/// <param name="iCorr"></param>
		public SousUsinage(int iCode, string sLib, int iCorr)
		{
			this.iCode = iCode;
			this.sLibelle = sLib;
			this.iCorrespondance = iCorr;
		}
	}
}
