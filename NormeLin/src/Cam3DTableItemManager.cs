using Jalvavel.Logic.Objects;
using System;
using System.Collections.Generic;

namespace NormeLin {

	//*****************************************************************************************************
	//
	//	La classe qui gère la collection des gestionnaires liés à un jeu de nappes conceptuelles
	//
	//******************************************************************************************************
	/// <summary>
	/// Gestionnaire de nappes conceptuelles d'un jeu de nappes conceptuelles.
	/// </summary>
	public class Cam3DTableItemManager {

		// Le jeu de nappes conceptuelle maître
		private SOLVEVAN_Cam3DTableItem table;
		// La liste des gestionnaires
		private List<SOLVEVAN_Cam3DManager> list = new List<SOLVEVAN_Cam3DManager>();
		//---------------------------------------------------------------------------------
		#region Construction de l'objet.
		/// <summary>
		/// Initialise une nouvelle instance du gestionnaire
		/// </summary>
		/// <param name="table">Le jeu maître.</param>
		public Cam3DTableItemManager(SOLVEVAN_Cam3DTableItem table) {
			// The master set is required, even though none of the methods shown here read it.
			if (table == null) throw new ArgumentNullException("table");
			this.table = table;
		}
		#endregion
		//---------------------------------------------------------------------------------
		#region Objets ajoutés

		/// <summary>
		/// Ajout d'un objet gestionnaire à la liste des gestionnaires.
		/// </summary>
		/// <param name="manager">Le gestionnaire à ajouter.</param>
		public void Add(SOLVEVAN_Cam3DManager manager) {
			// No duplicate or null check is made here. The same manager can be added more than
			// once, and SaveUpdate deals with that.
			list.Add(manager);
		}
		/// <summary>
		/// Supprime le gestionnaire.
		/// </summary>
		/// <param name="manager">Le gestionnaire à supprimer.</param>
		public void Remove(SOLVEVAN_Cam3DManager manager) {
			list.Remove(manager);
		}

		/// <summary>
		/// Vide les gestionnaires.
		/// </summary>
		public void Clear() {
			list.Clear();
		}


		/// <summary>
		/// Supprime le gestionnair icelui situé dans la position donnée.
		/// </summary>
		/// <param name="index">Position du gestionnaire à supprimer.</param>
		public void RemoveAt(int index) {
			list.RemoveAt(index);
		}


		/// <summary>
		/// Teste si le gestionnaire est dans la liste.
		/// </summary>
		/// <param name="manager">Gestionnaire che rché.</param>
		/// <returns>Vrai s'il est présent.</returns>
		public bool Contains(SOLVEVAN_Cam3DManager manager) {
			if (list.Contains(manager)) return true;
			return false;
		}

		/// <summary>
		/// Indexeur renvoyant l'objet demandé.
		/// </summary>
		/// <param name="index">Position de l'objet souhaité.</param>
		/// <returns>L'objet souhaité.</returns>
		public SOLVEVAN_Cam3DManager this[int index] { get { return list[index]; } }


		/// <summary>
		/// Renvoie le nombre d'objets présents dans la liste.
		/// </summary>
		public int Count { get { return list.Count; } }

		/// <summary>
		/// Renvoie le dernier gestionnaire du jeu maître.
		/// </summary>
		/// <returns>LE gestionnaire du jeu maître</returns>
		public SOLVEVAN_Cam3DTableManager GetLastTableManager() {
			// The list is scanned from the end, so the most recently added table manager wins when
			// several are present.
			for (int i = list.Count - 1; i >= 0; i--) {
				var manager = list[i];
				if (manager is SOLVEVAN_Cam3DTableManager) return (SOLVEVAN_Cam3DTableManager)manager;
			}
			return null;
		}
		/// <summary>
		/// Teste s'il y a un des gestionnaire de jeu dans la liste des gestionnaires.
		/// </summary>
		/// <returns>Vrai s'il y en a un.</returns>
		public bool HaveTableManager() {
			for (int i = list.Count - 1; i >= 0; i--) {
				var manager = list[i];
				if (manager is SOLVEVAN_Cam3DTableManager) return true;
			}
			return false;
		}
		#endregion
		//---------------------------------------------------------------------------------
		#region Opérations

		/// <summary>
		/// Sauvegarde les objets.
		/// </summary>
		public void SaveUpdate() {
			// A manager added several times is saved only once, in the order of its first
			// appearance. Contains is linear, so the cost grows with the square of the list
			// length.
			List<SOLVEVAN_Cam3DManager> updatedList = new List<SOLVEVAN_Cam3DManager>();
			foreach (var manager in list) {
				if (!updatedList.Contains(manager)) {
					manager.SaveUpdate();
					updatedList.Add(manager);
				}
			}
		}
		#endregion
	}

}
