using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ValvoNia.Base
{

	/// <summary>
	/// Classe générique permettant la mise en place d'une liste fortement typée utilisable dans un combo piloté par les données.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class TradComboList<T> : BindingList<T> where T : TradComboListItem
	{



		#region Constructeur

		#endregion

		#region Indexeurs
		/// <summary>
		/// Retourne un élément de la liste en fonction du texte exact de l'élément
		/// </summary>
		/// <param name="text">texte exact de l'élment recherché</param>
		/// <returns></returns>
		public T this[string text]
		{
			// Linear scan returning the first item whose Text matches exactly (case-sensitive);
			// null when none matches or the list is empty.
			get
			{
				int i = 0;
				while (i < this.Count)
				{
					if (this[i].Text == text)
					{
						return this[i];
					}

					i++;
				}
				return null;
			}
		}
		#endregion

		#region "Méthodes sur la collection"

		/// <summary>
		/// interne à l'objet
		/// </summary>
		protected internal TradComboList()
		{
		}



		/// <summary>
		/// Création d'une nouvelle entrée dans la liste
		/// </summary>
		/// <param name="value"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		protected internal T AddNewItem(int value, string text)
		{
			// The item is added before Index is set so that Index equals Count after insertion,
			// giving 1-based indexes: the first item gets 1, the third gets 3.
			T item = Activator.CreateInstance<T>();
			this.Add(item);
			item.Index = this.Count;
			item.Text = text;
			item.Value = value;

			return item;
		}



		/// <summary>
		/// Both icons are required to have distinct sizes; IconCollection rejects a second icon for
		/// the same size.
		/// </summary>
		protected T AddNewItem(int value, string text, Icon icon16x16, Icon icon32x32) {
			T item = AddNewItem(value, text);
			IconCollection icons = new IconCollection();
			icons.AddIcon(IconSize.Size_16x16, icon16x16);
			icons.AddIcon(IconSize.Size_32x32, icon32x32);
			item.Icons = icons;

			return item;
		}

		/// <summary>
		///  Lance la méthode doTrad pour chaque élément de la liste courante
		/// </summary>
		public void DoTrad()
		{
			foreach (T item in this.Items)
			{
				item.DoTrad();
			}
		}

		#endregion

		#region "Méthodes de recherche"

		/// <summary>
		/// Retrouve une valeur par sa valeur
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public T GetByValue(int value)
		{
			// Returns the first item with this Value, so with duplicate values later items are
			// never found; null when absent.
			int i = 0;

			while (i < this.Count)
			{
				if (this[i].Value == value)
				{
					return this[i];
				}

				i++;
			}
			return null;
		}

		/// <summary>
		/// Retrouve un élement par son index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public T GetByItem(int index)
		{
			// Compares against the 1-based Index assigned by AddNewItem, not the list position, so
			// GetByItem(0) returns null.
			int i = 0;
			while (i < this.Count)
			{
				if (this[i].Index == index)
				{
					return this[i];
				}

				i++;
			}
			return null;
		}
		#endregion

	}
	/// <summary>
	/// Holds at most one icon per IconSize; the indexer throws KeyNotFoundException for a size that
	/// was never added.
	/// </summary>
	public class IconCollection {
		private System.Collections.Generic.Dictionary<IconSize, System.Drawing.Icon> myVar;

		internal IconCollection() {
			this.myVar = new Dictionary<IconSize, System.Drawing.Icon>();
		}
		internal void AddIcon(IconSize size, Icon icon) {
			myVar.Add(size, icon);
		}
		public Icon this[IconSize size] {
			get {
				return myVar[size];
			}
		}


	}
}
