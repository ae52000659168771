/*
 * Sets up the columns of a user control whose designer layout puts a tab control with carriage,
 * shipment and package grids above a composition grid in a horizontal split. The designer turns
 * AutoGenerateColumns off on all four grids, so they show no columns until the constructor calls
 * BuildColumns, which builds each grid's columns in code. Each builder appends columns in a fixed
 * order, reads Param flags to decide which optional columns exist, and ends by picking the search
 * column with SetColumnRecherche and turning on the column context menu. ShipmentComposition is
 * the one public method besides the constructor; it clears the composition grid, rebuilds it
 * through BuildCompositionColumns, then rebinds and reorders some of those columns.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.VehicleClass;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.PackageType;

using ElnoRa.Data.Alridex.Cad;

using ValvoNia.Base;
using ValvoNia.UI;

using ZalneBex;
using MeasurementType = ValvoNia.Base.Enums.MeasurementType;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

using Jalvavel.Forms.Base;

namespace ElnoRa.Data.Alridex.Ship
{
    public partial class CalendarShpItemComp : SpUserControl
    {
        /// <summary>
        /// InitializeComponent must run first because it creates tiPackage and the four grids;
        /// before it those fields are null, and the lines that follow would throw a
        /// NullReferenceException.
        /// </summary>
        public CalendarShpItemComp()
        {
            InitializeComponent();
            // With package management off, only the tab header is hidden. dgvPackage still exists,
            // and BuildColumns still gives it its full set of columns.
            if (!Param.PackageManagement)
            {
                tiPackage.Visible = false;
            }
            this.BuildColumns();
        }

        #region #PUBLIC_METHODES#

        /// <summary>
        /// Builds every grid with fixed arguments. The carriage grid gets no vehicle or vehicle
        /// class table. The shipment grid gets comments, edit and documents on, and carriage,
        /// device, link and info columns off. The package grid gets no package type table, edit
        /// allowed and no ship column. The composition grid gets the shipment number column.
        /// </summary>
        private void BuildColumns()
        {
            this.BuildCarriageColumns(this.dgvCarriage, null, null);
            this.BuildShipmentColumns(this.dgvShipment, true, true, true, false, false, false, false);
            this.BuildPackageColumns(this.dgvPackage, null, true, false);
            this.ShipmentComposition(this.dgvComposition, true);
        }

        /// <summary>
        /// Columns appear in the order they are added: 20 columns, or 21 when electronic document
        /// management is on. vt and vc go only to the two DbSearchTextBoxColumn columns, and
        /// BuildColumns passes null for both.
        /// </summary>
        private void BuildCarriageColumns(SP_DataGridView dgv, NormeLin.Plm.Ship.Vehicle.Vehicle_Table vt = null, VehicleClass_Table vc = null)
        {
            SP_ImageColumn iconColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Class", SP_ImageColumnType.CarriageType, true, Traduction.TradWord("Classe"));
            dgv.Columns.Add(iconColumn);
            iconColumn.Tag = "tsbGedCadDocument";
            SP_ImageColumn imageColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Type", SP_ImageColumnType.CarriageType, true, Traduction.TradWord("Véhicule"));
            dgv.Columns.Add(imageColumn);
            SP_ImageColumn imgCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Image", SP_ImageColumnType.BinaryImage, true, Traduction.TradWord("ttEditAdvancedCarriage"));
            dgv.Columns.Add(imgCol);
            // When present, the attachment column sits at index 3 and shifts every later column
            // right by one. Code that reaches carriage columns by index rather than by name sees
            // different positions depending on this flag.
            if (Param.ElectronicDocumentManagement)
            {
                SP_ImageColumn imgGedCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("DocumentCount", SP_ImageColumnType.Attachment, true, Traduction.TradWord("tsbGedDocumentList"));
                dgv.Columns.Add(imgGedCol);
            }
            SP_TextBoxDataGridViewColumn codeColumn = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("CarColumn1", "CarConVehicleSer");
            // The code column is forced to upper case and sorts automatically. It is also the
            // column handed to SetColumnRecherche at the end of this method.
            codeColumn.CharacterCasing = CharacterCasing.Upper;
            codeColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(codeColumn);
            DataGridViewColumn colText2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CarColumn2", "CarConVehicleSer");
            dgv.Columns.Add(colText2);
            DataGridViewColumn colText3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CarColumn3", "CarConVehicleSer");
            dgv.Columns.Add(colText3);
            // Both search columns take three names and an optional table. Here the table is the
            // null passed in, so they get no vehicle or vehicle class table from this control.
            DbSearchTextBoxColumn colon = SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ConName", "CarConVehicleName", "CarConVehicleSer", vt);
            dgv.Columns.Add(colon);
            DbSearchTextBoxColumn colClass = SP_DataGridViewColumn.AddDbSearchTextBoxColumn("CarColumn4", "CarColumn4Name", "CarColumn4Ser", vc);
            dgv.Columns.Add(colClass);
            // Every measurement column in this file gets the same setup: VideSiZero false, the
            // unit from Param.Unite, a MeasurementType and AffichageUnite true. Only the type, and
            // sometimes the header or decimals, differs.
            SPTextBoxMesureColumn colClassMesure = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("CarColumn5", "CarColumn4Ser");
            colClassMesure.VideSiZero = false;
            colClassMesure.Unite = Param.Unite;
            colClassMesure.Type = MeasurementType.Distance;
            colClassMesure.AffichageUnite = true;
            dgv.Columns.Add(colClassMesure);
            DataGridViewColumn colText6 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CarColumn6", "CarConVehicleSer");
            dgv.Columns.Add(colText6);
            DataGridViewColumn colText7 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CarColumn7", "CarConVehicleSer");
            dgv.Columns.Add(colText7);
            DataGridViewColumn colText8 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CarColumn8", "CarConVehicleSer");
            dgv.Columns.Add(colText8);
            DataGridViewColumn colText9 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CarColumn9", "CarConVehicleSer");
            dgv.Columns.Add(colText9);
            // This is the only carriage measurement column of type Nombre, and the only one that
            // sets NbDecimale, here to 0.
            SPTextBoxMesureColumn colCount = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("CarColumn10", "CarConVehicleSer");
            colCount.VideSiZero = false;
            colCount.Unite = Param.Unite;
            colCount.Type = MeasurementType.Nombre;
            colCount.AffichageUnite = true;
            colCount.NbDecimale = 0;
            dgv.Columns.Add(colCount);
            SPTextBoxMesureColumn col = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ConWidth", "CarConVehicleSer");
            col.VideSiZero = false;
            col.Unite = Param.Unite;
            col.Type = MeasurementType.Distance;
            col.AffichageUnite = true;
            dgv.Columns.Add(col);
            SPTextBoxMesureColumn colLong = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ConLong", "CarConVehicleSer");
            colLong.VideSiZero = false;
            colLong.Unite = Param.Unite;
            colLong.Type = MeasurementType.Distance;
            colLong.AffichageUnite = true;
            dgv.Columns.Add(colLong);
            SPTextBoxMesureColumn colHeig = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ConHeig", "CarConVehicleSer");
            // Height and volume replace the header text produced by the factory with a
            // Traduction.TradWord result. The other measurement columns keep whatever header the
            // factory gave them.
            colHeig.HeaderText = Traduction.TradWord("CarHeader1");
            colHeig.VideSiZero = false;
            colHeig.Unite = Param.Unite;
            colHeig.Type = MeasurementType.Distance;
            colHeig.AffichageUnite = true;
            dgv.Columns.Add(colHeig);
            SPTextBoxMesureColumn colVolu = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ConVolu", "CarConVehicleSer");
            colVolu.HeaderText = Traduction.TradWord("tt_VEH_VOLUME");
            colVolu.VideSiZero = false;
            colVolu.Unite = Param.Unite;
            colVolu.Type = MeasurementType.Distance;
            colVolu.AffichageUnite = true;
            dgv.Columns.Add(colVolu);

            // Two trailing columns are created with an extra true argument and added inline. No
            // local reference is kept, so later code can reach them only by name or index.
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ConNumb", "CarConVehicleSer", true));
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CntrID", "CarConVehicleSer", true));

            // The search column must already be in dgv.Columns when it is chosen, which is why
            // this call comes after all the Add calls.
            dgv.SetColumnRecherche(codeColumn);
            dgv.ShowColumnContextMenu = true;
        }

        /// <summary>
        /// The seven flags select optional columns; BuildColumns turns on the first three and
        /// leaves the rest off. In WinForms, freezing a column also freezes every column to its
        /// left, so the frozen columns here are all added before the scrolling ones.
        /// </summary>
        private void BuildShipmentColumns(SP_DataGridView dgv, bool showComments = true, bool editAllowed = true, bool showDocuments = true, bool showLinkColumn = false, bool showCarriage = false, bool showDevice = false, bool showInfoColumn = false)
        {
            // This sets EditGrid off before any column exists. The designer already sets the same
            // value for the grid this control passes in.
            dgv.EditGrid = false;
            SP_ImageColumn iconColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("ShpColumn1", SP_ImageColumnType.Pack75, true, Traduction.TradWord("ShpHeader1"));
            dgv.Columns.Add(iconColumn);
            // Frozen is set after Add here, and before Add for the attachment column further down.
            // Either order works because the flag stays on the column object.
            iconColumn.Frozen = true;
            // The carriage status and device columns are added only when their flags are set. When
            // added, they sit between the icon column and the image column and are frozen like
            // them.
            if (showCarriage)
            {
                SP_ImageColumn carriageColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("ShpColumn2", SP_ImageColumnType.CarriageStatus, true, Traduction.TradWord("ShpHeader2"));
                dgv.Columns.Add(carriageColumn);
                carriageColumn.Frozen = true;
            }
            if (showDevice)
            {
                SP_ImageColumn deviceColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("ShpColumn3", SP_ImageColumnType.BinaryImage, true, Traduction.TradWord("ShpHeader2"));
                dgv.Columns.Add(deviceColumn);
                deviceColumn.Frozen = true;
            }
            SP_ImageColumn imgCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("ShpColumn4", SP_ImageColumnType.BinaryImage, true, Traduction.TradWord("ShpHeader3"));
            dgv.Columns.Add(imgCol);
            imgCol.Frozen = true;
            DataGridViewColumn nameColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn5", "ShpKey");
            dgv.Columns.Add(nameColumn);
            nameColumn.Frozen = true;
            // The info column is not frozen itself. Because it sits before the attachment column,
            // freezing that column when documents and electronic document management are both on
            // freezes the info column too.
            if (showInfoColumn)
            {
                dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn6", "ShpHeader4", true, true, true));
            }
            if (showDocuments)
            {
                // The attachment column needs both showDocuments and the document management flag.
                // The document key column needs only showDocuments.
                if (Param.ElectronicDocumentManagement)
                {
                    DataGridViewColumn imgGedCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("ShpColumn7", SP_ImageColumnType.Attachment, true, Traduction.TradWord("ShpHeader5"));
                    imgGedCol.Frozen = true;
                    dgv.Columns.Add(imgGedCol);
                }
                DataGridViewColumn docColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn8", "ShpDocKey");
                dgv.Columns.Add(docColumn);
            }
            if (showLinkColumn)
            {
                // Freezing the link column also freezes everything to its left, including the
                // unfrozen document key column when showDocuments is on. BuildColumns leaves this
                // flag off.
                DataGridViewColumn linkColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn9", "ShpHeader6");
                dgv.Columns.Add(linkColumn);
                linkColumn.Frozen = true;
            }
            SPTextBoxMesureColumn colWidth = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ShpColumn10", "ShpKey");
            colWidth.VideSiZero = false;
            colWidth.Unite = Param.Unite;
            colWidth.Type = MeasurementType.Distance;
            colWidth.AffichageUnite = true;
            dgv.Columns.Add(colWidth);
            SPTextBoxMesureColumn colLong = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ShpColumn11", "ShpKey");
            colLong.VideSiZero = false;
            colLong.Unite = Param.Unite;
            colLong.Type = MeasurementType.Distance;
            colLong.AffichageUnite = true;
            dgv.Columns.Add(colLong);
            SPTextBoxMesureColumn colHeig = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ShpColumn12", "ShpKey");
            colHeig.HeaderText = Traduction.TradWord("ShpHeader7");
            colHeig.VideSiZero = false;
            colHeig.Unite = Param.Unite;
            colHeig.Type = MeasurementType.Distance;
            colHeig.AffichageUnite = true;
            dgv.Columns.Add(colHeig);
            SPTextBoxMesureColumn colVolu = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ShpColumn13", "ShpKey");
            colVolu.HeaderText = Traduction.TradWord("ShpHeader8");
            colVolu.VideSiZero = false;
            colVolu.Unite = Param.Unite;
            colVolu.Type = MeasurementType.Distance;
            colVolu.AffichageUnite = true;
            dgv.Columns.Add(colVolu);
            // string.Format("{0}", p) returns p unchanged, so the column format is the culture's
            // short date pattern, for example "dd/MM/yyyy" for a French culture. The header text
            // from the factory is then replaced.
            DateTimeColumn colStart = ElnoRa.SP_DataGridViewColumn.AddDateTimeColumn("ShpColumn14", "ShpHeader9", true);
            colStart.CustomFormat = string.Format("{0}", Variables.Culture.DateTimeFormat.ShortDatePattern);
            colStart.HeaderText = Traduction.TradWord("ShpHeader10");
            // The start and end columns carry the same Tag, so the Tag alone cannot tell them
            // apart; use Name for that.
            colStart.Tag = "ShpDate";
            dgv.Columns.Add(colStart);
            DateTimeColumn colEnd = ElnoRa.SP_DataGridViewColumn.AddDateTimeColumn("ShpColumn15", "ShpHeader11", true);
            colEnd.CustomFormat = string.Format("{0}", Variables.Culture.DateTimeFormat.ShortDatePattern);
            colEnd.HeaderText = Traduction.TradWord("ShpHeader12");
            colEnd.Tag = "ShpDate";
            dgv.Columns.Add(colEnd);
            if (showComments)
            {
                DataGridViewTextBoxColumn comment1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn16", "ShpKey");
                // Each of the three comment columns caps typed input at
                // Shipment_Table.SHP_CMT_LENGTH characters, so the grid itself stops longer
                // comments.
                comment1.MaxInputLength = Shipment_Table.SHP_CMT_LENGTH;
                dgv.Columns.Add(comment1);
                DataGridViewTextBoxColumn comment2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn17", "ShpKey");
                comment2.MaxInputLength = Shipment_Table.SHP_CMT_LENGTH;
                dgv.Columns.Add(comment2);
                DataGridViewTextBoxColumn comment3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn18", "ShpKey");
                comment3.MaxInputLength = Shipment_Table.SHP_CMT_LENGTH;
                dgv.Columns.Add(comment3);
            }
            // This column and the two after it always close the grid, whatever the flags, so they
            // are the last three shipment columns.
            DataGridViewColumn infoColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn19", "ShpKey", true, false, false);
            dgv.Columns.Add(infoColumn);
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn20", "ShpDocKey", true));
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShpColumn21", "ShpDocKey", true));
            dgv.SetColumnRecherche(nameColumn);
            dgv.ShowColumnContextMenu = true;
        }

        #endregion
        /// <summary>
        /// ClearColumns runs first, so calling this again on the same grid rebuilds it instead of
        /// stacking duplicate columns. The later steps depend on names and positions that
        /// BuildCompositionColumns sets up: tsImg_Canva first, Quantité as an IntegerInputColumn,
        /// CpsCarCptCpsCode present, and RevisionCode last under GestionRevision.
        /// </summary>
        public void ShipmentComposition(SP_DataGridView dgv, bool addShipment = false)
        {
            dgv.ClearColumns();
            this.BuildCompositionColumns(dgv, addShipment);
            // Index 0 is always the canvas image column, the first Add in BuildCompositionColumns.
            // Here it is rebound to the device ID, which holds only while that column stays first.
            dgv.Columns[0].DataPropertyName = "CpsCstLnkDeviceID";
            // tsGamme exists only when Param.GestionProduit is on; otherwise the as-cast gives
            // null. Both branches end with a ProductionEntityType column bound to
            // CpsCstLnkDeviceType at index 1.
            SP_ImageColumn typeImgCol = dgv.Columns["tsGamme"] as SP_ImageColumn;
            if (typeImgCol == null)
            {
                typeImgCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("CpsCstLnkDeviceType", SP_ImageColumnType.ProductionEntityType, true, Traduction.TradWord("Objet"));
                // Inserting at index 1 places the new type column right after the canvas column
                // and pushes the optional ShipNum column and the rest one step right.
                dgv.Columns.Insert(1, typeImgCol);
            }
            else
            {
                typeImgCol.DataPropertyName = "CpsCstLnkDeviceType";
                typeImgCol.TypeColumn = SP_ImageColumnType.ProductionEntityType;
            }
            SP_ImageColumn devImg = ElnoRa.SP_DataGridViewColumn.AddImageColumn("CpsCstLnkDeviceID", SP_ImageColumnType.BinaryImage, true, Traduction.TradWord("Code_x0020_Objet"));
            // The device image is inserted at the type column's current index, which moves the
            // type column one step right. Either branch ends as canvas, device image, type, then
            // ShipNum when addShipment is true.
            dgv.Columns.Insert(typeImgCol.Index, devImg);
            // This is the same column object created as lblCode in BuildCompositionColumns. Its
            // header and binding switch to serialization, and the SetColumnRecherche call at the
            // end picks that same column again.
            DataGridViewColumn sercol = dgv.Columns["CpsCarCptCpsCode"];
            sercol.HeaderText = Traduction.TradWord("Sérialisation");
            sercol.DataPropertyName = "CpsCstLnkDeviceSer";
            // Quantité is always added as an IntegerInputColumn, so the cast succeeds. If it were
            // renamed or retyped, icol would be null and the next line would throw. The binding
            // moves from CpsCarCptQuantity to CpsCstLnkQuantity, and MinValue stays 1.
            IntegerInputColumn icol = dgv.Columns["Quantité"] as IntegerInputColumn;
            icol.DataPropertyName = "CpsCstLnkQuantity";
            icol.MinValue = 1;
            // Under GestionRevision the last column is RevisionCode, because it is the final Add
            // in BuildCompositionColumns under the same flag. Here it is removed and replaced by a
            // device code column, which only works while RevisionCode stays the last column added.
            if (Param.GestionRevision)
            {
                dgv.Columns.RemoveAt(dgv.Columns.Count - 1);
                DataGridViewColumn codeCol = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsCstLnkDeviceCode", "DVC_CODE");
                dgv.Columns.Add(codeCol);
            }
            dgv.SetColumnRecherche(sercol);
        }

        #region carriageshipment
        /// <summary>
        /// The composition grid's base layout. ShipmentComposition later edits columns by name and
        /// position, so the column names and add order here carry that dependency.
        /// </summary>
        private void BuildCompositionColumns(SP_DataGridView dgv, bool addShipment = false)
        {
            SP_ImageColumn imgCaneva = ElnoRa.SP_DataGridViewColumn.AddImageColumn("tsImg_Canva", SP_ImageColumnType.Model, true, Traduction.TradWord("CAD_NEW_MODEL_3D"));
            dgv.Columns.Add(imgCaneva);
            // The product column's name tsGamme is what ShipmentComposition looks up to decide
            // whether to reuse it or insert a new type column.
            if (Param.GestionProduit)
            {
                SP_ImageColumn imgGamme = ElnoRa.SP_DataGridViewColumn.AddImageColumn("tsGamme", SP_ImageColumnType.Product, true, Traduction.TradWord("Produit"));
                dgv.Columns.Add(imgGamme);
            }
            if (addShipment)
            {
                // The shipment number column is added only when addShipment is true; BuildColumns
                // passes true. It follows the canvas and optional product columns, so indexes
                // after it shift by one.
                DataGridViewColumn colShip = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShipNum", "tsShipment");
                dgv.Columns.Add(colShip);
            }
            // lblCode is named CpsCarCptCpsCode. That name is what ShipmentComposition uses to
            // find and rebind it.
            DataGridViewColumn lblBegin = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsCarCptCpsOrder", "N_x00b0__x0020_Séquence");
            dgv.Columns.Add(lblBegin);
            DataGridViewColumn lblTimer = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsCarCptCpsPhase", "Séquence");
            dgv.Columns.Add(lblTimer);
            DataGridViewColumn lblStep = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsColumn1", "CpsKey1");
            dgv.Columns.Add(lblStep);
            DataGridViewColumn lblCode = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsCarCptCpsCode", "BeginAt");
            dgv.Columns.Add(lblCode);
            // The quantity column is built directly rather than through the factory. Its Name
            // Quantité is the key ShipmentComposition uses, and MinValue 1 keeps entered
            // quantities at 1 or more.
            IntegerInputColumn qtyColumn = new IntegerInputColumn();
            qtyColumn.MinValue = 1;
            qtyColumn.Name = "Quantité";
            qtyColumn.DataPropertyName = "CpsCarCptQuantity";
            qtyColumn.HeaderText = Traduction.TradWord("Quantité");
            dgv.Columns.Add(qtyColumn);
            DataGridViewColumn lblDevice = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsColumn2", "CpsKey2");
            dgv.Columns.Add(lblDevice);
            // This column is created under the name BeginAt and then renamed to CpsColumn3, so a
            // lookup by BeginAt will not find it. It is the only composition column marked
            // ReadOnly.
            SPTextBoxMesureColumn txtStock = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("BeginAt", "BeginAt");
            txtStock.VideSiZero = false;
            txtStock.Unite = Param.Unite;
            txtStock.Type = MeasurementType.Distance;
            txtStock.AffichageUnite = true;
            txtStock.ReadOnly = true;
            txtStock.Name = "CpsColumn3";
            txtStock.DataPropertyName = "CpsColumn3";
            dgv.Columns.Add(txtStock);
            // The pick-up and load columns keep their factory names but bind to CpsColumn4 and
            // CpsColumn5, so the name and the data property differ.
            SPTextBoxMesureColumn txtPickUp = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("CpsCarCptPickUp", "BeginAt");
            txtPickUp.VideSiZero = false;
            txtPickUp.Unite = Param.Unite;
            txtPickUp.Type = MeasurementType.Poids;
            txtPickUp.AffichageUnite = true;
            txtPickUp.DataPropertyName = "CpsColumn4";
            dgv.Columns.Add(txtPickUp);
            SPTextBoxMesureColumn txtLoad = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("LOAD_TIME", "BeginAt");
            txtLoad.VideSiZero = false;
            txtLoad.Unite = Param.Unite;
            txtLoad.Type = MeasurementType.Poids;
            txtLoad.AffichageUnite = true;
            txtLoad.DataPropertyName = "CpsColumn5";
            dgv.Columns.Add(txtLoad);
            SPTextBoxMesureColumn txtWeight = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("WEIGHT", "CpsKey1");
            txtWeight.VideSiZero = false;
            txtWeight.Unite = Param.Unite;
            txtWeight.Type = MeasurementType.Poids;
            txtWeight.AffichageUnite = true;
            txtWeight.DataPropertyName = "CpsColumn6";
            dgv.Columns.Add(txtWeight);
            DataGridViewTextBoxColumn lblInfo1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsColumn7", "");
            dgv.Columns.Add(lblInfo1);
            DataGridViewColumn lblInfo2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsColumn8", "");
            dgv.Columns.Add(lblInfo2);
            // Volume is the only column in this file typed MeasurementType.Volume. It keeps the
            // binding the factory gives it.
            SPTextBoxMesureColumn txtVolume = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("VOLUME", "");
            txtVolume.VideSiZero = false;
            txtVolume.Unite = Param.Unite;
            txtVolume.Type = MeasurementType.Volume;
            txtVolume.AffichageUnite = true;
            dgv.Columns.Add(txtVolume);
            DataGridViewTextBoxColumn lblInfo3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsColumn9", "CpsKey3");
            dgv.Columns.Add(lblInfo3);
            // Both extra columns replace their factory header text and share the Tag CpsTag, so
            // that Tag marks a pair rather than a single column.
            DataGridViewColumn colShipment = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsColumn10", "Séquence", true);
            colShipment.HeaderText = Traduction.TradWord("CpsHeader1");
            colShipment.Tag = "CpsTag";
            dgv.Columns.Add(colShipment);
            DataGridViewColumn colPackage = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsColumn11", "CpsKey1", true);
            colPackage.HeaderText = Traduction.TradWord("CpsHeader2");
            colPackage.Tag = "CpsTag";
            dgv.Columns.Add(colPackage);
            // These grid-level settings overwrite the designer's values for the grid passed in;
            // for example, row deletion becomes allowed where the designer had it off. They run
            // before the remaining columns are added, which those columns do not depend on.
            dgv.AllowDrop = false;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = true;
            dgv.AllowUserToResizeRows = false;
            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            dgv.SaveConfig = true;
            // Three text columns are added with a false third argument and no local reference.
            // They stay in place on every build.
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsCarCptPhase", "cbxPhase", false));
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsCarCptJob", "cbxJob", false));
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CpsCarCptProdLoc", "cbxProdLoc", false));
            // With Param.bPhase on, phase and job search columns take the full results of
            // Phase_Factory.GetAll() and Job_Factory.GetAll(). Those calls repeat on every
            // rebuild, including each ShipmentComposition call.
            if (Param.bPhase)
            {
                DataGridViewColumn phaseColumn = SP_DataGridViewColumn.AddDbSearchTextBoxColumn("CpsColumn12", "CpsColumn12Name", "CpsColumn12Ser", NormeLin.Plm.Phase.Phase_Factory.GetAll());
                dgv.Columns.Add(phaseColumn);
                DataGridViewColumn jobColumn = SP_DataGridViewColumn.AddDbSearchTextBoxColumn("CpsColumn13", "CpsColumn13Name", "CpsColumn13Ser", NormeLin.Plm.Job.Job_Factory.GetAll());
                dgv.Columns.Add(jobColumn);
            }
            // The revision column must stay the last Add here, because ShipmentComposition drops
            // the last column when this flag is on.
            if (Param.GestionRevision)
            {
                DataGridViewColumn revisionColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("RevisionCode", "TskChptrPrvsn");
                dgv.Columns.Add(revisionColumn);
            }
            // lblCode becomes the search column here, and ShipmentComposition sets it again under
            // its rebound name.
            dgv.SetColumnRecherche(lblCode);
            dgv.ShowColumnContextMenu = true;
        }
        #endregion carriageshipment
        #region packageshipment
        /// <summary>
        /// Column order follows the Add calls. The first image, name and quantity columns are
        /// frozen, so with the attachment column present, up to seven columns stay fixed on the
        /// left. pt feeds the package type search column and also decides whether the attachment
        /// column appears.
        /// </summary>
        private void BuildPackageColumns(SP_DataGridView dgv , NormeLin.Plm.Ship.PackageType.PackageType_Table pt = null,  bool editAllowed = true, bool showShipColumn = false)
        {
            SP_ImageColumn iconColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Class", SP_ImageColumnType.Pack75, true, Traduction.TradWord("Emballage"));
            dgv.Columns.Add(iconColumn);
            iconColumn.Frozen = true;
            SP_ImageColumn canevaColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("PkgColumn1", SP_ImageColumnType.Model, true, Traduction.TradWord("PkgHeader1"));
            dgv.Columns.Add(canevaColumn);
            canevaColumn.Frozen = true;
            SP_ImageColumn packingDocImgCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("tsPackingDoc", SP_ImageColumnType.BinaryImage, true, Traduction.TradWord("tsbAddAttachment"));
            dgv.Columns.Add(packingDocImgCol);
            packingDocImgCol.Frozen = true;
            SP_ImageColumn imageColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Type", SP_ImageColumnType.Pack75, true, Traduction.TradWord("Type emballage"));
            dgv.Columns.Add(imageColumn);
            imageColumn.Frozen = true;
            // The attachment column appears only when no package type table is passed and document
            // management is on. BuildColumns passes null, so here only the flag decides.
            if (pt == null)
            {
                if (Param.ElectronicDocumentManagement)
                {
                    DataGridViewColumn imgGedCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("DocumentCount", SP_ImageColumnType.Attachment, true, Traduction.TradWord("tsbGedDocumentList"));
                    imgGedCol.Frozen = true;
                    dgv.Columns.Add(imgGedCol);
                }
            }
            DataGridViewColumn nameColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgTemNumber", "Nom");
            dgv.Columns.Add(nameColumn);
            nameColumn.Frozen = true;
            // Three branches choose the quantity column. Editable gives a frozen integer input
            // with minimum 1. Otherwise showShipColumn gives a frozen text column. Otherwise it is
            // an unfrozen integer input with minimum 0. BuildColumns passes editAllowed true, so
            // the first branch runs.
            if (editAllowed)
            {
                IntegerInputColumn qtyColumn = new IntegerInputColumn();
                qtyColumn.MinValue = 1;
                qtyColumn.Name = "PkgColumn2";
                qtyColumn.DataPropertyName = "PkgColumn2";
                qtyColumn.HeaderText = Traduction.TradWord("PkgHeader2");
                qtyColumn.Frozen = true;
                dgv.Columns.Add(qtyColumn);
            }
            else if (showShipColumn)
            {
                DataGridViewColumn qtyTextColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgColumn3", "PkgHeader3");
                dgv.Columns.Add(qtyTextColumn);
                qtyTextColumn.Frozen = true;
            }
            else
            {
                // The last branch allows 0 and is not frozen, so in that case the frozen run ends
                // at the name column.
                IntegerInputColumn countColumn = new IntegerInputColumn();
                countColumn.MinValue = 0;
                countColumn.Name = "PkgColumn4";
                countColumn.DataPropertyName = "PkgColumn4";
                countColumn.HeaderText = Traduction.TradWord("PkgHeader2");
                dgv.Columns.Add(countColumn);
            }
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgColumn5", "Nom"));
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgColumn6", "Nom"));
            // The search column gets a query string built by PackageType_Factory for
            // CurrentCompany.ID, along with pt and 0. The choices offered depend on the current
            // company when the columns are built.
            DbSearchTextBoxColumn colType = SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PkgTypeName", "PkgTypPKG", "PkgTypName", PackageType_Factory.sRequetePackageTypeForCompany(CurrentCompany.ID), pt, 0);
            dgv.Columns.Add(colType);

            SPTextBoxMesureColumn col = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PkgWidth", "Nom");
            col.VideSiZero = false;
            col.Unite = Param.Unite;
            col.Type = MeasurementType.Distance;
            col.AffichageUnite = true;
            dgv.Columns.Add(col);

            SPTextBoxMesureColumn colLong = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PkgLong", "Nom");
            colLong.VideSiZero = false;
            colLong.Unite = Param.Unite;
            colLong.Type = MeasurementType.Distance;
            colLong.AffichageUnite = true;
            dgv.Columns.Add(colLong);

            SPTextBoxMesureColumn colHeig = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PkgHeig", "Nom");
            colHeig.HeaderText = Traduction.TradWord("PkgHeader4");
            colHeig.VideSiZero = false;
            colHeig.Unite = Param.Unite;
            colHeig.Type = MeasurementType.Distance;
            colHeig.AffichageUnite = true;
            dgv.Columns.Add(colHeig);
            SPTextBoxMesureColumn colVolu = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PkgVol", "Nom");
            colVolu.HeaderText = Traduction.TradWord("PkgHeader5");
            colVolu.VideSiZero = false;
            colVolu.Unite = Param.Unite;
            colVolu.Type = MeasurementType.Distance;
            colVolu.AffichageUnite = true;
            dgv.Columns.Add(colVolu);
            SPTextBoxMesureColumn colSize = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PkgColumn7", "Nom");
            colSize.VideSiZero = false;
            colSize.Unite = Param.Unite;
            colSize.Type = MeasurementType.Distance;
            colSize.AffichageUnite = true;
            dgv.Columns.Add(colSize);
            SPTextBoxMesureColumn colWeight1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PkgColumn8", "Nom");
            colWeight1.VideSiZero = false;
            colWeight1.Unite = Param.Unite;
            colWeight1.Type = MeasurementType.Poids;
            colWeight1.AffichageUnite = true;
            dgv.Columns.Add(colWeight1);
            SPTextBoxMesureColumn colWeight2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PkgColumn9", "Nom");
            colWeight2.VideSiZero = false;
            colWeight2.Unite = Param.Unite;
            colWeight2.Type = MeasurementType.Poids;
            colWeight2.AffichageUnite = true;
            dgv.Columns.Add(colWeight2);
            SPTextBoxMesureColumn colWeight3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PkgColumn10", "Nom");
            colWeight3.VideSiZero = false;
            colWeight3.Unite = Param.Unite;
            colWeight3.Type = MeasurementType.Poids;
            colWeight3.AffichageUnite = true;
            dgv.Columns.Add(colWeight3);
            // The shipment code and carriage columns replace their factory headers and share the
            // Tag Nom.
            DataGridViewColumn colShip = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ShipCode", "Nom", true);
            colShip.HeaderText = Traduction.TradWord("tsShipment");
            colShip.Tag = "Nom";
            dgv.Columns.Add(colShip);
            DataGridViewColumn colCarriage = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgColumn11", "PkgHeader6", true);
            colCarriage.HeaderText = Traduction.TradWord("PkgHeader7");
            colCarriage.Tag = "Nom";
            dgv.Columns.Add(colCarriage);
            DataGridViewTextBoxColumn packageColon = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PKG_CMT", "Nom");
            // Each of the three package comment columns caps typed input at
            // Package_Table.PKG_CMT_LENGTH characters.
            packageColon.MaxInputLength = Package_Table.PKG_CMT_LENGTH;
            dgv.Columns.Add(packageColon);
            DataGridViewTextBoxColumn packageComment2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgColumn12", "Nom");
            packageComment2.MaxInputLength = Package_Table.PKG_CMT_LENGTH;
            dgv.Columns.Add(packageComment2);
            DataGridViewTextBoxColumn packageComment3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgColumn13", "Nom");
            packageComment3.MaxInputLength = Package_Table.PKG_CMT_LENGTH;
            dgv.Columns.Add(packageComment3);
            DataGridViewColumn colNet = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgNET", "Nom", true, false, false);
            dgv.Columns.Add(colNet);
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgNumber", "Nom", true));
            dgv.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PkgDescription", "Nom", true));
            // The frozen package name column is the search column, matching how the shipment grid
            // uses its own name column.
            dgv.SetColumnRecherche(nameColumn);
            dgv.ShowColumnContextMenu = true;
        }
        #endregion packageshipment
    }
}
