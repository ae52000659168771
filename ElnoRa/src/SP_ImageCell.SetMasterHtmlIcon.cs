/*
 * Maps a grid cell's raw string value to an icon or image and a translated tooltip, with one
 * static routine per kind of column, and writes the results straight into the CellValueInfo it
 * receives. Each routine compares StringValue against fixed literals using C# string equality, so
 * matching is exact and case-sensitive. In most routines a value that matches nothing leaves the
 * existing icon and tooltip as they were. Two public helpers turn an integer state into an Icon
 * and a text, and SetPrioritySetStockIcon feeds both of them the cell's string converted to a
 * number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.NormeLinGridView;

namespace ElnoRa {
    /// <summary>
    ///     La cellule de l'image de SP
    /// </summary>
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip {

        /// <summary>
        /// Définit l'icône du masterHtml
        /// </summary>
        private static void SetMasterHtmlIcon(CellValueInfo a) {
            // Only "OriginalMaster" gets an icon; every other value, including null because ==
            // does not throw on null, falls to the else branch, which sets the sketch tooltip and
            // leaves Ico holding whatever it had before.
            if (a.StringValue == "OriginalMaster") {
                a.Ico = Resources.LISTS_TABS_Part_with_drawing_CAM;
                a.ToolTipText = Traduction.TradWord("Page maître HTML Originale");
            }

            else {
                a.ToolTipText = Traduction.TradWord("Page maître HTML Esquisse");
            }
        }

        /// <summary>
        /// Définit l'icône du masterPart
        /// </summary>
        private static void SetMasterPartIcon(CellValueInfo a) {
            // Two values are recognised here; any other value, including null, leaves both Ico and
            // ToolTipText unchanged.
            if (a.StringValue == "OriginalMaster") {
                a.Ico = Resources.LISTS_TABS___Master_part;
                a.ToolTipText = Traduction.TradWord("Pièce maître Originale");
            }
            else if (a.StringValue == "SynthèseMaster") {
                a.Ico = Resources.MasterPartBoth;
                a.ToolTipText = Traduction.TradWord("Pièce maître Originale");
            }
        }

        /// <summary>
        /// Définit l'icône du logoEtat
        /// </summary>
        private static void SetLogoEtatIcon(CellValueInfo a) {
            // Matching is exact, so a lower-case "active" matches neither branch and the cell
            // keeps its previous icon and tooltip.
            if (a.StringValue == "DESACTIVE") {
                a.Ico = Resources.GrayNormal;
                a.ToolTipText = Traduction.TradWord("Désactivé");
            }
            else if (a.StringValue == "ACTIVE") {
                a.Ico = Resources.Activate16_16;
                a.ToolTipText = Traduction.TradWord("Activé");
            }
        }

        /// <summary>
        /// Définit l'icône d'un STOCK type
        /// </summary>
        private static void SetTypeIcon(CellValueInfo a) {
            // The first branch takes its icon from the ValvoNia.Base stock-type images, while the
            // other three cases read from the local Resources.
            if (a.StringValue == "OnlyVit") {
                a.Ico = ValvoNia.Base.TradCombos.StockTypeImage.Stock2Stock16x16;
                a.ToolTipText = Traduction.TradWord("Electronique non certifié");
            }
            else if (a.StringValue == "cshape") {
                a.Ico = Resources.Information16x16;
                a.ToolTipText = Traduction.TradWord("Electronique certifié");
            }
            else if (a.StringValue == "part") {
                a.Ico = Resources.LISTS_TABS___Part_Component;
                a.ToolTipText = Traduction.TradWord("Pièce");
            }
            else if (a.StringValue == "Bundle") {
                a.Ico = Resources.Bundle;
                a.ToolTipText = Traduction.TradWord("Ensemble");
            }

        }

        /// <summary>
        /// Définit l'icône d'un niveau de STOCK
        /// </summary>
        private static void SetStockLevelIcon(CellValueInfo a) {
            // "part" is also recognised by SetTypeIcon but maps to a different resource here, so
            // the same value renders differently depending on which routine the column uses.
            if (a.StringValue == "CerCom") {
                a.Ico = Resources.nesting_small_black;
                a.ToolTipText = Traduction.TradWord("Certifié");
            }
            else if (a.StringValue == "prod") {
                a.Ico = Resources.About;
                a.ToolTipText = Traduction.TradWord("Produit");
            }
            else if (a.StringValue == "part") {
                a.Ico = Resources.part_small;
                a.ToolTipText = Traduction.TradWord("Pièce");
            }
        }

        /// <summary>
        /// Définit l'icône du rafraichissement du STOCK
        /// </summary>
        private static void SetRefreshStockIconText(CellValueInfo a) {
            // Values "0", "1" and "2" select a state image, and the tooltip is the column's header
            // text rather than a translated word, so all three states show the same tooltip.
            if (a.StringValue == "0") {
                var obj = a.ImageColumn;
                // The integer key and a lambda are handed to the column, and the resource getter
                // runs only when the column invokes that lambda.
                a.Ico = obj.GetFromCache(0, () => Resources.OkState);
               
                a.ToolTipText = a.ImageColumn.HeaderText;
            }
            else if (a.StringValue == "1") {
                var obj = a.ImageColumn;
                a.Ico = obj.GetFromCache(1, () => Resources.WarningState);
              
                a.ToolTipText = a.ImageColumn.HeaderText;
            }
            else if (a.StringValue == "2") {
                var obj = a.ImageColumn;
                a.Ico = obj.GetFromCache(2, () => Resources.ErrorState);
                a.ToolTipText = a.ImageColumn.HeaderText;
            }
        }                    

        /// <summary>
        /// Définit l'icône d'archivage
        /// </summary>
        private static void SetArchiveIcon(CellValueInfo a) {
            // This routine writes Image rather than Ico; values other than "0" and "1" leave both
            // fields untouched.
            if (a.StringValue == "0") {
                a.ToolTipText = Traduction.TradWord("Non archivé");
                a.Image = Resources.Archivage_archive;
            }
            else if (a.StringValue == "1") {
                a.Image = Resources.Archivage_en_cours;
                a.ToolTipText = Traduction.TradWord("Archivage en cours");
            }
        }       

        /// <summary>
        /// Définit l'icône du nesting
        /// </summary>
        private static void SetNestingIconText(CellValueInfo a) {
            if (a.StringValue == "nesting") {
                a.Ico = Resources.Nester_16x16;
                a.ToolTipText = Traduction.TradWord("Mise en plaque");
            }
            else if (a.StringValue == "MIS_EN_CARTOUCHE" || a.StringValue == "CARTOUCHE") {
                a.Ico = Resources.PathFinder_16x16;
                a.ToolTipText = Traduction.TradWord("Mise en cartouche");
            }
            else if (a.StringValue == "DOCUMENT_DE_PROJET") {
                a.Ico = Resources.DocViewer_16x16;
                a.ToolTipText = Traduction.TradWord("Document de projet");
            }
        }

        /// <summary>
        /// Définit l'icône de mis en tole
        /// </summary>
        private static void SetMisEnToleIcon(CellValueInfo a) {
            // Only one value is recognised, and anything else leaves the cell's icon and tooltip
            // as they were.
            if (a.StringValue == "MIS_EN_TOLE") {
                a.Ico = Resources.mise_en_tole_control;
                a.ToolTipText = Traduction.TradWord("Mise en tôle");
            }
        }

        /// <summary>
        /// Définit l'icône du rafraichissement du STOCK
        /// </summary>
        public static Icon SetRefreshStockIcon(int nesDorrevik) {
            // Null is the result for every input other than 1 and 2, for example 0 or -1.
            Icon result = null;
            // The integer is compared through its string form: for nesDorrevik = 2, value is "2",
            // and the second branch returns Stock_Anomaly.
            var value = nesDorrevik.ToString();
            if (value.Equals("1")) {
                result = Resources.Stock_NextStep;
            }
            else if (value.Equals("2")) {
                result = Resources.Stock_Anomaly;
            }

            return result;

        }

        /// <summary>
        /// Définit le texte du rafraichissement du STOCK
        /// </summary>
        public static string SetRefreshStockText(int nesDorrevik) {
            // Uses the same 1 and 2 cases as SetRefreshStockIcon, so each icon stays paired with
            // its text; any other number yields an empty string.
            string result = string.Empty;
            var value = nesDorrevik.ToString();

            if (value.Equals("1")) {
                result = Traduction.TradWord("Programme nester à lancer");
            }
            else if (value.Equals("2")) {
                result = Traduction.TradWord("Erreur de calcul");
            }
            return result;
        }

        /// <summary>
        /// Définit l'icône et le texte de l'état du STOCK
        /// </summary>
        private static void SetPrioritySetStockIcon(CellValueInfo a) {
            // The string is converted twice, once for each helper, through the ToInt32 extension.
            // For "1" the cell gets Stock_NextStep and "Programme nester à lancer". For "0" Ico
            // becomes null and the tooltip becomes empty, which overwrites any earlier values.
            a.Ico = SetRefreshStockIcon(a.StringValue.ToInt32());
            a.ToolTipText = SetRefreshStockText(a.StringValue.ToInt32());
            
        }

        /// <summary>
        /// Définit l'icône de la priorité du stock
        /// </summary>
        private static void SetPriorityIcon(CellValueInfo a) {
            // The three literals are matched exactly, and an unmatched value leaves the cell's
            // icon and tooltip as they were.
            if (a.StringValue == "URGENTE") {
                a.Ico = Resources.PriorityHigh16x16;
                a.ToolTipText = Traduction.TradWord("Urgente");
            }
            else if (a.StringValue == "NORMALE") {
                a.Ico = Resources.PriorityNormal16x16;
                a.ToolTipText = Traduction.TradWord("Normale");
            }
            else if (a.StringValue == "FAIBLE") {
                a.Ico = Resources.PriorityLow16x16;
                a.ToolTipText = Traduction.TradWord("Basse");
            }
        }    
        
     }
}
