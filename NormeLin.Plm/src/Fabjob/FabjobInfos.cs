using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Fabjob
{
	/// <summary>
	/// Each read of Empty returns a new instance, so callers may change it without affecting other
	/// holders. Properties are set only inside this assembly; weight, area and counts start at
	/// zero.
	/// </summary>
	public class FabjobInfos
	{

		#region Empty
		/// <summary>
		/// Retourne une instance vide de la classe
		/// </summary>
		public static FabjobInfos Empty { get { return new FabjobInfos(); } }
		#endregion Empty

		#region Poids
		/// <summary>
		/// Poids de la pièce (zone CatiaPieceModele_Pds).
		/// </summary>
		public double Weight { get; internal set; } = 0.0;
		#endregion Poids
		#region Surface
		/// <summary>
		/// Surface de la pièce (zone CatiaPieceModele_Surface).
		/// </summary>
		public double Area { get; internal set; } = 0.0;
		#endregion Surface
		#region NbPart
		/// <summary>
		/// Nombre de pièces pour l'index (lot ou assemblage)
		/// </summary>
		public int NbPart { get; internal set; }
		#endregion NbPart

		#region NbFabdet
		/// <summary>
		/// Nombre de fabdet associés
		/// </summary>
		public int NbFabdet { get; internal set; } = 0;
		#endregion NbFabdet

		#region NbNestdet
		/// <summary>
		/// Nombre de nestdet associés
		/// </summary>
		public int NbNestdet { get; internal set; } = 0;
		#endregion NbNestdet
	}

}
