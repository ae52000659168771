/*
 * Holds one tooling read for import, made of a name and an integer TOL_COR, and copies both into a
 * Tooling_Row along with the current company's ID. Two imports count as equal when their names
 * match under an invariant, accent-insensitive comparison.
 */
using System;
using System.Globalization;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Tooling;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.Metadata;

namespace Jalvavel.Processes.Plm.Import.Objects
{
	/// <summary>
	/// Classe d'import d'un outillage
	/// </summary>
	public class Tooling_Import : IEquatable<Tooling_Import>
	{
		#region Fields
		private string tolNam = string.Empty;
		#endregion

		#region Public
		public string TOL_NAM { get { return tolNam; } private set { tolNam = value; } }
		public int TOL_COR { get; private set; }

		#endregion

		#region Public
		/// <summary>
		/// The single-argument constructor leaves TOL_COR at 0.
		/// </summary>
		public Tooling_Import(string sTOL_NAM)
		{
			TOL_NAM = sTOL_NAM;
		}
		public Tooling_Import(string sTOL_NAM, int iTOL_COR)
		{
			TOL_NAM = sTOL_NAM;
			TOL_COR = iTOL_COR;
		}
		public void SetInRow(Tooling_Row Tooling_row)
		{
			// Nom du Tooling
			Tooling_row.TOL_NAM = TOL_NAM;
			// CPY_ID is read from CurrentCompany when this method is called, not stored on the
			// import object.
			Tooling_row.CPY_ID = CurrentCompany.ID;
			Tooling_row.TOL_COR = TOL_COR;
		}
		#endregion

		#region IEquatable
		/// <summary>
		/// Test d'egalité entre deux objets
		/// </summary>
		/// <param name="tolimp"></param>
		/// <returns></returns>
		public bool Equals(Tooling_Import tolimp)
		{
			// compare à la volé
			return String.Compare(TOL_NAM, tolimp.TOL_NAM, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.CompareOptions.IgnoreNonSpace) == 0;
		}

		/// <summary>
		/// The hash is built from ToString, not from TOL_NAM.
		/// </summary>
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
		#endregion
	}
}
