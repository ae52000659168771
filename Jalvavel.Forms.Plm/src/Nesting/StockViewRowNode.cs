/*
 * Represents one stock row as a node in the stock tree. It turns the columns of a StockViewRow
 * into the texts and icons of a fixed sequence of cells. The constructor creates every cell and
 * fills it through UpdateBinding, which hands RefreshCell to the MultiThreading helper. After
 * that, PropertyChanged events on the row refresh the cell named by the changed property, as long
 * as the row's table raises list-changed events. RefreshCell formats lengths and weights through
 * two unit converters and dates through the shared culture, and it resolves identifiers through
 * optional lookup tables for projects, drawings, storages, locations and countries. A change of
 * display length also updates the enclosing ProfileNode and rebuilds the node's Text with GetText,
 * which joins profile, material and treatment names according to the tree's grouping flags.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.Location;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.StockView;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Classe de gestion des lignes du Tv_Stock
    /// </summary>
    public abstract class StockViewRowNode : Node
    {
        /// <summary>
        /// Optional lookup tables that RefreshCell uses to show names instead of raw identifiers.
        /// Any of them may be null, in which case the identifier itself is shown.
        /// </summary>
        protected NormeLin.Base.Project.Project_Table projectTable;
        protected NormeLin.Plm.Drawing.Drawing_Table drawingTable;
        protected NormeLin.Base.Storage.Storage_Table storageTable;
        protected NormeLin.Base.Location.Location_Table locationTable;
        protected NormeLin.Base.Country.Country_Table countryTable;
        /// <summary>
        /// Row shown by this node. It is set in the constructor, watched through PropertyChanged,
        /// and set to null by Dispose, after which the StockViewRow property returns null.
        /// </summary>
        protected StockViewRow stockViewRow;
        /// <summary>
        /// Accès au débit de la stock View
        /// </summary>
        internal StockViewRow StockViewRow
        {
            get
            {
                return stockViewRow;
            }
        }

        /// <summary>
        /// Permet de gérer la longueur d'affichage
        /// </summary>
        protected ValvoNia.Base.Tools.UnitConverter lengthConverter;
        /// <summary>
        /// Permet de gérer le poids d'affichage
        /// </summary>
        protected ValvoNia.Base.Tools.UnitConverter weightConverter;

        /// <summary>
        /// Cellule icone Standard / Wut / Divers
        /// </summary>
        protected Cell typeCell;
        /// <summary>
        /// Cellule icone d'état du débit
        /// </summary>
        protected Cell lockCell;
        /// <summary>
        /// Cellule icone coupe longueur en reportée
        /// </summary>
        protected Cell cutToLengthCell;
        /// <summary>
        /// Cellule de la longueur
        /// </summary>
        protected Cell lengthCell;
        /// <summary>
        /// Cellule de la largeur
        /// </summary>
        protected Cell widthCell;
        /// <summary>
        /// Cellule de la quantité
        /// </summary>
        protected Cell quantityCell;
        /// <summary>
        /// Cellule de la quantité utilisée
        /// </summary>
        protected Cell usedQuantityCell;
        /// <summary>
        /// Cellule du projet
        /// </summary>
        protected Cell projectCell;
        /// <summary>
        /// Cellule du plan
        /// </summary>
        protected Cell drawingCell;
        /// <summary>
        /// Cellule du poids
        /// </summary>
        protected Cell weightCell;
        /// <summary>
        /// Cellule du n° de coulé
        /// </summary>
        protected Cell castingCell;
        /// <summary>
        /// Cellule du magasin
        /// </summary>
        protected Cell storageCell;
        /// <summary>
        /// Cellule de l'emplacement
        /// </summary>
        protected Cell locationCell;
        /// <summary>
        /// Cellule du commentaire 1
        /// </summary>
        protected Cell comment1Cell;
        /// <summary>
        /// Cellule du commentaire 2
        /// </summary>
        protected Cell comment2Cell;
        /// <summary>
        /// Cellule du commentaire 3
        /// </summary>
        protected Cell comment3Cell;
        /// <summary>
        /// Cellule de la date de prochain laminage
        /// </summary>
        protected Cell nextRollingDateCell;
        /// <summary>
        /// Cellule de la date de future laminage
        /// </summary>
        protected Cell futureRollingDateCell;
        /// <summary>
        /// Cellule de la date de reception par le stock
        /// </summary>
        protected Cell receptionDateCell;
        /// <summary>
        /// Cellule de la commande n°
        /// </summary>
        protected Cell orderCell;
        /// <summary>
        /// Cellule du fournisseur
        /// </summary>
        protected Cell supplierCell;
        /// <summary>
        /// Cellule de l'a certificat n°
        /// </summary>
        protected Cell certificateCell;
        /// <summary>
        /// Cellule du pays
        /// </summary>
        protected Cell countryCell;
        /// <summary>
        /// Cellule de la ref externe
        /// </summary>
        protected Cell externalReferenceCell;
        /// <summary>
        /// Longeur externe
        /// </summary>
        protected Cell externalLengthCell;
        /// <summary>
        /// Prioritée
        /// </summary>
        protected Cell priorityCell;

        /// <summary>
        /// Gestion du multithreading
        /// </summary>
        protected ValvoNia.UI.MultiThreading multiThreading;
        /// <summary>
        /// Indique que le stock est géré par emplacement
        /// </summary>
        protected bool storageManagement;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="stockViewRow"></param>
        /// <param name="multiThreading"></param>
        /// <param name="projectTable"></param>
        /// <param name="drawingTable"></param>
        /// <param name="storageTable"></param>
        /// <param name="locationTable"></param>
        /// <param name="countryTable"></param>
        protected StockViewRowNode(StockViewRow stockViewRow, MultiThreading multiThreading, NormeLin.Base.Project.Project_Table projectTable, NormeLin.Plm.Drawing.Drawing_Table drawingTable, NormeLin.Base.Storage.Storage_Table storageTable, NormeLin.Base.Location.Location_Table locationTable, NormeLin.Base.Country.Country_Table countryTable)
        {
            // The row is required because every later step reads it; multiThreading and the lookup
            // tables are not checked.
            if (stockViewRow == null) throw new ArgumentNullException();

            // Stored first because each UpdateBinding call below goes through this helper.
            this.multiThreading = multiThreading;

            // The row itself becomes the node's DataKey.
            DataKey = stockViewRow;

            lengthConverter = new ValvoNia.Base.Tools.UnitConverter();
            // Both converters take their unit from NST_UNI_DISPLAY, with Unite.Mm passed as the
            // default, and render two decimals. RefreshCell resets the unit whenever NST_UNI or
            // NST_UNI_DISPLAY changes.
            lengthConverter.SP_Unite = stockViewRow.NST_UNI_DISPLAY.ToEnumType<Unite>(Unite.Mm);
            lengthConverter.SP_Type = MeasurementType.Length;
            lengthConverter.SP_Nb_Decimale = 2;

            weightConverter = new ValvoNia.Base.Tools.UnitConverter();
            weightConverter.SP_Unite = stockViewRow.NST_UNI_DISPLAY.ToEnumType<Unite>(Unite.Mm);
            weightConverter.SP_Type = MeasurementType.Weight;
            weightConverter.SP_Nb_Decimale = 2;

            // The field must be set and the handler attached before the first UpdateBinding, since
            // RefreshCell reads the row only through this field.
            this.stockViewRow = stockViewRow;
            this.stockViewRow.PropertyChanged += StockViewRow_PropertyChanged;

            this.projectTable = projectTable;
            this.drawingTable = drawingTable;
            this.locationTable = locationTable;
            this.storageTable = storageTable;
            this.countryTable = countryTable;
            // Storage management is on only when a storage table was given and holds at least one
            // row. This choice stays fixed for the node's lifetime and decides below whether the
            // storage and location cells show looked-up names or the row's display text.
            this.storageManagement = storageTable != null && storageTable.Count > 0;

            //Création des cells et binding
            typeCell = new Cell();
            // Cells are appended in a fixed order, so their positions in Cells follow the sequence
            // below, and inserting or moving one shifts every later cell. The type cell gets no
            // initial binding; its image is set only when an NST_TYP_ICON change reaches
            // RefreshCell.
            Cells.Add(typeCell);

            lockCell = new Cell();
            Cells.Add(lockCell);
            // Each UpdateBinding call must come after its cell field is assigned, because
            // RefreshCell writes through that field and would otherwise hit null.
            UpdateBinding("NST_LOCK");

            cutToLengthCell = new Cell();
            Cells.Add(cutToLengthCell);
            UpdateBinding("NSR_CUT_TO_LENGTH");

            lengthCell = new Cell();
            Cells.Add(lengthCell);
            UpdateBinding("NST_LEN");

            widthCell = new Cell();
            Cells.Add(widthCell);
            // Width is filled here only for profile nesting. Otherwise the cell stays blank until
            // an NST_WID change or a unit change calls RefreshCell for it.
            if (this.stockViewRow.NestDorrevikViewTable.NestingType == NestingType.Profile)
            {
                UpdateBinding("NST_WID");
            }

            quantityCell = new Cell();
            Cells.Add(quantityCell);
            UpdateBinding("NST_NB");

            usedQuantityCell = new Cell();
            Cells.Add(usedQuantityCell);
            UpdateBinding("NST_NB_USE");

            projectCell = new Cell();
            Cells.Add(projectCell);
            UpdateBinding("PRJ_ID");

            drawingCell = new Cell();
            Cells.Add(drawingCell);
            UpdateBinding("WST_ID");

            weightCell = new Cell();
            Cells.Add(weightCell);
            UpdateBinding("NST_WEI");

            castingCell = new Cell();
            Cells.Add(castingCell);
            UpdateBinding("NSR_CASTING_NUMBER");

            storageCell = new Cell();
            Cells.Add(storageCell);

            // With storage management the cell is bound to the STR_ID identifier and shows the
            // storage name; without it, the cell shows the NST_ST_DISPLAY text. RefreshCell
            // ignores the other property name in each mode.
            if (storageManagement)
                UpdateBinding("STR_ID");
            else
                UpdateBinding("NST_ST_DISPLAY");

            locationCell = new Cell();
            Cells.Add(locationCell);

            // Same choice for the location: the LOC_ID identifier is looked up in the location
            // table, or the NST_LOCA_DISPLAY text is shown.
            if (storageManagement)
                UpdateBinding("LOC_ID");
            else
                UpdateBinding("NST_LOCA_DISPLAY");

            comment1Cell = new Cell();
            Cells.Add(comment1Cell);
            UpdateBinding("NST_COMMENT_1");

            comment2Cell = new Cell();
            Cells.Add(comment2Cell);
            UpdateBinding("NST_COMMENT_2");

            comment3Cell = new Cell();
            Cells.Add(comment3Cell);
            UpdateBinding("NSR_COMMENT_3");

            nextRollingDateCell = new Cell();
            Cells.Add(nextRollingDateCell);
            UpdateBinding("NSR_NEXT_ROLLING_DATE");

            futureRollingDateCell = new Cell();
            Cells.Add(futureRollingDateCell);
            UpdateBinding("NSR_FUTURE_ROLLING_DATE");

            receptionDateCell = new Cell();
            Cells.Add(receptionDateCell);
            UpdateBinding("NSR_RECEIPTION_DATE");

            orderCell = new Cell();
            Cells.Add(orderCell);
            UpdateBinding("BCOM_NAME");

            supplierCell = new Cell();
            Cells.Add(supplierCell);
            UpdateBinding("SPL_CODE");

            certificateCell = new Cell();
            Cells.Add(certificateCell);
            UpdateBinding("NST_CERTIF");

            countryCell = new Cell();
            Cells.Add(countryCell);
            UpdateBinding("CTY_ID");

            externalReferenceCell = new Cell();
            Cells.Add(externalReferenceCell);
            UpdateBinding("NSR_EXT_REF");

            externalLengthCell = new Cell();
            Cells.Add(externalLengthCell);
            UpdateBinding("NSR_EXTERNAL_LENGTH");

            priorityCell = new Cell();
            Cells.Add(priorityCell);
            UpdateBinding("NSR_PRIORITY");
        }

        /// <summary>
        /// Raffraichit le noeud sur un changement d'état de la stockview associée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StockViewRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While the row's table has RaiseListChangedEvents off, property changes are dropped.
            // The cells then keep their old text until a later UpdateBinding call refreshes them.
            if (!stockViewRow.NestDorrevikViewTable.RaiseListChangedEvents) return;
            // The event's property name is passed unchanged, so a null or blank name takes the
            // unit-refresh branch of RefreshCell.
            UpdateBinding(e.PropertyName);
        }

        /// <summary>
        /// Retourne le node d'un profil parent ou soit meme si c'est le cas
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private ProfileNode GetProfileNode(Node node)
        {
            // The walk starts at the node's parent, so the node itself is never returned. For
            // example, a row node under a grouping node under a ProfileNode gets that ProfileNode
            // after two steps. Null comes back for a null node or when no ancestor is a
            // ProfileNode.
            if (node != null && node.Parent != null)
            {
                if (node.Parent is ProfileNode)
                    return node.Parent as ProfileNode;

                else
                    return GetProfileNode(node.Parent);
            }

            return null;
        }

        /// <summary>
        /// Rafraichissement d'une cellule
        /// </summary>
        /// <param name="propertyName"></param>
        private void RefreshCell(object propertyName)
        {
            // The parameter is typed object but cast to string; a null name is allowed. Each
            // branch handles one column name and returns, and a name matching no branch leaves
            // every cell unchanged.
            string _propertyName = (string)propertyName;
            // A null, blank or unit name recomputes both converter units and then refreshes the
            // four measured cells. It does so by calling RefreshCell directly, so the nested
            // refreshes run within this same invocation rather than through UpdateBinding.
            if (string.IsNullOrWhiteSpace(_propertyName) || _propertyName == "NST_UNI" || _propertyName == "NST_UNI_DISPLAY")
            {
                lengthConverter.SP_Unite = stockViewRow.NST_UNI_DISPLAY.ToEnumType<Unite>(Unite.Mm);
                weightConverter.SP_Unite = stockViewRow.NST_UNI_DISPLAY.ToEnumType<Unite>(Unite.Mm);

                RefreshCell("NST_LEN");
                RefreshCell("NST_WID");
                RefreshCell("NSR_EXTERNAL_LENGTH");
                RefreshCell("NST_WEI");
                return;
            }

            // A display length change updates the enclosing profile node with the row's profile
            // id, with 0 passed as fallback, and rebuilds this node's Text through GetText.
            if (_propertyName == "NST_LEN_DISPLAY")
            {
                ProfileNode profileNode = GetProfileNode(this);
                if (profileNode != null)
                {
                    profileNode.UpdateNode(stockViewRow.PRF_ID_DISPLAY.ToInt32(0));
                }

                // The cast yields null when the node is not hosted in a TvStock, and the Text is
                // then left as it is.
                TvStock tvStock = TreeControl as TvStock;
                if (tvStock != null)
                    Text = GetText(tvStock, stockViewRow);

                return;
            }

            if (_propertyName == "NST_LEN")
            {
                // Lengths go through lengthConverter, with 0 passed as the fallback for the column
                // value.
                lengthCell.Text = lengthConverter.SetVal(stockViewRow["NST_LEN"].ToDouble(0d));
                return;
            }

            if (_propertyName == "NST_WID")
            {
                if (widthCell == null) throw new InvalidOperationException();

                // Width also uses the length converter, so it follows the same display unit and
                // two decimals as the length.
                widthCell.Text = lengthConverter.SetVal(stockViewRow["NST_WID"].ToDouble(0d));
                return;
            }

            if (_propertyName == "NST_NB")
            {
                quantityCell.Text = stockViewRow["NST_NB"].ToString().Trim();
                return;
            }

            if (_propertyName == "NST_TYP_ICON")
            {
                // The trimmed icon value becomes the image key of the type cell, and Invalidate
                // asks for the node to be redrawn.
                string imageKey = stockViewRow.NST_TYP_ICON.ToString().Trim();
                typeCell.Images.ImageKey = imageKey;
                this.Invalidate();
                return;
            }

            if (_propertyName == "NST_LOCK")
            {
                // Lock value "1" selects image index 8, "2" selects 10, and any other value,
                // including an empty one, sets -1.
                if (stockViewRow["NST_LOCK"].ToString().Trim() == "1")
                    lockCell.Images.ImageIndex = 8;
                else if (stockViewRow["NST_LOCK"].ToString().Trim() == "2")
                    lockCell.Images.ImageIndex = 10;
                else
                    lockCell.Images.ImageIndex = -1;

                return;
            }

            if (_propertyName == "NSR_CUT_TO_LENGTH")
            {
                // Only the value "1" selects image index 9; anything else sets -1.
                if (stockViewRow["NSR_CUT_TO_LENGTH"].ToString().Trim() == "1")
                    cutToLengthCell.Images.ImageIndex = 9;
                else
                    cutToLengthCell.Images.ImageIndex = -1;

                return;
            }

            if (_propertyName == "NST_NB_USE")
            {
                usedQuantityCell.Text = stockViewRow["NST_NB_USE"].ToString().Trim();
                return;
            }

            if (_propertyName == "PRJ_ID")
            {
                // With a project table, the PRJ_ID key is looked up and the trimmed project name
                // is shown. If the table is missing or holds no such key, the raw identifier is
                // shown, with an empty string passed as the fallback.
                if (projectTable != null)
                {
                    NormeLin.Base.Project.Project_Row r = projectTable.FindPrimaryKey(stockViewRow["PRJ_ID"]);
                    if (r != null)
                        projectCell.Text = r.COM_NAM.ToString().Trim();
                    else
                        projectCell.Text = stockViewRow["PRJ_ID"].ToStringValue(string.Empty);
                }
                else
                    projectCell.Text = stockViewRow["PRJ_ID"].ToStringValue(string.Empty);

                return;
            }

            if (_propertyName == "WST_ID")
            {
                // Same lookup-or-identifier rule as the project cell, using the drawing table and
                // its name column.
                if (drawingTable != null)
                {
                    Drawing_Row r = drawingTable.FindPrimaryKey(stockViewRow["WST_ID"]);
                    if (r != null)
                        drawingCell.Text = r.DWG_NAM.ToString().Trim();
                    else
                        drawingCell.Text = stockViewRow["WST_ID"].ToStringValue(string.Empty);
                }
                else
                    drawingCell.Text = stockViewRow["WST_ID"].ToStringValue(string.Empty);

                return;
            }

            if (_propertyName == "NST_WEI")
            {
                // Weight uses weightConverter, which takes the same display unit as the length
                // converter but is typed for weights.
                weightCell.Text = weightConverter.SetVal(stockViewRow["NST_WEI"].ToDouble(0d));
                return;
            }

            if (_propertyName == "NSR_CASTING_NUMBER")
            {
                castingCell.Text = stockViewRow["NSR_CASTING_NUMBER"].ToString().Trim();
                return;
            }

            // These two branches apply only without storage management, matching the binding
            // chosen in the constructor.
            if (!storageManagement && _propertyName == "NST_ST_DISPLAY")
            {
                storageCell.Text = stockViewRow["NST_ST_DISPLAY"].ToStringValue(string.Empty).Trim();
                return;
            }

            if (!storageManagement && _propertyName == "NST_LOCA_DISPLAY")
            {
                locationCell.Text = stockViewRow["NST_LOCA_DISPLAY"].ToStringValue(string.Empty).Trim();
                return;
            }

            // With storage management, the storage and location cells show names from their tables
            // and fall back to the raw identifier, as for projects.
            if (storageManagement && _propertyName == "STR_ID")
            {
                if (storageTable != null)
                {
                    NormeLin.Base.Storage.Storage_Row r = storageTable.FindPrimaryKey(stockViewRow["STR_ID"]);
                    if (r != null)
                        storageCell.Text = r.STR_NAM.ToString().Trim();
                    else
                        storageCell.Text = stockViewRow["STR_ID"].ToStringValue(string.Empty);
                }
                else
                    storageCell.Text = stockViewRow["STR_ID"].ToStringValue(string.Empty);
                return;
            }

            if (storageManagement && _propertyName == "LOC_ID")
            {
                if (locationTable != null)
                {
                    NormeLin.Base.Location.Location_Row r = locationTable.FindPrimaryKey(stockViewRow["LOC_ID"]);
                    if (r != null)
                        locationCell.Text = r.LOC_NAM.ToString().Trim();
                    else
                        locationCell.Text = stockViewRow["LOC_ID"].ToStringValue(string.Empty);
                }
                else
                    locationCell.Text = stockViewRow["LOC_ID"].ToStringValue(string.Empty);
                return;
            }

            if (_propertyName == "NST_COMMENT_1")
            {
                comment1Cell.Text = stockViewRow["NST_COMMENT_1"].ToString().Trim();
                return;
            }

            if (_propertyName == "NST_COMMENT_2")
            {
                comment2Cell.Text = stockViewRow["NST_COMMENT_2"].ToString().Trim();
                return;
            }

            if (_propertyName == "NSR_COMMENT_3")
            {
                comment3Cell.Text = stockViewRow["NSR_COMMENT_3"].ToString().Trim();
                return;
            }

            if (_propertyName == "NSR_NEXT_ROLLING_DATE")
            {
                // Null and DBNull give an empty cell. Any other value is converted and formatted
                // with a pattern built from the short date pattern of Variables.Culture.
                if (!stockViewRow["NSR_NEXT_ROLLING_DATE"].IsNullOrDbNull())
                    nextRollingDateCell.Text = stockViewRow["NSR_NEXT_ROLLING_DATE"].ToDateTime(true).ToString(string.Format("d {0}", Variables.Culture.DateTimeFormat.ShortDatePattern));
                else
                    nextRollingDateCell.Text = string.Empty;
                return;
            }

            if (_propertyName == "NSR_FUTURE_ROLLING_DATE")
            {
                // Same null handling and formatting as the next rolling date.
                if (!stockViewRow["NSR_FUTURE_ROLLING_DATE"].IsNullOrDbNull())
                    futureRollingDateCell.Text = stockViewRow["NSR_FUTURE_ROLLING_DATE"].ToDateTime(true).ToString(string.Format("d {0}", Variables.Culture.DateTimeFormat.ShortDatePattern));
                else
                    futureRollingDateCell.Text = string.Empty;
                return;
            }

            if (_propertyName == "NSR_RECEIPTION_DATE")
            {
                // Same null handling and formatting as the other two date cells.
                if (!stockViewRow["NSR_RECEIPTION_DATE"].IsNullOrDbNull())
                    receptionDateCell.Text = stockViewRow["NSR_RECEIPTION_DATE"].ToDateTime(true).ToString(string.Format("d {0}", Variables.Culture.DateTimeFormat.ShortDatePattern));
                else
                    receptionDateCell.Text = string.Empty;
                return;
            }

            if (_propertyName == "BCOM_NAME")
            {
                orderCell.Text = stockViewRow["BCOM_NAME"].ToString().Trim();
                return;
            }

            if (_propertyName == "SPL_CODE")
            {
                supplierCell.Text = stockViewRow["SPL_CODE"].ToString().Trim();
                return;
            }

            if (_propertyName == "NST_CERTIF")
            {
                certificateCell.Text = stockViewRow["NST_CERTIF"].ToString().Trim();
                return;
            }

            if (_propertyName == "CTY_ID")
            {
                // Country follows the same lookup-or-identifier rule as projects, using the
                // country name column.
                if (countryTable != null)
                {
                    NormeLin.Base.Country.Country_Row r = countryTable.FindPrimaryKey(stockViewRow["CTY_ID"]);
                    if (r != null)
                        countryCell.Text = r.CTY_NAM.ToString().Trim();
                    else
                        countryCell.Text = stockViewRow["CTY_ID"].ToStringValue(string.Empty);
                }
                else
                    countryCell.Text = stockViewRow["CTY_ID"].ToStringValue(string.Empty);
                return;
            }

            if (_propertyName == "NSR_EXT_REF")
            {
                externalReferenceCell.Text = stockViewRow["NSR_EXT_REF"].ToString().Trim();
                return;
            }

            if (_propertyName == "NSR_EXTERNAL_LENGTH")
            {
                // External length is shown in the same unit and precision as the main length, so a
                // unit change refreshes it too.
                externalLengthCell.Text = lengthConverter.SetVal(stockViewRow["NSR_EXTERNAL_LENGTH"].ToDouble(0d));
                return;
            }

            if (_propertyName == "NSR_PRIORITY")
            {
                // Priority is read through ToTrim instead of ToString().Trim(), unlike the other
                // text cells.
                priorityCell.Text = stockViewRow["NSR_PRIORITY"].ToTrim();
                return;
            }
        }

        /// <summary>
        /// Rafraichissement de la ligne
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void UpdateBinding(string propertyName = null)
        {
            // Refreshes started by the constructor or the event handler go through here.
            // RefreshCell is wrapped in a MethodInvoker and handed to the MultiThreading helper,
            // which decides where it runs. The lambda captures propertyName, so each call
            // refreshes exactly the name it was given, and being virtual lets a derived node add
            // its own handling.
            multiThreading.InvokeMethod(new MethodInvoker(() => RefreshCell(propertyName)));
        }

        /// <summary>
        /// Désallocation des resources utilisés
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Detaching the handler removes the row's event reference to this node, and clearing
            // the field makes StockViewRow return null afterwards. The null check lets Dispose run
            // more than once without touching the row again.
            if (stockViewRow != null)
            {
                stockViewRow.PropertyChanged -= StockViewRow_PropertyChanged;
                stockViewRow = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Retourne le texte d'un node Stock puis retourn le texte correspondant
        /// </summary>
        /// <param name="tvStock"></param>
        /// <param name="stockViewRow"></param>
        /// <returns></returns>
        public static string GetText(TvStock tvStock, StockViewRow stockViewRow)
        {
            // Both arguments are required. The lookups below read the tree's profile, material and
            // treatment tables.
            if (tvStock == null || stockViewRow == null) throw new ArgumentNullException();

            string profile = "", material = "", treatment = "";
            // A profile id of 0 or below leaves the profile part empty; 0 is also what the
            // conversion yields as its passed fallback.
            int profileId = stockViewRow.PRF_ID_DISPLAY.ToInt32(0);
            if (profileId > 0)
                profile = tvStock.ProfileTable.FindPrimaryKey(profileId).PRF_NAM.ToString().Trim();

            material = "";
            // The material name is looked up only when MAT_ID is not null, not DBNull, not an
            // empty string and not the text "(null)"; otherwise it stays empty.
            if (!CompareFunctions.NullOrDbNull(stockViewRow.MAT_ID))
            {
                if (((object)stockViewRow.MAT_ID).ToString() != "")
                {
                    if (((object)stockViewRow.MAT_ID).ToString() != "(null)")
                        material = tvStock.MaterialTable.FindPrimaryKey(stockViewRow.MAT_ID).MAT_NAM.ToString().Trim();
                }
            }

            treatment = "";
            // Treatment follows the same rules, using TRT_ID and the treatment table.
            if (!CompareFunctions.NullOrDbNull(stockViewRow.TRT_ID))
            {
                if (((object)stockViewRow.TRT_ID).ToString() != "")
                {
                    if (((object)stockViewRow.TRT_ID).ToString() != "(null)")
                        treatment = tvStock.TreatmentTable.FindPrimaryKey(stockViewRow.TRT_ID).TRT_NOM.ToString().Trim();
                }
            }

            // The tree's grouping flags choose which names follow the profile, which always comes
            // first. For example, with profile P1 and material M1, DistinctMaterial on and
            // DistinctTreatment off gives "P1 M1". An empty name still keeps its separating space,
            // so both flags on with no material gives "P1  T1".
            if (tvStock.DistinctMaterial && tvStock.DistinctTreatment)
                return string.Format("{0} {1} {2}", profile, material, treatment);

            if (!tvStock.DistinctMaterial && tvStock.DistinctTreatment)
                return string.Format("{0} {2}", profile, material, treatment);

            if (tvStock.DistinctMaterial && !tvStock.DistinctTreatment)
                return string.Format("{0} {1}", profile, material, treatment);

            if (!tvStock.DistinctMaterial && !tvStock.DistinctTreatment)
                return string.Format("{0}", profile, material, treatment);

            return null;
        }
    }
}
