using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Product;
using NormeLin.Base.Product_Strict;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
	/// <summary>
	/// Classe de gestion des produits fortement typé
	/// </summary>
	public class ProductStrictManager
	{
		#region Fields

		#region TypedTable
		/// <summary>
		/// Table des produits
		/// </summary>
		private Product_Table _productTable;
		/// <summary>
		/// Table des produits fortement typé
		/// </summary>
		private Product_Strict_Table _productStrictTable;
		#endregion

		/// <summary>
		/// Liste de liaison 
		/// </summary>
		private List<Base_Key> _bradavanProductKey;
		/// <summary>
		/// Table produit rechargé en cours
		/// </summary>
		private bool _productTableReloaded;
		/// <summary>
		/// Compteur de noeud ajouté
		/// </summary>
		private int _nbAdd;
		/// <summary>
		/// Products still waiting to be linked; each Add removes the products it handled from this
		/// list.
		/// </summary>
		private SortableBindingList<Product_Strict> _productStrictList;
		#endregion

		#region Public
		public SortableBindingList<Product_Strict> ProductStrictList { get { return _productStrictList; } }
		/// <summary>
		/// Retourne le nombre d'ajout
		/// </summary>
		public int NbAdd { get { return _nbAdd; } }
        /// <summary>
        /// Retourne la valeur si la table des produits a été rechargée
        /// </summary>
        public bool ProductTableReloaded { get { return _productTableReloaded; } }
		/// <summary>
		/// Table des produits
		/// </summary>
		public Product_Table ProductTable
        {
            get { return _productTable; }
        }
		#endregion

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="productTable">table des produits</param>
		/// <param name="bradavanProductKey">liste de clé produit</param>
		/// <param name="productStrictList">liste produit</param>
		public ProductStrictManager(Product_Table productTable, List<Base_Key> bradavanProductKey, SortableBindingList<Product_Strict> productStrictList)
		{
			// Sauvegarde table des produits
			_productTable = productTable;

			// Chargement des Produits
			_bradavanProductKey = bradavanProductKey;

			// Charge la table des produits fortement typé
			_productStrictTable = Product_Strict_Factory.GetAll();

			// Mise à jour de la primaryKey pour la recherche
			_productStrictTable.SetPrimaryKey(nameof(Product_Strict_Row.PRDS_NAME));
			// The product table is searched by name, so this key must be set before any lookup on
			// it.
			_productTable.SetPrimaryKey(Product_Table.Description.Fields.PRD_NAME);

			// Set List in member
			_productStrictList = productStrictList;

			// Création de la liste
			foreach (Product_Strict productS in _productStrictList)
            {
				// liaison produit
				Product_Strict_Row rowProdS = _productStrictTable.FindPrimaryKey(productS.ToBaseKey());
				if (rowProdS != null)
                {
					// Links an already-known product; entries with no matching link row keep their
					// PRD_ID unset, which is what AddUnknown and Validate rely on.
					productS.PRD_ID = rowProdS.PRD_ID.ToInt32(0);
                }
            }
        }

		/// <summary>
		/// Méthode d'ajout d'un produit fortement typé dans la table de production
		/// </summary>
		/// <param name="productStrict"></param>
		public void Add(Product_Strict productStrict)
		{
			if (productStrict == null)
            {
				throw new ArgumentNullException("productStrict");
			}
			Add(new Product_Strict[] { productStrict });
		}

        /// <summary>
        /// Méthode d'ajout de liste
        /// </summary>
        /// <param name="productStrictList"></param>
        public void Add(IEnumerable<Product_Strict> productStrictList) 
        {
			if (productStrictList == null)
			{
				throw new ArgumentNullException("productStrictList");
			}
			// Nouvelle Liste
			List<Product_Strict> newList = new List<Product_Strict>();
			
			// Parcours Liste d'entrée
			foreach (Product_Strict productStrict in productStrictList)
            {
				// Recherche dans la base
				Product_Strict_Row rowSearch = _productStrictTable.FindPrimaryKey(productStrict.ProductImport.PRD_NAME);

				// Creation du produit
				Product_Row productRow = new Product_Row((System.Data.DataTable)_productTable.GetTable());
                // creation
                productStrict.ProductImport.SetInRow(productRow);
                // The key is built from the row after SetInRow, so TRT_ID and FFAM_ID come from
                // the new row, defaulting to 0 when unset.
                _bradavanProductKey.Add(productStrict.ProductImport.ToBaseKey(productRow.TRT_ID.ToInt32(0), productRow.FFAM_ID.ToInt32(0), 0));

                // Si il existe déja dans la base
                if (rowSearch != null)
                {
					// An existing link row for the same name is marked deleted, so the new product
					// row takes its place when the tables are saved.
					rowSearch.bDelete();
				}

				// Ajout
				_productTable.NewRow(productRow);

                // Increment nb ajout
                _nbAdd++;

				// On retire de la liste
				newList.Add(productStrict);
			}

			// Destruction des produits utilisés
			foreach (Product_Strict productStrict in newList)
            {
				// Removal happens after the loop because AddAll passes this same list in, and
				// removing while enumerating it would throw.
				_productStrictList.Remove(productStrict);
            }

			// Sauvegarde de la table des produits
			Product_Factory.Save(_productTable);
		}

        /// <summary>
        /// Ajout total
        /// </summary>
        public void AddAll()
        {
            // Adds every pending product whether or not it is already linked, then empties the
            // list.
            Add(_productStrictList);
        }

		/// <summary>
		/// Ajoute les noeuds non reconnu
		/// </summary>
		public void AddUnknown()
        {
			List<Product_Strict> bradavanProductTosave = new List<Product_Strict>();
			foreach (Product_Strict productStrict in _productStrictList)
            {
				// Only products with no resolved id are added; linked ones stay in the list for
				// Validate.
				if (productStrict.PRD_ID.IsNullOrDbNull() == true)
                {
					bradavanProductTosave.Add(productStrict);
                }
            }
			// An empty selection still reaches Add, which then saves the product table unchanged.
			Add(bradavanProductTosave);
		}

		/// <summary>
		/// Rechargement de la table des produits
		/// </summary>
		public void ReloadTable()
		{
			// Mise à jour de l'indicateur de rechargement
			_productTableReloaded = true;

			// Chargement de la table des produits
			_productTable = Product_Factory.GetAll();
		}

		/// <summary>
		/// Méthode de validation du fortement typé
		/// </summary>
		/// <returns></returns>
		public bool Validate() 
        { 
			// With an empty list the loop never runs, so validation succeeds and only the link
			// table is saved.
			bool bOk = true;

			// Test si tous les produits du dataViewProductStrict on un identifiant
			for (int i = 0; i < ProductStrictList.Count; i++)
			{
				// Test si ok
				bOk = ProductStrictList[i].PRD_ID != null && ProductStrictList[i].PRD_ID.ToInt32(0) > 0;

				// On stop la recherche quand on en trouve une qui est pas bonne
				if (bOk == false) { break; }
			}

			// Si tous les identifiant sont résolu
			if (bOk == true)
            {
				// Ajout des lignes non ajouté
				foreach (Product_Strict ProdS in ProductStrictList)
                {
					// liaison produit
					Product_Strict_Row rowProdS = _productStrictTable.FindPrimaryKey(ProdS.ToBaseKey());
					// The link table is keyed by PRDS_NAME, so an existing name is updated instead
					// of duplicated.
					if (rowProdS != null)
                    {
						// Si l'identifiant diffère on met à jour
						if (rowProdS.PRD_ID != ProdS.PRD_ID)
                        {
							// Both sides hold PRD_ID as object, so this compares references, not
							// values, and may reassign an equal id.
							rowProdS.PRD_ID = ProdS.PRD_ID;
                        }
                    }
                    else
                    {
						// Si il n'existe pas on création la table de lien
						rowProdS = new Product_Strict_Row((System.Data.DataTable)_productStrictTable.GetTable());
						rowProdS.PRD_ID = ProdS.PRD_ID;
						rowProdS.PRDS_NAME = ProdS.ToBaseKey();
						// Ajout
						_productStrictTable.NewRow(rowProdS);
					}
					// ajout key ModelPart
					_bradavanProductKey.Add(new Base_Key(ProdS.ToBaseKey(), ProdS.PRD_ID.ToInt32(0), null));
				}

				// Sauvegarde de la table de jonction
				Product_Strict_Factory.Save(_productStrictTable);

				// True only after every product has a positive id and the link table has been
				// saved.
				return true;
			}

			// Nothing is saved when any product lacks a positive id; the first failure stops the
			// check.
			return false;
		}
	}
}
