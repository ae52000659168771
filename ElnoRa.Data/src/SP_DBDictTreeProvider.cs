/*
 * Builds an in-memory prefix tree from the rows of DICT_LVS, where each row's non-blank N1–N5
 * values form a path that leads to its ID_DICT. The tree is loaded lazily on the first
 * GetAutocomplete or GetId call and reused after that. SetFilter discards the tree, so the next
 * call reloads it. Lookups consume the StringCollection passed in, removing one segment per level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Collections.Specialized;

namespace ElnoRa.Data
{
	/// <summary>
	/// Each node maps one path segment to a child node; ID stays -1 unless some row's path ends
	/// exactly at this node.
	/// </summary>
	internal class SubTree : Dictionary<string, SubTree>
	{
		public int ID;
		public SubTree()
		{
			ID = -1;
		}

		/// <summary>
		/// Walks or creates one level per segment, removing specs[0] at each step, so the caller's
		/// collection is empty afterwards; a second row with the same path overwrites the earlier
		/// id.
		/// </summary>
		public void AddUplet(int id, StringCollection specs)
		{
			if (specs != null && specs.Count >= 1)
			{
				SubTree subtree;
				if (!TryGetValue(specs[0], out subtree))
				{
					subtree = new SubTree();
					Add(specs[0], subtree);
				}
				specs.RemoveAt(0);
				subtree.AddUplet(id, specs);
			}
			else
				ID = id;
		}

		/// <summary>
		/// Returns the keys of the node reached, meaning the possible next segments, or null if any
		/// segment is unknown; with rows (A,B) and (A,C), specs (A) yields B and C.
		/// </summary>
		public StringCollection GetAutocomplete(StringCollection specs)
		{
			if (specs != null && specs.Count >= 1)
			{
				SubTree subtree;
				if (TryGetValue(specs[0], out subtree))
				{
					specs.RemoveAt(0);
					return subtree.GetAutocomplete(specs);
				}
				return null;
			}
			else
			{
				StringCollection res = new StringCollection();
				foreach (string s in Keys)
					res.Add(s);
				return res;
			}
		}

		/// <summary>
		/// Yields -1 both for an unknown path and for a prefix that no row ends on.
		/// </summary>
		public int GetId(StringCollection specs)
		{
			if (specs != null && specs.Count >= 1)
			{
				SubTree subtree;
				if (TryGetValue(specs[0], out subtree))
				{
					specs.RemoveAt(0);
					return subtree.GetId(specs);
				}
				return -1;
			}
			else
				return ID;
		}
	}

	public class SP_DBDictTreeProvider : Component, SP_IDictTreeProvider
	{
		// fields
		private SubTree _tree;
		private string _filterString = "";
		private IContainer components;
		
		#region Constructors

		public SP_DBDictTreeProvider()
		{
			InitializeComponent();
		}
		public SP_DBDictTreeProvider(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		} 

		#endregion

		#region SP_IDictTreeProvider Members

		public StringCollection GetAutocomplete(StringCollection specs)
		{
			InitTree();
			return _tree.GetAutocomplete(specs);
		}

		public int GetId(StringCollection specs)
		{
			InitTree();
			return _tree.GetId(specs);
		}

		public void SetFilter(string filterString)
		{
			_filterString = filterString;
			// Clearing the tree makes InitTree query again with the new filter.
			_tree = null;
		}

		#endregion

		private void InitTree() 
		{
			if (_tree == null)
			{
				_tree = new SubTree();
				StringCollection spec = new StringCollection();

				string requete = "";
				requete = requete + "SELECT ID_DICT, N1, N2, N3, N4, N5" + Environment.NewLine;
				requete = requete + "FROM DICT_LVS" + Environment.NewLine;
				if (_filterString != "")
					requete += " WHERE (ID_DICT IN (" + _filterString;
				
				using (DbDataReader reader = 
					NormeLin.ConnexionManager.PlmMain.GetCommand(requete).ExecuteReader())
				{
					int ID;
					while (reader.Read())
					{
						spec.Clear();
						ID = reader.GetInt32(0);
						// Blank columns are skipped rather than kept as empty keys, so N1="X",
						// N2="", N3="Y" is stored as the path X, Y.
						if (reader.GetString(1).Trim() != "")
							spec.Add(reader.GetString(1).Trim());
						if (reader.GetString(2).Trim() != "")
							spec.Add(reader.GetString(2).Trim());
						if (reader.GetString(3).Trim() != "")
							spec.Add(reader.GetString(3).Trim());
						if (reader.GetString(4).Trim() != "")
							spec.Add(reader.GetString(4).Trim());
						if (reader.GetString(5).Trim() != "")
							spec.Add(reader.GetString(5).Trim());
						_tree.AddUplet(ID, spec);
					}
				}

			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

	}
}
