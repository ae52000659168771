using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Data;
		

namespace NormeLin {

	//--------------------------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------------------------
	//									LES INDEXS
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// Index basé sur une table.
	/// </summary>
	public class IndexTable : IDisposable, IEquatable<IndexTable> {

		// La table sur laquelle on a fait l'index
		private SOLVEVAN_Table dataTable;
		// l'index
		private DataView view;
		// déjà disposé
		private bool alreadyDisposed = false;
		// Les champs utilisés pour le tri
		private string[] fields;
		// Chaine de tri
		private string sortKey;

		// La clé unique de l'index est composé avec le nom de la table et la chaine de tri.
		internal string Key { get { return sortKey; } }

		/// <summary>
		/// La table sous-jacente à l'index
		/// </summary>
		public SOLVEVAN_Table DataTable { get { return dataTable; } }

		/// <summary>
		/// Les champs utilisés pour l'index
		/// </summary>
		public string[] Fields { get { return fields; } }

		/// <summary>
		/// Renvoie vrai si cet index est disposé
		/// </summary>
		public bool IsDisposed { get { return alreadyDisposed; } }

		/// <summary>
		/// Renvoie vrai si l'index est construit;
		/// </summary>
		public bool IsBuilt { get { return view != null; } }
		//---------------------------------------------------------------------------------
		#region Construction de l'objet
		/// <summary>
		/// Initialise une nouvelle instance de la classe IndexTable.
		/// </summary>
		/// <param name="dataTable">La table qui servira pour construire l'index</param>
		/// <param name="fields">Les champs de la table avec lesquels on veut faire l'index.
		/// L'ordre dans le tableau détermine l'ordre du tri.</param>
		internal IndexTable(SOLVEVAN_Table dataTable, string[] fields) {
			if (dataTable == null) throw new ArgumentNullException("dataTable");
			if (fields == null) throw new ArgumentNullException("fields");

			this.dataTable = dataTable;
			// Field names are trimmed and upper-cased here, so " code " and "CODE" give the same
			// sort key and the same Fields entries. The stored Fields array is the normalised
			// copy, never the caller's array.
			this.sortKey = GetSortString(ref fields, out this.fields);
		}
		#endregion
		//---------------------------------------------------------------------------------
		#region Construction de l'index

		/// <summary>
		/// Construit l'index avec les champs définis à la construction
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// La méthode a déjà été appelée.
		/// </exception>
		public void Build() {
			// The DataView is built over the current rows with no row filter, sorted by the
			// comma-joined upper-case field list. A second call throws rather than replacing the
			// view, so an index is built at most once.
			if (view == null) view = new DataView((DataTable)dataTable.GetTable(), string.Empty, sortKey, DataViewRowState.CurrentRows); else
				throw new InvalidOperationException("Index déjà construit.");
		}
		//---------------------------------------------------------------------------------
		/// <summary>
		/// Libère les ressources utilisées par cet objet.
		/// </summary>
		public void Dispose() {
			// Dispose is idempotent. Fields becomes null afterwards, so Equals on a disposed index
			// throws a NullReferenceException when it reads Fields.Length.
			if (!alreadyDisposed) {
				// Libérer les ressources utilisées
				if (view != null) {
					view.Dispose();
					view = null;
				}
				fields = null;
				alreadyDisposed = true;
			}
		}
		#endregion
		//---------------------------------------------------------------------------------
		#region Overrides et implémentations d'interfaces

		/// <summary>
		/// We want to use equatable values as keys.
		/// </summary>
		public override int GetHashCode() {
			// A constant hash puts every index in the same bucket. Equality depends on the table
			// and on the fields in order, and this value stays consistent with that at the cost of
			// linear lookups in hashed collections.
			return 0;
		}

		/// <summary>
		/// Format de chaine pour l'affichage des propriétés dans les grilles.
		/// </summary>
		/// <returns>Une chaine représentant l'objet.</returns>
		public override string ToString() {
			// This reads the sort key, which is the same string the view is sorted by and stays
			// available before Build and after Dispose.
			return string.Format("Index sur {0} Champs {1}", this.DataTable.TableName, this.sortKey);
		}
		/// <summary>
		/// Détermine si deux objets sont égaux.
		/// </summary>
		/// <param name="obj">Objet d'origine pour la comparaison.</param>
		/// <returns>Vrai si les objets sont identiques, Faux dans le cas contraire.</returns>
		public override bool Equals(object obj) {
			return obj is IndexTable ? Equals((IndexTable)obj) : false;
		}

		/// <summary>
		/// Implémentation de IEquatable
		/// </summary>
		/// <param name="other">Objet d'origine pour la comparaison.</param>
		/// <returns>Vrai si les objets sont identiques, Faux dans le cas contraire.</returns>
		public bool Equals(IndexTable other) {
			if (other is null) return false;
			// Tables are compared by reference, so two indexes over equal but distinct table
			// objects are never equal.
			if (other.DataTable != this.DataTable) return false;
			if (other.Fields.Length != this.fields.Length) return false;
			// Field order matters: an index on A,B differs from one on B,A, because the sort order
			// differs.
			for (int i = 0; i < this.Fields.Length; i++)
				if (other.Fields[i] != this.fields[i])
					return false;
			return true;
		}

		/// <summary>
		/// Comparaison de deux index.
		/// </summary>
		/// <param name="obj1">Un index.</param>
		/// <param name="obj2">Un autre Index</param>
		/// <returns>Vrai si les deux index sont identiques.</returns>
		public static bool operator ==(IndexTable obj1, IndexTable obj2) {
			// The first block settles every case with a null operand except obj1 null with obj2
			// not null. The second block returns false for that case, so Equals is only reached
			// with obj1 not null.
			if (obj1 is null) {
				if (obj2 is null)
					return true;
			} else if (obj2 is null)
				return false;

			if (obj1 is null) {
				if (!(obj2 is null))
					return false;
			}

			return obj1.Equals(obj2);
		}
		/// <summary>
		/// Comparaison de deux index.
		/// </summary>
		/// <param name="obj1">Un index.</param>
		/// <param name="obj2">Un autre index</param>
		/// <returns>Vrai si les deux index sont différents.</returns>
		public static bool operator !=(IndexTable obj1, IndexTable obj2) {
			return !(obj1 == obj2);
		}
		#endregion
		//---------------------------------------------------------------------------------
		#region Fonctions statiques  

		/// <summary>
		/// Renvoie la chaine de tri pour les champs du tableau
		/// </summary>
		/// <param name="fields">Champs qui serviront pour le tri</param>
		/// <returns>Un chaine utilisable pour le tri.</returns>
		public static string GetSortString(string[] fields) {
			string[] dummy = new string[0];
			return GetSortString(ref fields, out dummy);
		}


		/// <summary>
		/// Renvoie la chaine de tri pour les champs du tableau
		/// </summary>
		/// <param name="fields">Champs qui serviront pour le tri</param>
		/// <param name="resultFields">Champs triés</param>
		/// <returns>Un chaine utilisable pour le tri.</returns>
		private static string GetSortString(ref string[] fields, out string[] resultFields) {
			if (fields == null) throw new ArgumentNullException("fields");
			string result = string.Empty;
			List<string> list = new List<string>();
			for (int i = 0; i < fields.Length; i++) {
				string currentName = fields[i];
				// A null entry is rejected with its position. An empty array yields an empty sort
				// key.
				if (currentName == null) throw new ArgumentNullException(string.Format("Nom de champ nul à la position {0} du tableau de champs", i));
				currentName = currentName.Trim().ToUpper();
				list.Add(currentName);
				// The comma goes before every name except the first, so fields "a", "b" give
				// "A,B".
				if (result != (string.Empty)) result = result + ",";
				result += currentName;
			}
			resultFields = list.ToArray();
			return result;
		}

		#endregion
	}


	/// <summary>
	/// Un classe pour gérer les collections d'index
	/// </summary>
	public class IndexTableCollection : KeyedCollection<string, IndexTable> {

		/// <summary>
		/// Initialise une nouvelle instance de la classe
		/// </summary>
		public IndexTableCollection() {
		}

		/// <summary>
		/// Méthode renvoyant l'index correspondant aux champs.
		/// </summary>
		/// <param name="fields">Les champs qui intéressent.</param>
		/// <returns>Si l'index existe il est renvoyé, sinon null.</returns>
		public IndexTable GetIndex(params string[] fields) {
			// The lookup key is normalised in the same way as IndexTable.Key, so the case and
			// surrounding spaces of the requested field names do not matter.
			string key = IndexTable.GetSortString(fields);
			// This returns null instead of throwing when no index has that key.
			return Contains(key) ? Dictionary[key] : null;
		}

		/// <summary>
		/// Renvoie la clé à utiliser pour l'élément
		/// </summary>
		/// <param name="item">Elément pour lequel on veut la clé</param>
		/// <returns>La clé de l'élément</returns>
		protected override string GetKeyForItem(IndexTable item) {
			return item.Key;
		}
	}

}
