using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using Jalvavel.Forms;

namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        /// <summary>
        /// Analyse le contenu d'une ribbonbar et retire si elle est vide
        /// </summary>
        /// <param name="ribbonPanel">Contener de la ribbbonbar</param>
        /// <param name="ribbonBar">Ribbonbar à traiter</param>
        private void RemoveEmptyRibbonBar(RibbonPanel ribbonPanel, RibbonBar ribbonBar)
        {
            if (ribbonPanel != null && ribbonBar != null)
            {
                // A bar left with no items is hidden and removed from its panel so the ribbon
                // shows no empty group.
                if (ribbonBar.Items.Count == 0)
                {
                    ribbonBar.Visible = false;
                    ribbonPanel.Controls.Remove(ribbonBar);
                }
                else
                {
                    // Non-empty bars are laid out again so that their width fits the buttons added
                    // to them.
                    ribbonBar.RecalcLayout();
                    ribbonBar.Parent.PerformLayout();
                }
            }
        }

        /// <summary>
        /// Créer un button  à partir d'un DataRow
        /// </summary>
        private ButtonItem CreateButton(RibbonBar ribbon, DataRow row)
        {
            Icon icon = default(Icon);
            ButtonItem buttonItem = new ButtonItem();

            buttonItem.GlobalItem = true;
            buttonItem.Text = row[4].ToString().Trim();
            // The name joins the label with column 1, so two rows with the same label still get
            // different names.
            buttonItem.Name = row[4].ToString().Trim() + " - " + row[1].ToString();
            ribbon.Items.Add(buttonItem);
            bradavanButtonItem.Add(buttonItem);

            if (row[7] != DBNull.Value)
            {
                // Looks up the resource "img" followed by the trimmed column 7 value. If no such
                // resource exists, the button keeps its text and gets no image.
                icon = (Icon)Properties.Resources.ResourceManager.GetObject("img" + row[7].ToString().Trim());
                if (icon != null)
                {
                    buttonItem.Image = icon.ToBitmap();
                    buttonItem.ImagePosition = eImagePosition.Top;
                }
            }

            return buttonItem;
        }

        /// <summary>
        /// Créer un bouton pour le ribbon et le rajoute à sa ribbonbar
        /// </summary>
        /// <param name="ribbon">Ribbon à traiter</param>
        /// <param name="row">Enregisrement de la table des formulaires</param>
        /// <param name="handleClick">Permet d'indiquer si le clic du bouton est géré</param>
        private ButtonItem CreateRibbonButton(RibbonBar ribbon, DataRow row, bool handleClick)
        {
            ButtonItem buttonItem = CreateButton(ribbon, row);
            Function_Form function_Form = new Function_Form(row);

            if (function_Form.Function.ProtectKey != Features.NoFeature)
            {
                if (function_Form.Function.ProtectKey == Features.HackedFeature)
                {
                    buttonItem.Enabled = false;
                    buttonItem.Tooltip = "Licence invalide";
                }
                else
                {
                    // Only reached when ProtectKey is neither NoFeature nor HackedFeature. The
                    // indexer is given that key directly, so it is expected to contain every other
                    // protect key.
                    buttonItem.Enabled = VelviLor.Manager.CompleteFeatureInfoList[function_Form.Function.ProtectKey].IsValid;
                    if (!buttonItem.Enabled)
                    {
                        buttonItem.Tooltip = "Fonctionnalité non incluse dans la licence";
                    }
                    else if (row[23] != DBNull.Value && Convert.ToInt32(row[23]) == 1)
                    {
                        buttonItem.Enabled = false;
                        buttonItem.Tooltip = "Fonctionnalité désactivée";
                    }
                }

                // Disabled buttons go into disabledRibbonItems and are not recorded as usable functions. Only
                // enabled protected functions are added to the user's list.
                if (!buttonItem.Enabled)
                {
                    disabledRibbonItems.Add(buttonItem);
                }
                else
                {
                    CurrentUser.BradavanUserFunction.Add(function_Form.Function);
                }
            }
            else
            {
                CurrentUser.BradavanUserFunction.Add(function_Form.Function);
            }

            buttonItem.Tag = function_Form;

            if (handleClick)
            {
                buttonItem.Click += BtnItemClick;
            }

            return buttonItem;
        }
    }
}
