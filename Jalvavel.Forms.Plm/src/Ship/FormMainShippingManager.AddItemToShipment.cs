/*
 * Adds component rows and package rows to the detail of the shipment being prepared, and builds
 * the shipping manager's status texts and grid layouts. AddItemToShipment works out how many units
 * to load and builds a lookup key for the item. It then finds or creates the matching ShipmentDet
 * row and moves the quantity from the source view into the shipment. For components it also passes
 * the quantity to an assembly or part tally, and it finishes by adding the weight to
 * currentShipment and the carriage. ComposeTexts and ComposeTextsBis append comma-separated
 * messages to a reason string the caller passes by ref, and ConfigureLayout sets up the columns of
 * every grid on the form.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.ShipmentComponentView;
using ZalneBex.Enums.Plm;
using Newtonsoft.Json;
using ElnoRa.Data.Alridex;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.Ship.Commons;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms.DataVisualization.Charting;
using NormeLin;
using ElnoRa.Graphics;
using NormeLin.Plm.Plan;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using Element = ValvoNia.Base.Element;
using Param = ValvoNia.Base.Param;
using ElnoRa;
using ElnoRa.Data;
using DevComponents.Schedule.Model;
using Jalvavel.Forms.Data;
using ZalneBex;
using ZalneBex.Enums;
using NormeLin.Plm;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Ship;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Methods

        /// <summary>
        /// Ajoute un élément dans le détail de l'embarquement en cours de préparation.
        /// </summary>
        /// <param name="item">Stock chargé, contenu ou pièce de l'embarquement à ajouter</param>
        /// <param name="qtyToLoad">Quantité à ajouter (Si -1, utilise la quantité restante de l'item)</param>
        void AddItemToShipment(IDetRow item, int qtyToLoad = -1)
        {
            // A null item is ignored: no row is created and no quantity or weight changes.
            if (item != null)
            {
                // These hold the weight of one unit; they are multiplied by qtyToLoad only at the
                // end, when the shipment and carriage weights are updated.
                double newPdsBrut = 0;
                double newPdsNet = 0;
                ShipmentDet_Row detRow = null;

                // segId is -1 when no shipment is selected; currentShipment is null-checked further down.
                int segId = currentShipment != null ? currentShipment.SHP_ID.ToInt32() : -1;

                // Cas n°1: C'est un élément de l'affichage des composants
                if (item is ShipmentComponentView_Row)
                {
                    ShipmentComponentView_Row scv = (ShipmentComponentView_Row)item;

                    // The value -1 means "load everything still left". An explicit quantity skips
                    // both defaults below.
                    if (qtyToLoad == -1)
                    {
                        qtyToLoad = scv.QTY_LFT.ToInt32();

                        // Un produit doit être chargé de manière régulière.
                        if (scv.IsProduct() && scv.AssemblyQtyRatio > 0)
                        {
                            // Products are loaded in whole multiples of the assembly ratio,
                            // rounded up. For example, IncreasedProductQty 10 with
                            // AssemblyQtyRatio 0.25 gives 2.5, so 3 units are loaded.
                            qtyToLoad = (int)Math.Ceiling(scv.IncreasedProductQty * scv.AssemblyQtyRatio);
                        }
                    }

                    // Si c'est un ensemble, le décompose pour faire un recensement de ses pièces:
                    if (scv.IsAssembly())
                    {
                        // Assembly keys repeat the FAS and JOB values. For example, DWG_ID 5,
                        // ASS_ID 7, FAS_ID -1 and JOB_ID 3 give "5;-1!3;7-1--1!3".
                        string detKey = string.Format("{0};{2}!{3};{1}-1-{2}!{3}", scv.DWG_ID.ToInt32(),
                            scv.ASS_ID.ToInt32(), scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1));


                        detRow = shipmentDetTable.FindRow(detKey);

                        // The quantity is passed on only when the components view setting is not
                        // Globally. If smw is set it gets the quantity and smx is skipped, so at
                        // most one of them is updated.
                        if (Param.PackageComponentsView != PackageComponentsView.Globally)
                        {
                            if (smw != null)
                            {
                                // On supprime la pièce du recensement des pièces de l'ensemble
                                TransferComponentQty(smw,
                                    scv.DWG_ID.ToInt32(), scv.ASS_ID.ToInt32(), scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1), qtyToLoad);
                            }
                            else if (smx != null)
                            {
                                // On supprime la pièce du recensement des pièces de l'ensemble
                                TransferComponentQty(smx,
                                    scv.DWG_ID.ToInt32(), scv.ASS_ID.ToInt32(), scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1), qtyToLoad);
                            }
                        }
                    }

                    else
                    {
                        // Each kind of component uses its own key layout, so
                        // shipmentDetTable.FindRow only matches rows of the same kind.
                        string partKey;
                        // Si c'est une pièce de site
                        if (scv.IsPartForSite())
                        {
                            // Site parts key on drawing, assembly, piece, LMF and WS, with no FAS
                            // or JOB. For example, 5, 7, 9, 4 and 2 give "5;7;9;4;2".
                            partKey = string.Format("{0};{1};{2};{3};{4}", scv.DWG_ID.ToInt32(),
                                scv.ASS_ID.ToInt32(), scv.PCE_ID.ToInt32(), scv.LMF_ID.ToInt32(), scv.WS_ID.ToInt32());

                            detRow = shipmentDetTable.FindRow(partKey);
                        }
                        //Si c'est une pièce
                        else if (scv.IsPart())
                        {
                            string lmfIdText = "";
                            if (!scv.LMF_ID.IsNullOrDbNull())
                            {
                                // The LMF suffix is glued to the piece ID. With LMF 4 the piece
                                // field reads "9-4"; without LMF it is just "9".
                                lmfIdText = "-" + scv.LMF_ID.ToString();
                            }

                            // For example, DWG 5, ASS 7, PCE 9, LMF 4, FAS -1 and JOB 3 give
                            // "5;7;9-4;-1;3".
                            partKey = string.Format("{0};{1};{2}{3};{4};{5}", scv.DWG_ID.ToInt32(),
                                scv.ASS_ID.ToInt32(), scv.PCE_ID.ToInt32(), lmfIdText, scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1));

                            detRow = shipmentDetTable.FindRow(partKey);
                            if (Param.PackageComponentsView != PackageComponentsView.Assemblies)
                            {
                                // Recherche d'un ensemble avec le même dwgId et assId
                                if (!scv.IsProduct() || shipmentDetTable.FindAss(scv.DWG_ID.ToInt32(), scv.ASS_ID.ToInt32(), -1, -1) == null)
                                {
                                    // shipmentAssemblyViewTable takes priority; smv gets the
                                    // quantity only when that table is null.
                                    if (shipmentAssemblyViewTable != null)
                                    {
                                        TransferComponentQty(shipmentAssemblyViewTable,
                                            scv.DWG_ID.ToInt32(), scv.ASS_ID.ToInt32(), scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1), qtyToLoad);
                                    }
                                    else if (smv != null)
                                    {
                                        TransferComponentQty(smv,
                                            scv.DWG_ID.ToInt32(), scv.ASS_ID.ToInt32(), scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1), qtyToLoad);
                                    }
                                }
                            }
                        }
                        //Si c'est un traitement de pièce ou un traitement de barre
                        else if (scv.IsPartProcessing() || scv.IsBarProcessing())
                        {
                            string lmfIdText = "";
                            if (!scv.LMF_ID.IsNullOrDbNull())
                            {
                                lmfIdText = "-" + scv.LMF_ID.ToString();
                            }

                            // This key uses commas, and the LMF text already starts with "-". For
                            // example, PCS 12, LMF 4, FAS -1 and JOB 3 give "12,-4,-1,3".
                            partKey = string.Format("{0},{1},{2},{3}", scv.PCS_ID.ToInt32(),
                                lmfIdText, scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1));

                            detRow = shipmentDetTable.FindRow(partKey);

                            // Unlike plain parts, processing rows pass on their quantity with no
                            // product or existing-assembly check.
                            if (Param.PackageComponentsView != PackageComponentsView.Assemblies)
                            {
                                if (shipmentAssemblyViewTable != null)
                                {
                                    TransferComponentQty(shipmentAssemblyViewTable,
                                        scv.DWG_ID.ToInt32(), scv.ASS_ID.ToInt32(), scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1), qtyToLoad);
                                }
                                else if (smv != null)
                                {
                                    TransferComponentQty(smv,
                                        scv.DWG_ID.ToInt32(), scv.ASS_ID.ToInt32(), scv.FAS_ID.ToInt32(-1), scv.JOB_ID.ToInt32(-1), qtyToLoad);
                                }
                            }
                        }
                    }


                    // Si la ligne n'existe pas, on la créer
                    if (detRow.IsNullOrDbNull())
                    {
                        // ajout de la qté a charger
                        detRow = new ShipmentDet_Row(shipmentDetTable.GetTable());
                        // segId is -1 when no shipment is selected, so the new row is then not
                        // tied to a shipment ID.
                        ShipmentDet_Factory.FillFromShipmentComponentViewRow(detRow, scv, segId, qtyToLoad);
                        // The progress monitor is copied only while the production button is
                        // checked; otherwise the new row is left without one.
                        if (form.btnProduction.Checked)
                        {
                            detRow.ProgressMonitor = ShippingProgressMonitorManager.Copy(scv.ProgressMonitor, null, "New");
                        }

                        // ajout dans le tableau
                        shipmentDetTable.NewRow(detRow);
                    }

                    else
                    {
                        // An existing row is added to rather than duplicated. For example, 3
                        // already loaded plus 2 gives 5.
                        detRow.SHP_DET_QTY = detRow.SHP_DET_QTY.ToInt32() + qtyToLoad;
                    }

                    // Maj des quantités globales 
                    scv.SHP_DET_QTY = scv.SHP_DET_QTY.ToInt32() + qtyToLoad;

                    // Ajoute le poids total chargé
                    newPdsBrut = scv.PDS_BRUT.ToDouble(0.0);
                    // Missing weights become 0.0, so the shipment weight stays the same for that
                    // item.
                    newPdsNet = scv.PDS.ToDouble(0.0);
                }

                // Cas n°2: c'est un élément de l'affichage des packages
                else if (item is PackageView_Row)
                {
                    PackageView_Row pva = (PackageView_Row)item;

                    // On stock le résultat de la clé de jointure dans une variable 
					string key = string.Format("pkgId={0}", ((Package_Row)pva).PKG_ID.ToInt32());

					// With the default -1 the whole package quantity is loaded, and the QTY update
					// further down brings it to 0.
					if (qtyToLoad == -1)
						qtyToLoad = pva.QTY.ToInt32();

                    // Packages are matched only by their ID. For example, package 42 uses the key
                    // "pkgId=42".
                    detRow = shipmentDetTable.FindRow(key);

                    // Si la ligne n'existe pas, on la créer
                    if (detRow.IsNullOrDbNull())
                    {
                        // ajout de la qté a charger
                        detRow = new ShipmentDet_Row(shipmentDetTable.GetTable());
                        ShipmentDet_Factory.FillFromPackageViewRow(detRow, pva, segId, qtyToLoad);

                        // Si possible on charge le package
                        if (currentCarriage != null)
                        {
                            // A new package row is marked as loadable on its own only when the
                            // current vehicle's mode fits the package mode. Without a current
                            // carriage the row keeps its initial status.
                            if (PackageType_Factory.IsCompatibleMode(currentCarriage.VHC_CLS_MOD.ToInt32(-1), pva.PKG_MOD.ToInt32(-1)))
                            {
                                // The OR adds the compatibility flag and keeps any status bits
                                // already set by the factory.
                                detRow.SHP_DET_CHK = detRow.SHP_DET_CHK.ToEnumType<PackageStatus>() | PackageStatus.IndependantByCompatibleMode;
                            }
                        }

                        // ajout dans le tableau
                        shipmentDetTable.NewRow(detRow);
                    }
                    else
                    {
                        detRow.SHP_DET_QTY = detRow.SHP_DET_QTY.ToInt32() + qtyToLoad;
                    }

                    // Ajoute le poids total chargé et supprime a du package
                    // Recupération du poids brut et net et mise a jour dans l'embarquement
                    newPdsNet = ((Package_Row)pva).PKG_NET_WGT.ToDouble(0.0);
                    newPdsBrut = ((Package_Row)pva).PKG_GRS_WGT.ToDouble(0.0);

                    if (currentShipment != null)
                    {
                        // An invalid package passes its status value on to the shipment, so the
                        // shipment shows that one of its packages is invalid.
                        if (((Package_Row)pva).IsInvalid())
                            currentShipment.SHP_CHK = ((Package_Row)pva).PKG_CHK;
                    }

                    // The package view loses the loaded quantity even when no shipment is
                    // selected. For example, QTY 5 with 2 loaded leaves 3.
                    pva.QTY = pva.QTY.ToInt32() - qtyToLoad;
                }

                // Pour chaque élément ajouté - mise à jour du poids de l'embarquement
                if(currentShipment != null)
                {
                    // For example, 4 units of 12.5 gross give 50 added to the shipment and the
                    // carriage. An item of any other type keeps zero weights, so nothing changes.
                    currentShipment.UpdateWeight(qtyToLoad * newPdsBrut, qtyToLoad * newPdsNet);

                    // Mise a jour du poids de la camion
                    UpdateCarriageWeight(qtyToLoad * newPdsBrut, qtyToLoad * newPdsNet);
                }

            }
		}

        /// <summary>
        /// Appends a text naming the active filter element to cannotEditReason. Nothing is added
        /// when filterElement is Element.Null or when the filter is not the project, customer or
        /// MEF filter.
        /// </summary>
        void ComposeTexts(ref string cannotEditReason)
        {
            string itemType = "";
            string itemCode = "";

            if (filterElement != Element.Null)
            {
                int id = filterElement.ID;
                // Each case picks its own type text from aps.aicm, and all three use the element
                // ID as the code.
                switch (selectedFilter)
                {
                    case MainShippingFilter.ProjectFilter:
                        itemType = aps.aicm(277033);
                        itemCode = id.ToString();
                        break;
                    case MainShippingFilter.CustomerFilter:
                        itemType = aps.aicm(276603);
                        itemCode = id.ToString();
                        break;
                    case MainShippingFilter.MefFilter:
                        itemType = aps.aicm(276546);
                        itemCode = id.ToString();
                        break;
                    default:
                        break;
                }
            }

            // A comma goes in only when the reason already has text. For example, "A" becomes "A,"
            // followed by the formatted filter text.
            if (!string.IsNullOrWhiteSpace(itemType) && !string.IsNullOrWhiteSpace(itemCode))
            {
                if (!string.IsNullOrWhiteSpace(cannotEditReason))
                {
                    cannotEditReason += ",";
                }
                cannotEditReason += string.Format(aps.aicm(276662), itemType, itemCode);
            }
        }

        /// <summary>
        /// Collects messages into a list and appends them to cannotEditReason, joined by commas.
        /// Passing CarriageIsRequired as false skips the explorer node message.
        /// </summary>
        void ComposeTextsBis(ref string cannotEditReason, bool CarriageIsRequired = true)
        {
            List<string> nonBlockingError = new List<string>();
            // Only a FilterComponentNode adds a message; any other selected node adds nothing.
            if (form.shipExplorer.SelectedNode != null && CarriageIsRequired)
            {
                FilterComponentNode currentNode;

                if (form.shipExplorer.SelectedNode is FilterComponentNode)
                {
                    currentNode = (FilterComponentNode)form.shipExplorer.SelectedNode;
                    string filterIdText = aps.aicm(313231);

                    // A FilterId of 0 or less keeps the default ID text instead of showing the
                    // number.
                    if (currentNode.FilterId > 0)
                    {
                        filterIdText = aps.aicm(313313) + currentNode.FilterId.ToString();
                    }
                    nonBlockingError.Add(string.Format(aps.aicm(313317), currentNode.FilterName, filterIdText));
                }
            }

            // Cas spécial à l'onglet Gestion d'embarquement
            if (form.spTabStrip1.SelectedTab == form.btnLevelComposition)
            {
                // The shipment checks below run only on the composition tab and only when a
                // shipment is selected.
                if (currentShipment != null)
                {
                    if (currentShipment.IsSiteShipment())
                    {
                        // A site shipment adds a message only when a filter other than the default
                        // one is selected. The MEF filter message includes the shipment's WS_ID.
                        if (selectedFilter != default(MainShippingFilter))
                        {
                            if (selectedFilter == MainShippingFilter.MefFilter)
                            {
							    nonBlockingError.Add(aps.aicm(313302) + currentShipment.WS_ID.ToInt32().ToString());
						    }
						    else
						    {
							    nonBlockingError.Add(aps.aicm(313342));
						    }
                        }
                    }
                    else
                    {
                        nonBlockingError.Add(aps.aicm(312847));
                    }

                    // The COM_ID message is added only when the reason contains neither of the two
                    // texts tested here.
                    if (!cannotEditReason.Contains(aps.aicm(312619)))
                    {
                        if (!cannotEditReason.Contains(aps.aicm(312626)))
                        {
                            nonBlockingError.Add(string.Format(aps.aicm(312633), currentShipment.COM_ID.ToString()));
                        }
                    }
                }
            }

            // Nothing is appended when no message was collected, so the reason string stays as it
            // was.
            if (nonBlockingError.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(cannotEditReason))
                {
                    cannotEditReason += ",";
                }
                cannotEditReason += string.Join(",", nonBlockingError.ToArray());
            }
        }

        /// <summary>
        /// Configuration des gabarits du FormMainShippingManager
        /// </summary>
        void ConfigureLayout()
        {
            // Grids without the add, delete and edit lines below, such as carriages, shipments,
            // bars, composition and the filters, keep the settings BuildPackageColumns gives them.
            BuildPackageColumns.Carriages(form.dgvCarriages);

            BuildPackageColumns.CarriageShipments(form.dgvAvailableShipments);
            // The available shipments grid is display-only: users cannot add, delete or edit rows.
            form.dgvAvailableShipments.AllowUserToAddRows = false;
            form.dgvAvailableShipments.AllowUserToDeleteRows = false;
            form.dgvAvailableShipments.CanEditGrid = false;
            form.dgvAvailableShipments.EditGrid = false;

            BuildPackageColumns.Shipments(form.dgvShipments, true, true, true, false, true, false, false);

            BuildPackageColumns.Parts(form.dgvParts, form.ilCheckBox16);
            form.dgvParts.AllowUserToAddRows = false;
            form.dgvParts.AllowUserToDeleteRows = false;
            form.dgvParts.CanEditGrid = false;
            form.dgvParts.EditGrid = false;

            BuildPackageColumns.Packages(form.dgvPackages, null, false, false);
            // The packages grid also gets a read-only function, on top of the same locks the other
            // display grids get.
            form.dgvPackages.Function = Function.ReadOnlyFunction();
            form.dgvPackages.AllowUserToAddRows = false;
            form.dgvPackages.AllowUserToDeleteRows = false;
            form.dgvPackages.CanEditGrid = false;
            form.dgvPackages.EditGrid = false;

            BuildPackageColumns.Assemblies(form.dgvAssemblies,form.ilCheckBox16);
            form.dgvAssemblies.AllowUserToAddRows = false;
            form.dgvAssemblies.AllowUserToDeleteRows = false;
            form.dgvAssemblies.CanEditGrid = false;
            form.dgvAssemblies.EditGrid = false;

            BuildPackageColumns.Bars(form.dgvBars, form.ilCheckBox16);

            BuildPackageColumns.ShipmentComposition(form.dgvComposition, null);

            BuildPackageColumns.ProjectFilter(form.dgvProjectFilter);

            BuildPackageColumns.CustomerFilter(form.dgvCustomerFilter);

            BuildPackageColumns.SubcontractorFilter(form.dgvSubcontractorFilter);

            BuildPackageColumns.MefFilter(form.dgvMefFilter);

        }

        #endregion Methods
    }
}
