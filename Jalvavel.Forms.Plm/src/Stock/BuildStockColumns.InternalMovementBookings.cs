/*
 * Builds the column layouts of several stock grids. Each builder takes an SP_DataGridView, often
 * assigns its Function first, then appends columns in a fixed order and binds each one through
 * DataPropertyName to a property of the bound rows. The Get...Function helpers start from
 * Function.ReadOnlyFunction and then set the creation, deletion and modification flags. Builders
 * only append columns and never clear them, so they expect a grid that has no columns yet. Measure
 * columns take their unit from the caller through GetDisplayUnit or from Param.Unite.
 */
using System;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ElnoRa;
    using ValvoNia.Base;
    using ZalneBex.ProjectManager;

    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Lays out the internal movement booking grid in this order: inventory date, destination
        /// code, origin quantity and destination quantity. The grid gets the Function from
        /// GetInternalMovementBookingsFunction, with EditGrid on and CanEditGrid off.
        /// destinationQuantityColumnName sets the Name of the last column, so callers can look its
        /// cells up by a name of their choosing.
        /// </summary>
        internal static void InternalMovementBookings(SP_DataGridView dgv, ImageList ilCheckBoxImages,
            string destinationQuantityColumnName)
        {
            dgv.Function = GetInternalMovementBookingsFunction();
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;

            // Inventaire
            DataGridViewColumn dgvcStockInventoryDate = SP_DataGridViewColumn.AddTextBoxColumn("StockInventoryDate", "Date d'inventaire (*)");
            dgvcStockInventoryDate.DataPropertyName = "StockInventoryDate";
            dgv.Columns.Add(dgvcStockInventoryDate);

            // Action 
            DataGridViewColumn dgvcTaskS_Code = SP_DataGridViewColumn.AddTextBoxColumn("TS_Code", "Destination (*)");
            dgvcTaskS_Code.DataPropertyName = "TS_Code";
            dgv.Columns.Add(dgvcTaskS_Code);

            // Appro d
            DataGridViewColumn dgvcQuantity = SP_DataGridViewColumn.AddTextBoxColumn("QuantityAppro",
                "Quantité origine (*)");
            // The header passed to the factory is overwritten with the result of
            // Traduction.TradWord for the same text.
            dgvcQuantity.HeaderText = Traduction.TradWord("Quantité origine (*)");
            dgvcQuantity.DataPropertyName = "QuantityAppro";
            dgvcQuantity.Name = "QuantityAppro";
            dgvcQuantity.Width = 75;
            dgv.Columns.Add(dgvcQuantity);

            // The destination column is created with the origin column's name and header. Its
            // header, binding and Name are then all reassigned, so only the values set below
            // remain, and it binds to QuantityDestination rather than QuantityAppro.
            DataGridViewColumn dgvcQuantityAppro =
                SP_DataGridViewColumn.AddTextBoxColumn("QuantityAppro", "Quantité origine (*)");
            dgvcQuantityAppro.HeaderText = Traduction.TradWord("Quantité destination");
            dgvcQuantityAppro.DataPropertyName = "QuantityDestination";
            // Example: with a null name the column is called "QuantityDestination", and with
            // "QtyDest" it is called "QtyDest". In both cases it still binds to
            // QuantityDestination.
            dgvcQuantityAppro.Name = destinationQuantityColumnName ?? "QuantityDestination";
            dgvcQuantityAppro.Width = 75;
            dgv.Columns.Add(dgvcQuantityAppro);
        }

        /// <summary>
        /// Sets creation, deletion and modification all to the negation of readOnly. The default
        /// false grants all three, and true clears all three on top of ReadOnlyFunction.
        /// </summary>
        internal static Function GetStockMovementProjectsFunction(bool readOnly = false)
        {
            Function function = Function.ReadOnlyFunction();
            function.bCreation = !readOnly;
            function.bDelete = !readOnly;
            function.bModification = !readOnly;

            return function;
        }

        /// <summary>
        /// Builds the editable project grid. The project column is a combo box filled from
        /// projects, where each item's ValueMember property is the stored value and its
        /// DisplayMember property is the shown text. A mission note column follows. The New button
        /// in the bar is hidden even though the default Function allows creation.
        /// </summary>
        internal static void StockMovementProjects(
            SP_DataGridView dgv,
            List<IProjectDto> projects,
            Unite displayUnit = Unite.None)
        {
            dgv.Function = GetStockMovementProjectsFunction();
            dgv.EnableButtonNewInBar = false;
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;
            // The caller's unit, Unite.None by default, goes through GetDisplayUnit, and the note
            // column shows the returned unit.
            displayUnit = GetDisplayUnit(displayUnit);

            // nom du projet
            DataGridViewColumn dgvcVald_ProjectName = SP_DataGridViewColumn.AddComboBoxColumn(
                "Vald_ProjectName",
                "Dossier",
                projects,
                "ValueMember",
                "DisplayMember",
                DataGridViewComboBoxDisplayStyle.DropDownButton);
            dgvcVald_ProjectName.DataPropertyName = "Vald_ProjectName";
            dgv.Columns.Add(dgvcVald_ProjectName);

            // note de missions
            SPTextBoxMesureColumn dgvcMissionNote = SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "MissionNote",
                "Note");
            dgvcMissionNote.HeaderText = Traduction.TradWord("Note");
            dgvcMissionNote.DataPropertyName = "Note";
            // The note is shown as a length in displayUnit with its unit appended. VideSiZero is
            // true here but false in the read-only overload.
            dgvcMissionNote.VideSiZero = true;
            dgvcMissionNote.Unite = displayUnit;
            dgvcMissionNote.Type = MeasurementType.Length;
            dgvcMissionNote.AffichageUnite = true;
            dgv.Columns.Add(dgvcMissionNote);
        }

        /// <summary>
        /// Builds the read-only project grid. There is no project list, so code, label and
        /// description are plain text columns. These are followed by a mission note column that is
        /// itself marked ReadOnly. Passing true to GetStockMovementProjectsFunction clears
        /// creation, deletion and modification.
        /// </summary>
        internal static void StockMovementProjects(
            SP_DataGridView dgv,
            Unite displayUnit = Unite.None)
        {
            dgv.Function = GetStockMovementProjectsFunction(true);
            // The caller's unit is resolved the same way as in the editable overload.
            displayUnit = GetDisplayUnit(displayUnit);

            // code projet
            DataGridViewColumn dgvcVald_ProjectName =
                SP_DataGridViewColumn.AddTextBoxColumn(
                    "Vald_ProjectName",
                    "Code projet");
            dgvcVald_ProjectName.DataPropertyName = "Vald_ProjectName";
            dgv.Columns.Add(dgvcVald_ProjectName);

            // nom du projet
            DataGridViewColumn dgvcVald_ProjectLabel =
                SP_DataGridViewColumn.AddTextBoxColumn(
                    "Vald_ProjectLabel",
                    "Nom du projet");
            dgvcVald_ProjectLabel.HeaderText = Traduction.TradWord("Nom du projet");
            dgvcVald_ProjectLabel.DataPropertyName = "Vald_ProjectLabel";
            dgv.Columns.Add(dgvcVald_ProjectLabel);

            DataGridViewColumn dgvcVald_ProjectDescription =
                SP_DataGridViewColumn.AddTextBoxColumn(
                    "Vald_ProjectDescription",
                    "Description");
            dgvcVald_ProjectDescription.HeaderText = Traduction.TradWord("Description");
            dgvcVald_ProjectDescription.DataPropertyName = "Vald_ProjectDescription";
            dgv.Columns.Add(dgvcVald_ProjectDescription);

            // note de mission
            SPTextBoxMesureColumn dgvcMissionNote = SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "MissionNote",
                "Mission");
            dgvcMissionNote.HeaderText = Traduction.TradWord("Mission");
            dgvcMissionNote.VideSiZero = false;
            dgvcMissionNote.Unite = displayUnit;
            dgvcMissionNote.Type = MeasurementType.Length;
            dgvcMissionNote.AffichageUnite = true;
            // ReadOnly is set on this column only; the text columns above rely on the Function
            // flags instead.
            dgvcMissionNote.ReadOnly = true;
            dgvcMissionNote.DataPropertyName = "Note";
            dgv.Columns.Add(dgvcMissionNote);
        }

        /// <summary>
        /// Clears the three flags explicitly after ReadOnlyFunction, so the result has creation,
        /// deletion and modification off whatever ReadOnlyFunction sets.
        /// </summary>
        internal static Function GetStockArticleTrackingsFunction()
        {
            Function function = Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = false;

            return function;
        }

        /// <summary>
        /// Builds the movement history grid for an article. Its columns are date, action,
        /// destination, value, comment, operator, folder, project label and location, all as text
        /// columns under the read-only Function.
        /// </summary>
        internal static void StockArticleTrackings(SP_DataGridView dgv)
        {
            dgv.Function = GetStockArticleTrackingsFunction();

            DataGridViewColumn dgvcStockDate = SP_DataGridViewColumn.AddTextBoxColumn(
                "StockDate",
                "Date");
            dgvcStockDate.HeaderText = Traduction.TradWord("Date");
            dgvcStockDate.DataPropertyName = "StockDate";
            dgvcStockDate.Name = "StockDate";
            dgv.Columns.Add(dgvcStockDate);

            DataGridViewColumn dgvcStockAction = SP_DataGridViewColumn.AddTextBoxColumn("StockAction",
                "Action");
            dgvcStockAction.HeaderText = Traduction.TradWord("Action");
            dgvcStockAction.DataPropertyName = "StockAction";
            dgvcStockAction.Name = "StockAction";
            dgv.Columns.Add(dgvcStockAction);

            DataGridViewColumn dgvcTaskS_Code =
                SP_DataGridViewColumn.AddTextBoxColumn(
                    "TS_Code",
                    "Destination");
            dgvcTaskS_Code.DataPropertyName = "TS_Code";
            dgvcTaskS_Code.Name = "TS_Code";
            dgv.Columns.Add(dgvcTaskS_Code);

            // The value column is created as StockValue, binds to StockSupInf and is renamed
            // "qte", so code that reads its cells by name must use "qte".
            DataGridViewColumn dgvcStockSupInf =SP_DataGridViewColumn.AddTextBoxColumn("StockValue", "Valeur");
            dgvcStockSupInf.HeaderText = Traduction.TradWord("Valeur");
            dgvcStockSupInf.DataPropertyName = "StockSupInf";
            dgvcStockSupInf.Name = "qte";
            dgv.Columns.Add(dgvcStockSupInf);

            DataGridViewColumn dgvcStockComment =
                SP_DataGridViewColumn.AddTextBoxColumn("StockComment", "Commentaire");
            dgvcStockComment.HeaderText = Traduction.TradWord("Commentaire");
            dgvcStockComment.DataPropertyName = "StockComment";
            dgvcStockComment.Name = "StockComment";
            dgv.Columns.Add(dgvcStockComment);

            DataGridViewColumn dgvcOperator =
                SP_DataGridViewColumn.AddTextBoxColumn("StockValidationContact", "Opérateur");
            dgvcOperator.DataPropertyName = "StockValidationContact";
            // The operator column binds to StockValidationContact but is named "User", which is
            // the name to use for cell lookups.
            dgvcOperator.Name = "User";
            dgv.Columns.Add(dgvcOperator);

            DataGridViewColumn dgvcStockFolder =
                SP_DataGridViewColumn.AddTextBoxColumn("StockInventoryFolderIP", "Dossier");
            dgvcStockFolder.DataPropertyName = "StockInventoryFolderIP";
            dgvcStockFolder.Name = "StockInventoryFolderIP";
            dgv.Columns.Add(dgvcStockFolder);

            DataGridViewColumn dgvcStockFolderLabel =
                SP_DataGridViewColumn.AddTextBoxColumn("StockInventoryFolderLabel", "Projet");
            dgvcStockFolderLabel.HeaderText = Traduction.TradWord("Projet");
            dgvcStockFolderLabel.DataPropertyName = "StockInventoryFolderLabel";
            dgvcStockFolderLabel.Name = "StockInventoryFolderLabel";
            dgv.Columns.Add(dgvcStockFolderLabel);

            DataGridViewColumn dgvcStockLocation =
                SP_DataGridViewColumn.AddTextBoxColumn("StockLocation", "Emplacement");
            dgvcStockLocation.HeaderText = Traduction.TradWord("Emplacement");
            dgvcStockLocation.DataPropertyName = "StockLocation";
            dgvcStockLocation.Name = "StockLocation";
            dgv.Columns.Add(dgvcStockLocation);
        }
        
        /// <summary>
        /// Builds the tracking list. It never assigns dgv.Function, so the grid keeps whatever
        /// Function it already has. The columns are type, date, project label, destination,
        /// article, quantity, expected quantity, an optional folder, length, status and comment.
        /// </summary>
        internal static void Trackings(SP_DataGridView dgv, bool isProductManagementEnabled)
        {
            DataGridViewColumn dgvcTypeDemand = SP_DataGridViewColumn.AddTextBoxColumn("CreationType", "Type");
            dgvcTypeDemand.HeaderText = Traduction.TradWord("Type");
            dgvcTypeDemand.DataPropertyName = "CreationType";
            dgv.Columns.Add(dgvcTypeDemand);

            DataGridViewColumn dgvcCreationDate = SP_DataGridViewColumn.AddTextBoxColumn("CreationDate", "Date");
            dgvcCreationDate.HeaderText = Traduction.TradWord("Date");
            dgvcCreationDate.DataPropertyName = "CreationDate";
            dgv.Columns.Add(dgvcCreationDate);

            DataGridViewColumn dgvcVald_ProjectLabel =
                SP_DataGridViewColumn.AddTextBoxColumn("StockInventoryFolderLabel",
                    "Projet");
            dgvcVald_ProjectLabel.DataPropertyName = "StockInventoryFolderLabel";

            dgv.Columns.Add(dgvcVald_ProjectLabel);

            // Action 
            DataGridViewColumn dgvcTaskS_Code = SP_DataGridViewColumn.AddTextBoxColumn("TS_LabelCode", "Destination");
            dgvcTaskS_Code.DataPropertyName = "TS_LabelCode";
            dgv.Columns.Add(dgvcTaskS_Code);

            DataGridViewColumn dgvcArticleCode = SP_DataGridViewColumn.AddTextBoxColumn("ArticleCode", "Article");
            dgvcArticleCode.DataPropertyName = "ArticleCode";
            dgv.Columns.Add(dgvcArticleCode);

            // The quantity columns are unit measures shown in Param.Unite with the unit appended.
            // They are read-only and stay visible at zero because VideSiZero is false.
            SPTextBoxMesureColumn dgvcQuantity =
                SP_DataGridViewColumn.AddTextBoxMesureColumn("Quantity", "Quantité");
            dgvcQuantity.HeaderText = Traduction.TradWord("Quantité");
            dgvcQuantity.VideSiZero = false;
            dgvcQuantity.Unite = Param.Unite;
            dgvcQuantity.Type = MeasurementType.Unitaire;
            dgvcQuantity.AffichageUnite = true;
            dgvcQuantity.ReadOnly = true;
            dgvcQuantity.Name = "Quantity";
            dgvcQuantity.DataPropertyName = "Quantity";
            dgv.Columns.Add(dgvcQuantity);

            // The expected quantity column is named ExpectedQuantity but binds to
            // QuantityToDeliver. It shares the translated header "Quantité" with the column above.
            SPTextBoxMesureColumn dgvcExpectedQuantity =
                SP_DataGridViewColumn.AddTextBoxMesureColumn("ExpectedQuantity", "Quantité");
            dgvcExpectedQuantity.HeaderText = Traduction.TradWord("Quantité");
            dgvcExpectedQuantity.VideSiZero = false;
            dgvcExpectedQuantity.Unite = Param.Unite;
            dgvcExpectedQuantity.Type = MeasurementType.Unitaire;
            dgvcExpectedQuantity.AffichageUnite = true;
            dgvcExpectedQuantity.ReadOnly = true;
            dgvcExpectedQuantity.Name = "ExpectedQuantity";
            dgvcExpectedQuantity.DataPropertyName = "QuantityToDeliver";
            dgv.Columns.Add(dgvcExpectedQuantity);

            // projet
            if (isProductManagementEnabled)
            {
                DataGridViewColumn dgvcStockInventoryFolderIP =
                    SP_DataGridViewColumn.AddTextBoxColumn("StockInventoryFolderIP",
                        "Dossier");
                dgvcStockInventoryFolderIP.DataPropertyName = "StockInventoryFolderIP";
                dgv.Columns.Add(dgvcStockInventoryFolderIP);
            }

            // The length is treated as MeasurementType.Length, unlike the two quantities, but uses
            // the same Param.Unite and read-only settings.
            SPTextBoxMesureColumn dgvcLength =
                SP_DataGridViewColumn.AddTextBoxMesureColumn("Length", "Longueur");
            dgvcLength.HeaderText = Traduction.TradWord("Longueur");
            dgvcLength.VideSiZero = false;
            dgvcLength.Unite = Param.Unite;
            dgvcLength.Type = MeasurementType.Length;
            dgvcLength.AffichageUnite = true;
            dgvcLength.ReadOnly = true;
            dgvcLength.Name = "Length";
            dgvcLength.DataPropertyName = "Length";
            dgv.Columns.Add(dgvcLength);

            DataGridViewColumn dgvcStatus = SP_DataGridViewColumn.AddTextBoxColumn("Status", "Statut");
            dgvcStatus.HeaderText = Traduction.TradWord("Statut");
            dgvcStatus.DataPropertyName = "Status";
            dgvcStatus.Name = "Status";
            dgv.Columns.Add(dgvcStatus);

            DataGridViewColumn dgvcComment = SP_DataGridViewColumn.AddTextBoxColumn("Comment", "Commentaire");
            dgvcComment.HeaderText = Traduction.TradWord("Commentaire");
            dgvcComment.DataPropertyName = "Comment";
            dgvcComment.Name = "Comment";
            dgv.Columns.Add(dgvcComment);
        }

        /// <summary>
        /// Grants creation, deletion and modification on top of ReadOnlyFunction, the opposite of
        /// GetStockArticleTrackingsFunction.
        /// </summary>
        internal static Function GetMultipleTrackingsFunction()
        {
            Function function = Function.ReadOnlyFunction();
            function.bCreation = true;
            function.bDelete = true;
            function.bModification = true;

            return function;
        }
    }
}
