using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.Part;
using NormeLin.Plm.SubAssembly;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.PartView {

    public partial class PartView_Table : SortableBindingList<PartView_Row> 
    {
		//
		// Methode remplissant la table
		//
		private void BuildPartTable() 
		{            
            
            Log.WriteLog(LogEventType.PROC_METHOD, startBuildPartTableLogMsg, logSource, "");

            bool inProcess = false;

            try 
			{
                #region Materiau
                _materialTable = null;
                #endregion
                #region Profile
                _profileTable = null;
                #endregion

                BeginProcess();
                inProcess = true;

                #region Table des familles
                // The key must be set before the loop, because FindPrimaryKey depends on it.
                _partViewTableSource.PartTable.SetPrimaryKey(new string[]{ _partViewTableSource.Alias.Part.PCE_ID});
                #endregion

                #region Sous Ensemble

                // The list and the products are emptied first so that rebuilding does not add rows
                // twice.
                Clear();

                #endregion
                #region Products
                _products.Clear();
                #endregion

                AddingNew();

                #region Articles de fabrication

                DataTable subAssemblyTable = null;
                DataTable keyAssItemTable = null;

                // Filtre désélection
                if (!String.IsNullOrEmpty(_filter))
                {
                    var isValue = GetBlockStringFilter(_filter, GlobalFilter.PartIsProduit);

                    if (isValue.Item1 != null)
                    {
                        using (var dataView = new DataView(_partViewTableSource.PartTable.GetDataTable()))
                        {
                            dataView.RowFilter = isValue.Item1;

                            subAssemblyTable = dataView.ToTable();
                            // The primary key is needed for the Rows.Find calls used to filter
                            // sub-assembly rows.
                            subAssemblyTable.PrimaryKey = new[] { subAssemblyTable.Columns[_partViewTableSource.Alias.SubAssembly.PCE_ID] };
                        }
                    }

                    if (isValue.Item2 != null)
                    {
                        using (var dataView = new DataView(_partViewTableSource.KeyAssTable.GetDataTable()))
                        {
                            dataView.RowFilter = isValue.Item2;

                            keyAssItemTable = dataView.ToTable();
                            // The key is (ASS_ID, PCE_ID), the same order used by the Find call
                            // further down.
                            keyAssItemTable.PrimaryKey = new[] { keyAssItemTable.Columns[_partViewTableSource.Alias.Common.ASS_ID] ,
                                                                 keyAssItemTable.Columns[_partViewTableSource.Alias.Common.PCE_ID] };
                        }
                    }
                }

                // Parcours des articles              
                for(int i=0; i<_partViewTableSource.KeyAssTable.Count; i++)
                {
                    KeyAss_Row keyAssRow = _partViewTableSource.KeyAssTable[i];

                    // The key set on PartTable is PCE_ID. The cast to int makes the lookup value
                    // match the key type.
                    Part_Row partRow = _partViewTableSource.PartTable.FindPrimaryKey(new object[] { (int)keyAssRow.PCE_ID });

                    if(partRow != null)
                    {
                        KeyAss_Item_Row[] keyAssItemRows = keyAssRow.GetChildRows<KeyAss_Item_Row>(_partViewTableSource.Relation.KeyAss_KeyAssItem) ; 

                        // Calculé sur le nombre réelle d'article du produit
                        int itemNb = 0;

                        List<PartItemRow> partItemRows=new List<PartItemRow>();

                        foreach (KeyAss_Item_Row keyAssItemRow in keyAssItemRows)
                        {
                            // An item with no quantity counts as 1. The total is compared with
                            // KEYR_QTY to flag mismatched quantities on rows that are not
                            // products.
                            itemNb += keyAssItemRow[_partViewTableSource.Alias.KeyAssItem.KAI_QUANTITY].ToInt32(1);

                            PartItemRow aRow = new PartItemRow(keyAssItemRow);

                            if (Param.GestionGuid)
                            {
                                KeyAss_Guid_Row[] keyAssGuidRows = keyAssItemRow.GetChildRows<KeyAss_Guid_Row>(_partViewTableSource.Relation.KeyAssItem_KeyAssGuid);

                                foreach (KeyAss_Guid_Row keyAssGuidRow in keyAssGuidRows)
                                {
                                    aRow.GuidList.Add(keyAssGuidRow);
                                }
                            }

                            partItemRows.Add(aRow);
                        }

                        // Création de la ligne
                        PartView_Row row=new PartView_Row(this, partRow, keyAssRow, partItemRows,false);
                        
                        // Mise à jour du type de majoration
                        row.ProjectProductsMajorationType = _projectProductsMajorationType;
                            
                        // Vérification si les enfants n'ont pas les mêmes quantitées que le parent
                        if(!row.RowIsProduct && itemNb != keyAssRow.KEYR_QTY.ToInt32(0))
                            row.SetItemQuantityError();

                        // En mode édition, la gestion de MasterPart n'est pas la même.
                        if (_canBuildAssemblyGuid)
                        {
                            // Sélection de la pièce maitre
                            if (row.PCE_ID.ToString() == _assemblyRow.ASS_PRI.ToString())
                            {
                                row.MasterPart = MasterPartState.Yes;

                                // If several rows match ASS_PRI, the last one becomes _masterPart.
                                _masterPart = row;
                            }
                        }
                        else
                            row.MasterPart = keyAssRow[_partViewTableSource.Alias.KeyAss.KEYR_BOO_MASTER].ToEnumType<MasterPartState>(MasterPartState.No);

                        // Table ne contenant pas les sous ensembles si les articles de fabrication
                        if (row.RowIsProduct)
                        {
                            CalculateProductValues(row);
                        }
                        // Suppression des articles sous ensembles si ceux-ci ne sont pas valide
                        else if ((keyAssItemTable == null || keyAssItemTable.Rows.Find(new object[] { (int)keyAssRow.ASS_ID, (int)keyAssRow.PCE_ID }) != null) &&
                                 (subAssemblyTable == null || subAssemblyTable.Rows.Find((int)keyAssRow.PCE_ID) != null))
                        {
                            // Only rows that are not products reach this point. When a filter
                            // table exists, the row must be found in it. A null table means no
                            // filter on that side.
                            Add(row);
                        }

                        // En mode précaisée, chargement des données complémentaire d'un sous ensemble
                        if (Param.bPreAssemblage)
                            BuildSubAssemblyTable(row);
                    }
                }
                EndProcess();
                inProcess = false;

                #endregion
                #region Attribuer les quantités majorées sur les articles de fabrication                
                if (Param.GestionProduit)
                {
                    // Lignes des produits regroupés
                    var groupProductRows = Products.Where(pwr => pwr.IsGroupedProduct).ToList();

                    if (groupProductRows.Any())
                    {
                        // La majoration n'est possible que sur les produits regroupés
                        int comId = GetComId();
                        int dwgId = GetDwgId();

                        var dt = Part_Factory.GetMajorationValue(comId, dwgId, null);
                        
                        // A null table fails this test as well, so grouped products then keep
                        // their values unchanged.
                        if(dt?.Rows.Count > 0)
                        {
                            // Affectation des le nombre de motif et d'articles majoré
                            foreach(var pw in groupProductRows)
                            {
                                var prdId = pw.PRD_ID.ToInt32(0);

                                // The filter expression is the PrdId prefix joined to the id. A
                                // product with no id becomes 0 here and is looked up as 0.
                                var quantityMajoRows = dt.Select(Part_Factory.PrdId + prdId);

                                if(quantityMajoRows.Length > 0)
                                {
                                    // With several markup rows for one product, no single markup
                                    // value applies, so the product is flagged instead. The
                                    // quantity below is still summed over all of them. For rows of
                                    // 2 and 3 it grows by 5 on top of its current value.
                                    if (quantityMajoRows.Length > 1)
                                        pw.IsNAValueProductMajo = true;
                                    else
                                        pw.PRD_MAJO_GROUPED = quantityMajoRows[0][Part_Factory.PrdMajorationValue].ToDouble(0.0);

                                    foreach (var quantityMajoRow in quantityMajoRows)
                                    {
                                        pw.PRD_QTY_MAJO_GROUPED = pw.PRD_QTY_MAJO_GROUPED.ToDouble(0.0) + quantityMajoRow[Part_Factory.PrdQtyMajorationValue].ToDouble(0.0);
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
            } 
			catch(Exception X) 
			{
				Log.WriteLog(X,safeBuildPartTableLogMsg,logSource, false);
				// The exception is rethrown with its stack kept. The stop log is
				// not reached when it fails.
				if (inProcess)
					EndProcess();
				throw;
			}
            Log.WriteLog(LogEventType.PROC_METHOD, stopBuildPartTableLogMsg, logSource, "");
		}            
        // Permet de vérifier si la pièce est bien un article de fabrication
		private void CalculateProductValues(PartView_Row row)
		{
            #region Articles de fabrication

            PartView_Row existingProduct = _products.Where(product => IsSameProduct(product, row)).FirstOrDefault();

            // A product already collected is merged into the existing entry only when GetAssId()
            // is zero or less. Otherwise every occurrence is added to _products as its own product, even
            // when IsSameProduct matches.
            if (existingProduct != null && GetAssId() <= 0)
            {
                existingProduct.SetProductFieldsCalculated(row, false);
                return;
            }

            _products.Add(row);
			
			// true marks the row as the first entry for this product. Merges into an existing
			// product pass false.
			row.SetProductFieldsCalculated(row, true);

            // Récupération du sous ensemble à partir de l'item
            DataRow subAssemblyProductRow = _partViewTableSource.ProductInfos.Rows.Find(row.PCE_ID.ToInt32(0));

            if (subAssemblyProductRow != null)
            {
                // The standard name is trimmed, so padded database values compare equal later.
                row.GetPartRow().PreviousStandardProductName = subAssemblyProductRow["COM_STD"].ToString().Trim();
            }
            
			#endregion
		}

        // Evenement RenameSubAssemblyElement

        private void OnRenameSubAssemblyElement(RenameSubAssemblyElementEventArgs e, int nubRow)
        {
              while(!e.Cancel) {
                    // Names longer than 29 characters are rejected. The loop then runs again on
                    // whatever name the handler left in e.ElementName. An unhandled event throws
                    // instead.
                    if(e.ElementName.Length > 29)
                    {
                        e.ErrorMessage=Res.Get(StringId.PartNameIsTooLong);

                        OnRenameSubAssemblyElement(e);

                        if (e.Handle)
                        {
                            if (e.Cancel)   // On annule tout
                                throw new System.OperationCanceledException();
                        }
                        else
                            throw new LengthPartNameException(e.ElementName);

                        continue;
                    }

                    var bExist=false;

                    // Test si l'article n'existe pas déjà
                    for(int i=0; i<nubRow; i++) {
                        // This checks the suffixed names name-0 up to name-(nubRow-1). For nubRow
                        // = 3 that is "X-0", "X-1" and "X-2". With nubRow of 0 or less nothing is
                        // checked and the name is accepted.
                        if(GetKeyAssTable().FindPceNamForPartView(e.ElementName+"-"+i.ToString())!=null) {
                            bExist=true;
                            break;
                        }
                    }

   
                    // Tout est OK
                    if (bExist){
                        e.ErrorMessage=Res.Get(StringId.PartNameAlreadyExistsContinue);

                        // If the handler handles the event without cancelling, the loop tests the
                        // name again, so a renamed element goes through both checks again.
                        OnRenameSubAssemblyElement(e);

                        if (e.Handle)
                        {
                            if (e.Cancel)   // On annule tout
                                throw new System.OperationCanceledException();
                        }
                        else
                            throw new ExistingPartNameException(e.ElementName);
                    }else
                        e.Cancel=true;

              }
        }

        /// <summary>
        /// Gérer le formulaire d'ajout de l'élément sous ensemble
        /// </summary>
        private void AddingNew()
        {
            // A null, DBNull, empty or blank assembly name all count as missing and block adding
            // new rows.
            bool noAssemblyName = _assemblyRow != null && (_assemblyRow.ASS_NAM == DBNull.Value || _assemblyRow.ASS_NAM == null ||
                  _assemblyRow.ASS_NAM.ToString().Trim() == "");

            // New rows are allowed only when _defaultValues is set, _canBuildAssemblyGuid is on and _selectedAssGuid is ProjectGuid.Null.
            if (_defaultValues != null && _canBuildAssemblyGuid && _selectedAssGuid == ProjectGuid.Null)
                AllowNew = !noAssemblyName;
            else 
                AllowNew = false;
        }

        // Permet de relayer l'évennement MasterPartChanged de la ligne à table
        private void Row_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This string must match the property name raised by the row, or the table event never
            // fires.
            if (e.PropertyName == "MasterPart")
                OnMasterPartChanged();
        }

		/// <summary>
        /// Permet de créer un sous ensemble à partir d'une pièce
		/// </summary>
		/// <param name="row">Record de la pièce brut vers le PartView_Table</param>
		private PartView_Row NewRow(PartView_Row row, string name)
		{
            Part_Row pr = new Part_Row(_partViewTableSource.PartTable.GetTable());

            // Reprise des données préliminaires
            pr.MAT_ID = row.MAT_ID;
            pr.TRT_ID = row.TRT_ID;
            pr.PCE_BOO_GUID = row.GetPartRow().PCE_BOO_GUID;

            if (Param.GestionRevision)
            {
                pr.PCE_REV = ComNbRev;
                pr.ComNbRev = ComNbRev;
            }

            pr.PNT_ID = row.PNT_ID;
            pr.PCE_NAM = name;
            pr[_partViewTableSource.Alias.Part.COM_STD] = row.GetPartRow().COM_STD; 
            pr.MAT_NAM = row.MAT_NAM;
    
            pr.COM_ID = row.GetPartRow().COM_ID;
            
            _partViewTableSource.PartTable.NewRow(pr);
           
            // Nouveau sous ensemble
            SubAssembly_Row sr = new SubAssembly_Row(_partViewTableSource.SubAssemblyTable.GetTable());
            sr.PRE_ID = row.PCE_ID;

            // Reprise des données préliminaires
            if (Param.GestionRevision)
            {
                sr.PREASS_REV = ComNbRev;
                sr.ComNbRev = ComNbRev;
            }

            // A new sub-assembly starts with a quantity of 0, while its view row below starts with
            // KEYR_QTY of 1.
            sr.PREASS_QTE = 0;
            
            // The sub-assembly points to the new part through the PCE_ID that pr holds once it has
            // been added to PartTable.
            sr.PCE_ID = pr.PCE_ID;

            _partViewTableSource.SubAssemblyTable.NewRow(sr);
            
            // Ligne de base

            PartView_Row newRowSubAssembly = new PartView_Row(this, row, pr, sr, new List<SubAssemblyItemRow>(), false);

            newRowSubAssembly.KEYR_QTY = 1;

            // Ajout dans le sous ensemble parent
            row.SubAssemblyRowCollection.Add(newRowSubAssembly);

            return newRowSubAssembly;
        }

        private void CollapseRow(PartView_Row row)
        {
           var index = IndexOf(row);
 
           // Seul les rows sous-ensemble sont dépliables
           if(row.RowIsSubAssembly && index != -1) {
                row.Expand="Plus";

                // Déplacer les sous assemblages
                for(var i=row.SubAssemblyRowCollection.Count-1; i>=0; i--) {
                    // Going from the last child to the first while always inserting at index+1
                    // keeps the children in their stored order. For children A, B, C, C goes in
                    // first, then B pushes it down, then A, giving A, B, C right under the row.
                    // Removing by index from the end keeps the remaining indexes valid.
                    NewRow(row.SubAssemblyRowCollection[i].PCE_NAM.ToString(), index+1, false);
            
                    row.SubAssemblyRowCollection.Remove(row.SubAssemblyRowCollection[i]);
                }
                // Retirer le sous ensemble
                Remove(row);
           }
           
        }
        
        
	}    
}
