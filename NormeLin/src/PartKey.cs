using System;

namespace NormeLin {
	//-----------------------------------------------------------------------------------------
	/// <summary>
	/// Représente le nom d'un dessin
	/// </summary>
	public class PartKey : ICloneable, ITabGenericStringString {

		private string projectName;
		private string partName;

		/// <summary>
		/// Le projet
		/// </summary>
		public string ProjectName {
			get {
				return projectName;
			}
			private set {
				projectName = value;
			}
		}

		/// <summary>
		/// Le dessin
		/// </summary>
		public string PartName {
			get {
				return partName;
			}
			private set {
				partName = value;
			}
		}

		#region Construction des objets PartCode.

		/// <summary>
		/// Construction d'un nouvel objet
		/// </summary>
		/// <param name="projectName">Le nom de projet</param>
		/// <param name="partName">LE nom de dessin</param>
		public PartKey(string projectName, string partName) {
			// IsNullOrWhiteSpace already covers null and empty. Blank names are rejected, and the
			// exception passes the parameter name and the literal text as the message.
			if (string.IsNullOrEmpty(projectName) || string.IsNullOrWhiteSpace(projectName)) throw new ArgumentNullException(nameof(projectName), "String Vide");
			if (string.IsNullOrEmpty(partName) || string.IsNullOrWhiteSpace(partName)) throw new ArgumentNullException(nameof(partName), "String Vide");
			// Names are trimmed and upper-cased, so equality and hashing ignore case and
			// surrounding spaces.
			ProjectName = projectName.Trim().ToUpper();
			PartName = partName.Trim().ToUpper();
		}

		/// <summary>
		/// Construction d'un nouvel objet à partir d'un d'un objet existant.
		/// </summary>
		/// <param name="item">Objet pour la copie (ne doit pas être null).</param>
		public PartKey(PartKey item) {
			if (item == null) throw new ArgumentNullException(nameof(item));
			// The source values are copied as they are, without normalising them again, since they
			// are already normalised.
			this.ProjectName = item.ProjectName;
			this.PartName = item.PartName;
		}
		#endregion

		//-------------------------------------------------------------------------------------------------------
		//
		//				OVERRIDES ET OPERATEURS.
		//
		//-------------------------------------------------------------------------------------------------------
		#region Surcharges et opérateurs.
		public override string ToString() {
			return this.ProjectName + "-" + this.PartName;
		}

		public override bool Equals(object obj) {
			if (obj is PartKey) {
				PartKey partCode = (PartKey)obj;
				if (partCode.ProjectName == this.ProjectName) {
					if (partCode.PartName == this.PartName) {
						return true;
					}

				}
			}
			return false;
		}

		public override int GetHashCode() {
			// The hash uses the same joined form as ToString. "A-B"+"C" and "A"+"B-C" collide, and
			// Equals still tells them apart.
			return (this.ProjectName + "-" + this.PartName).GetHashCode();
		}


		public PartKey Copy() {
			return new PartKey(this);
		}

		/// <summary>
		/// Comparaison de deux objets.
		/// </summary>
		/// <param name="obj1">Un objet</param>
		/// <param name="obj2">Un objet</param>
		/// <returns>Vrai si ils sont identiques. Faux dans le cas contraire.</returns>
		public static bool operator ==(PartKey obj1, PartKey obj2) {
			if( obj1 is null ) {
				if( obj2 is null ) return true;
			}
			else if( obj2 is null ) return false;

			if (obj1 is null) {
				if (!(obj2 is null))
					return false;
			}

			// The cast to object routes the call to the Equals override. Both operands are
			// non-null at this point.
			return obj1.Equals((object)obj2);
		}

		/// <summary>
		/// Comparaison de deux objets.
		/// </summary>
		/// <param name="obj1">Un objet</param>
		/// <param name="obj2">Un objet</param>
		/// <returns>Vrai si ils sont différents. Faux dans le cas contraire.</returns>
		public static bool operator !=(PartKey obj1, PartKey obj2) {
			return !(obj1 == obj2);
		}
		#endregion

		#region IClonable Members

		object System.ICloneable.Clone() {
			return Copy();
		}

		#endregion
		#region ITabGenericStringString Membres

		/// <summary>
		/// Renvoie la première propriété de l'objet.
		/// </summary>
		string ITabGenericStringString.String1 {
			get { return ProjectName; }
		}

		/// <summary>
		/// Renvoie la seconde propriété de l'objet.
		/// </summary>
		string ITabGenericStringString.String2 {
			get { return PartName; }
		}

		#endregion

	}
}
