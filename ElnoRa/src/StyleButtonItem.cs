/*
 * Builds a menu button with one sub-item per ColorSchemePlm value and keeps the checked sub-item,
 * the SoftStyle property and the static Variables.SoftStyle in step. Every sub-item shares one
 * Command and carries its scheme as the command parameter, so running it sets SoftStyle. The
 * setter checks the matching sub-item, copies the value into Variables.SoftStyle and raises
 * PropertyChanged. Changes made elsewhere reach the button through Variables.SoftStyleChanged,
 * which is subscribed in the constructor and removed in Dispose. The setter's equality test stops
 * the round trip when the value written to Variables comes back through that event.
 */
using System;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using ValvoNia.UI;
using Variables = ValvoNia.UI.Variables;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ElnoRa.Properties;
using System.ComponentModel;
using ValvoNia.UI.Enums;
using ValvoNia.Base.Extensions;

namespace ElnoRa
{
    public class StyleButtonItem : ButtonItem, INotifyPropertyChanged
    {
        #region Fields

        private Command cCommand;
        /// <summary>
        /// Filled once by cAddStyleSubItem for each scheme and only read afterwards by
        /// cSetStyleButton.
        /// </summary>
        private Dictionary<ColorSchemePlm, ButtonItem> dItem = new Dictionary<ColorSchemePlm, ButtonItem>();
        private ColorSchemePlm dSoftStyle = ColorSchemePlm.Dean;

        #endregion

        #region Properties
        /// <summary>
        /// Hidden from the designer and not serialized, because the constructor takes the value
        /// from Variables at runtime.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Contoso-tools"), Description("Style de l'application."), DefaultValue(ColorSchemePlm.Dean)]
        public ColorSchemePlm SoftStyle
        {
            set
            {
                // Returning early on an equal value is what ends the loop through
                // Variables.SoftStyleChanged, and it also means no PropertyChanged is raised when
                // nothing changes.
                if (dSoftStyle != value)
                {
                    dSoftStyle = value;
                    cSetStyleButton(dSoftStyle);
                    cStyleChangedCommand();
                    OnPropertyChanged("SoftStyle");
                }
            }
            get
            {
                return dSoftStyle;
            }
        }

        #endregion

        #region Constructor

        public StyleButtonItem()
        {
            Name = "StyleItem";
            Text = "Apparence";
            ItemAlignment = eItemAlignment.Near;
            Icon = Resources.Style;
            FixedSize = new System.Drawing.Size(0, 0);

            cCommand = new Command();
            cCommand.Name = "CommandStylePLM";
            CanCustomize = false;
            AutoExpandOnClick = true;
            ButtonStyle = eButtonStyle.ImageAndText;
            cCommand.Executed += cCommandStyle_Executed;

            // The sub-items must exist before cSetStyleButton runs, since it only walks the
            // entries already in dItem.
            foreach (ColorSchemePlm colorScheme in Enum.GetValues(typeof(ColorSchemePlm)))
            {
                cAddStyleSubItem(colorScheme);
            }

            // Needed because the next line does nothing when Variables.SoftStyle already equals
            // the initial Dean value, and every sub-item would otherwise stay checked.
            cSetStyleButton(dSoftStyle);

            SoftStyle = Variables.SoftStyle;
            Variables.SoftStyleChanged += Variables_SoftStyleChanged;
        }

        #endregion

        #region Private

        private void cAddStyleSubItem(ColorSchemePlm softStyle)
        {
            ButtonItem bButtonItem = new ButtonItem();
            string sStyle = softStyle.GetTrad();

            SubItems.Add(bButtonItem);
            bButtonItem.Name = "itemStyle_" + sStyle + "";
            bButtonItem.Text = sStyle;
            // Temporary state; cSetStyleButton later leaves only the current scheme checked.
            bButtonItem.Checked = true;
            bButtonItem.CanCustomize = false;
            bButtonItem.Click += bButtonItem_Click;
            // The command handler reads this value back to know which scheme was chosen.
            bButtonItem.CommandParameter = softStyle;
            bButtonItem.Command = cCommand;
            bButtonItem.Tag = 0;
            dItem.Add(softStyle, bButtonItem);
        }

        #endregion

        #region Event handler

        private void Variables_SoftStyleChanged(object sender, EventArgs e)
        {
            SoftStyle = Variables.SoftStyle;
        }

        private void cCommandStyle_Executed(object sender, EventArgs e)
        {
            ICommandSource sCommandSource = (sender as ICommandSource);

            // Only a ColorSchemePlm parameter changes the style; any other parameter is ignored.
            if (sCommandSource.CommandParameter is ColorSchemePlm)
            {
                SoftStyle = (ColorSchemePlm)sCommandSource.CommandParameter;
            }
        }

        #endregion

        #region Translation Methods

        private void cSetStyleButton(ColorSchemePlm softStyle)
        {
            foreach (KeyValuePair<ColorSchemePlm, ButtonItem> item in dItem)
            {
                // Exactly one entry ends up checked, the one whose key equals the given scheme.
                item.Value.Checked = (item.Key == softStyle);
            }
        }

        private void bButtonItem_Click(object sender, EventArgs e)
        {
            // Tag is always 0 here, so this saves 0 to "prirobex_trad_index" on every click.
            int iTradIndex = Convert.ToInt32((sender as ButtonItem).Tag);
            SpConfiguration.SetAttribute("prirobex_trad_index", iTradIndex.ToString(), true);
        }

        #endregion

        #region Others

        /// <summary>
        /// Writing to Variables can raise SoftStyleChanged back into this item, where the equality
        /// test in the setter stops it.
        /// </summary>
        private void cStyleChangedCommand()
        {
            Variables.SoftStyle = dSoftStyle;
        }

        /// <summary>
        /// Copying the delegate is not needed here, because the check and the call run on the same
        /// field without any await in between.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Variables is reached through its type, so without this unsubscription the static
            // event would keep the disposed item alive and still call into it.
            Variables.SoftStyleChanged -= Variables_SoftStyleChanged;
            base.Dispose(disposing);
        }

        #endregion

        #region Interfaces

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
