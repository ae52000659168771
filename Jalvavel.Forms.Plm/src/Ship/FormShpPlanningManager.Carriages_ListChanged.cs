/*
 * Keeps the shipping calendar's plan items in step with three bound tables: carriages, shipments
 * and packages. Each ListChanged handler turns an added row into a plan item and removes the item
 * of a deleted row. For a changed column, it looks up the existing item with findItem and updates
 * only the visual property tied to that column: colour, icon, tooltip, forecast date or
 * attached-document flag. Status, category and vehicle colours are applied only when the matching
 * toolbar button is bold, which marks the active colouring mode. Category colours come from
 * GetCategoryColor, which reloads the category table and calls FillCategoryTokens to rebuild
 * shipmentRowIndexes when an id is unknown.
 */
using DevComponents.DotNetBar;
using DlhSoft.Windows.Controls;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Shipment_Category;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.Logic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
    {
        /// <summary>
        /// Gestion des événements venant des tables Transporteurs
        /// </summary>
        private void Carriages_ListChanged(object Sender, ListChangedEventArgs Datas)
        {
            // The new row is read from carriageTable.AddedItem instead of through Datas.NewIndex.
            // The cast uses "as", so a row that is not a Carriage_Row reaches AddCarriageItem as
            // null.
            if (Datas.ListChangedType == ListChangedType.ItemAdded)
            {
                // Création du planning virtuel des Transporteurs
                Carriage_Row newcarriage =
                    carriageTable.AddedItem.DataRow.ToSpRow() as Carriage_Row;

                AddCarriageItem(newcarriage);
            }
            else if (Datas.ListChangedType == ListChangedType.ItemDeleted)
            {
                // A deleted row is no longer in the table, so it is read from RemovedItem and then
                // handed to RemovePlanItem, the same removal path used by every table.
                Row deletedRow = carriageTable.RemovedItem.DataRow.ToSpRow();
                RemovePlanItem(deletedRow);
            }
            else if (Datas.ListChangedType == ListChangedType.ItemChanged)
            {
                // A null PropertyDescriptor means the change is not tied to one column, and such
                // events are ignored. Every branch below matches on the column name and touches
                // only the plan item, never the row.
                if (Datas.PropertyDescriptor != null)
                {
                    // pi is null when the row has no plan item in the calendar. Every branch below
                    // checks it before use, so a change on an unplanned row does nothing.
                    CalendarShpPlanItem pi = findItem(carriageTable[Datas.NewIndex]);

                    // CAR_STA_Int : Gestion du statut de chargement si le bouton Statut est coché
                    if (Datas.PropertyDescriptor.Name == nameof(Carriage_Row.CAR_STA_Int))
                    {
                        // Bold on btnStatut means status colouring is active. In any other mode
                        // the colour is left alone so the current colouring scheme is not
                        // overwritten.
                        if (pi != null && Form.btnStatut.FontBold)
                        {
                            pi.Color = GetStatusColor(carriageTable[Datas.NewIndex].CAR_STA_Int);
                        }
                    }
                    // SHP_CAT_ID : Gestion du classement pour la couleur de fond si le bouton Catégorie est coché
                    else if (Datas.PropertyDescriptor.Name == nameof(Carriage_Row.SHP_CAT_ID))
                    {
                        // ToInt32(0) falls back to 0, so an empty category takes the else branch.
                        // For example, SHP_CAT_ID = 3 gives GetCategoryColor(3), while an empty
                        // value gives the default colour.
                        if (pi != null && Form.btnCategory.FontBold)
                        {
                            // ToInt : Transforme l'index en Int
                            if (carriageTable[Datas.NewIndex].SHP_CAT_ID.ToInt32(0) > 0)
                            {
                                pi.Color = GetCategoryColor(carriageTable[Datas.NewIndex].SHP_CAT_ID.ToInt32(0));
                            }
                            else
                            {
                                // FromArgb(-1) is 0xFFFFFFFF, opaque white, which serves as the
                                // background for "no category".
                                pi.Color = Color.FromArgb(-1);
                            }
                            pi.Refresh();
                        }
                    }
                    // VHC_ID : Gestion du type de véhicule
                    else if (Datas.PropertyDescriptor.Name == nameof(Carriage_Row.VHC_ID))
                    {
                        if (pi != null && Form.btnVehicle.FontBold)
                        {
                            // Couleur des Boutons en fonction du type de véhicule
                            if (!carriageRowIndexes.ContainsKey(carriageTable[Datas.NewIndex].VHC_ID.ToInt32(0)))
                            {
                                // If the vehicle id is unknown in carriageRowIndexes, the map is
                                // rebuilt by ReloadVehicleCategory before the lookup. The value
                                // stored for the id is what goes into GetStatusColor.
                                ReloadVehicleCategory();
                            }
                            // An id of 0 (an empty value through ToInt32(0)) keeps the current
                            // colour. The ContainsKey check at 92 is still needed because the id
                            // may be absent even after the reload; in both cases the item is still
                            // refreshed.
                            if (carriageTable[Datas.NewIndex].VHC_ID.ToInt32(0) > 0)
                            {
                                if (carriageRowIndexes.ContainsKey(carriageTable[Datas.NewIndex].VHC_ID.ToInt32(0)))
                                {
                                    pi.Color = GetStatusColor(carriageRowIndexes[carriageTable[Datas.NewIndex].VHC_ID.ToInt32(0)]);
                                }
                            }
                            pi.Refresh();
                        }
                    }
                    // CAR_TYP : Type de transport (Entrant ou Sortant)
                    else if (Datas.PropertyDescriptor.Name == nameof(Carriage_Row.CAR_TYP))
                    {
                        if (pi != null)
                        {
                            // CAR_TYP 0, or an empty value through ToInt32(0), shows the outgoing
                            // icon. Any other value, such as 1, shows the incoming icon.
                            if (carriageTable[Datas.NewIndex].CAR_TYP.ToInt32(0) == 0)
                            {
                                pi.Image = Resources.Carriage_Outgoing.ToBitmap();
                            }
                            else
                            {
                                pi.Image = Resources.Carriage_Incoming.ToBitmap();
                            }
                            pi.Refresh();
                        }
                    }
                    // CAR_INFO : Mise à jour du commentaire de l'onglet
                    else if (Datas.PropertyDescriptor.Name == nameof(Carriage_Row.CAR_INFO))
                    {
                        if (pi != null)
                        {
                            pi.Tooltip = carriageTable[Datas.NewIndex].CAR_INFO.ToString("");
                        }
                    }
                    // CAR_DEP_FCAST : Mise à jour du forecast, retrait de l'élément sans date d'affichage et rafraichissement
                    else if (Datas.PropertyDescriptor.Name == nameof(Carriage_Row.CAR_DEP_FCAST))
                    {
                        if (pi != null)
                        {
                            // SetForecast updates the item's dates. A DisplayDate of MinValue
                            // means the item has nothing to show on the calendar, so it is taken
                            // out of the planning.
                            pi.SetForecast(carriageTable[Datas.NewIndex].CAR_DEP_FCAST.ToDateTime(true));
                            if (pi.DisplayDate == DateTime.MinValue)
                            {
                                RemovePlanItem(pi.Row);
                                // These steps run after the removal so the vehicle map and the
                                // task refresh see the plan without the item. Only the day view
                                // gets an explicit re-sort, and only when it is the selected
                                // period.
                                ReloadVehicleCategory();
                                RefreshTask();
                                if (Form.periodToolBar1.PeriodSelector.Value == CalendarView.Day)
                                {
                                    Form.CalendarShpPlanning.RefreshAndSortCalendarViewDay();
                                }
                            }
                        }
                    }
                    // CAR_DOC_FLG : Lié à un document Odette
                    else if (Datas.PropertyDescriptor.Name == nameof(Carriage_Row.CAR_DOC_FLG))
                    {
                        if (pi != null)
                        {
                            // ToBoolean(false) falls back to false, so an empty flag clears the
                            // attached-document mark.
                            pi.AttachedDocument = carriageTable[Datas.NewIndex].CAR_DOC_FLG.ToBoolean(false);
                            pi.Refresh();
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Gestion des événements de la table Expéditions
        /// </summary>
        private void Shipments_ListChanged(object Sender, ListChangedEventArgs Datas)
        {
            // Mirrors the carriage handler. Added shipments go through
            // AddShipmentIntoCalendarView, and the row comes from AddedItem with an "as" cast.
            if (Datas.ListChangedType == ListChangedType.ItemAdded)
            {
                Shipment_Row newShipment = shipmentTable.AddedItem.DataRow.ToSpRow() as Shipment_Row;

                AddShipmentIntoCalendarView(newShipment);
            }
            else if (Datas.ListChangedType == ListChangedType.ItemDeleted)
            {
                Row deletedRow = shipmentTable.RemovedItem.DataRow.ToSpRow();
                RemovePlanItem(deletedRow);
            }
            else if (Datas.ListChangedType == ListChangedType.ItemChanged)
            {
                if (Datas.PropertyDescriptor != null)
                {
                    CalendarShpPlanItem pi = findItem(shipmentTable[Datas.NewIndex]);

                    // SHP_STA_Int : Gestion du statut du chargement si le bouton Statut est coché
                    if (Datas.PropertyDescriptor.Name == nameof(Shipment_Row.SHP_STA_Int))
                    {
                        // Status colouring applies only while btnStatut is bold; the item lookup
                        // is checked inside.
                        if (Form.btnStatut.FontBold)
                        {
                            if (pi != null)
                            {
                                pi.Color = GetStatusColor(shipmentTable[Datas.NewIndex].SHP_STA_Int);
                            }
                        }
                    }

                    // SHP_CAT_ID : Gestion du classement pour la couleur de fond si le bouton Catégorie est coché
                    else if (Datas.PropertyDescriptor.Name == nameof(Shipment_Row.SHP_CAT_ID))
                    {
                        // Same category logic as for carriages: a category id above 0 takes its
                        // colour from GetCategoryColor, otherwise the item turns opaque white, and
                        // it is refreshed either way.
                        if (pi != null && Form.btnCategory.FontBold)
                        {
                            // ToInt : Transforme l'index en Int
                            if (shipmentTable[Datas.NewIndex].SHP_CAT_ID.ToInt32(0) > 0)
                            {
                                pi.Color = GetCategoryColor(shipmentTable[Datas.NewIndex].SHP_CAT_ID.ToInt32(0));
                            }
                            else
                            {
                                pi.Color = Color.FromArgb(-1);
                            }
                            pi.Refresh();
                        }
                    }
                    // SHP_DEP_FCAST : Mise à jour du forecast
                    else if (Datas.PropertyDescriptor.Name == nameof(Shipment_Row.SHP_DEP_FCAST))
                    {
                        if (pi != null)
                        {
                            // For shipments the forecast is only updated. Unlike the carriage and
                            // package handlers, an item whose DisplayDate becomes MinValue stays
                            // in the calendar here.
                            pi.SetForecast(shipmentTable[Datas.NewIndex].SHP_DEP_FCAST.ToDateTime(true));
                        }
                    }
                    // SHP_INFO : Mise à jour du commentaire de l'onglet
                    else if (Datas.PropertyDescriptor.Name == nameof(Shipment_Row.SHP_INFO))
                    {
                        if (pi != null)
                        {
                            pi.Tooltip = shipmentTable[Datas.NewIndex].SHP_INFO.ToString("");
                        }
                    }
                    // SHP_DOC_FLG : Lié à un document Odette
                    else if (Datas.PropertyDescriptor.Name == nameof(Shipment_Row.SHP_DOC_FLG))
                    {
                        if (pi != null)
                        {
                            // An empty flag falls back to false. Refresh redraws the item so the
                            // document mark appears or disappears right away.
                            pi.AttachedDocument = shipmentTable[Datas.NewIndex].SHP_DOC_FLG.ToBoolean(false);
                            pi.Refresh();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gestion des événements de la table Colis
        /// </summary>
        private void Packages_ListChanged(object Sender, ListChangedEventArgs Datas)
        {
            // Added packages go through AddPackageIntoCalendarView. The row is read from
            // packageTable.AddedItem, not through NewIndex.
            if (Datas.ListChangedType == ListChangedType.ItemAdded)
            {
                // Création du planning virtuel des Colis
                Package_Row newPackage = packageTable.AddedItem.DataRow.ToSpRow() as Package_Row;

                AddPackageIntoCalendarView(newPackage);
            }
            else if (Datas.ListChangedType == ListChangedType.ItemDeleted)
            {
                Row deletedRow = packageTable.RemovedItem.DataRow.ToSpRow();
                RemovePlanItem(deletedRow);
            }
            else if (Datas.ListChangedType == ListChangedType.ItemChanged)
            {
                if (Datas.PropertyDescriptor != null)
                {
                    CalendarShpPlanItem pi = findItem(packageTable[Datas.NewIndex]);

                    // PKG_STA_Int : Gestion du statut de chargement si le bouton Statut est coché
                    if (Datas.PropertyDescriptor.Name == nameof(Package_Row.PKG_STA_Int))
                    {
                        // As for carriages and shipments, status colour changes only while the
                        // status mode is active.
                        if (pi != null && Form.btnStatut.FontBold)
                        {
                            pi.Color = GetStatusColor(packageTable[Datas.NewIndex].PKG_STA_Int);
                        }
                    }
                    // SHP_CAT_ID : Gestion du classement pour la couleur de fond si le bouton Catégorie est coché
                    else if (Datas.PropertyDescriptor.Name == nameof(Package_Row.SHP_CAT_ID))
                    {
                        // A category id of 0 or an empty value gives opaque white; any positive id
                        // is looked up, and possibly reloaded, through GetCategoryColor.
                        if (pi != null && Form.btnCategory.FontBold)
                        {
                            // ToInt : Transforme l'index en Int
                            if (packageTable[Datas.NewIndex].SHP_CAT_ID.ToInt32(0) > 0)
                            {
                                pi.Color = GetCategoryColor(packageTable[Datas.NewIndex].SHP_CAT_ID.ToInt32(0));
                            }
                            else
                            {
                                pi.Color = Color.FromArgb(-1);
                            }
                            pi.Refresh();
                        }
                    }
                    // PKG_DEP_FCAST : Mise à jour du forecast et retrait de l'élément sans date d'affichage
                    else if (Datas.PropertyDescriptor.Name == nameof(Package_Row.PKG_DEP_FCAST))
                    {
                        if (pi != null)
                        {
                            pi.SetForecast(packageTable[Datas.NewIndex].PKG_DEP_FCAST.ToDateTime(true));
                            // A package without a display date is removed from the planning.
                            // Unlike the carriage branch, no vehicle reload, task refresh or
                            // day-view re-sort follows.
                            if (pi.DisplayDate == DateTime.MinValue)
                            {
                                RemovePlanItem(pi.Row);
                            }
                        }
                    }
                    // PKG_INFO : Mise à jour du commentaire de l'onglet
                    else if (Datas.PropertyDescriptor.Name == nameof(Package_Row.PKG_INFO))
                    {
                        if (pi != null)
                        {
                            pi.Tooltip = packageTable[Datas.NewIndex].PKG_INFO.ToString("");
                        }
                    }
                    // PKG_DOC_FLG : Lié à un document Odette
                    else if (Datas.PropertyDescriptor.Name == nameof(Package_Row.PKG_DOC_FLG))
                    {
                        if (pi != null)
                        {
                            // ToBoolean(false) turns an empty flag into false before it is shown
                            // on the item.
                            pi.AttachedDocument = packageTable[Datas.NewIndex].PKG_DOC_FLG.ToBoolean(false);
                            pi.Refresh();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps a category id to a colour through shipmentRowIndexes, whose values are ARGB
        /// integers. A known id is returned directly; an unknown id first triggers a full reload of
        /// the category table. For example, an entry of -65536 (0xFFFF0000) gives opaque red.
        /// </summary>
        private Color GetCategoryColor(int Categorie)
        {
            if (!shipmentRowIndexes.ContainsKey(Categorie))
            {
                if (shipmentCategoryTable != null)
                {
                    // The old table is removed from SpDatabase before the new one is fetched, so
                    // the previous copy does not stay registered next to the reloaded one.
                    SpDatabase.Remove(shipmentCategoryTable); shipmentCategoryTable = null;
                }
                shipmentCategoryTable = Shipment_Category_Factory.GetAll();
                System.ComponentModel.PropertyDescriptor prop =
                              System.ComponentModel.TypeDescriptor.GetProperties(
                                  typeof(Shipment_Category_Row))[nameof(Shipment_Category_Row.SHP_COLOR)];
                // The categories are sorted ascending by SHP_COLOR before FillCategoryTokens reads
                // them to rebuild shipmentRowIndexes.
                shipmentCategoryTable.Sort(prop, ListSortDirection.Ascending);

                FillCategoryTokens();

            }
            // At this point the id has either been in the map from the start or been looked for
            // again after the reload and FillCategoryTokens.
            return Color.FromArgb(shipmentRowIndexes[Categorie]);
        }
    }
}
