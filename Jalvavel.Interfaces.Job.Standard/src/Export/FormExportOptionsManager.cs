/*
 * Binds an ExportOptions instance to the export options form and keeps the two in step. The
 * constructor fills the format and export-mode combo boxes, subscribes their handlers, then
 * selects the current values, so those handlers can run at once and write the values back.
 * HandleEvents and UnhandleEvents attach and detach the encoding radio handlers and every
 * column-number input's handler as a mirrored pair. Column tooltips appear only while the format
 * is Excel.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data.Link;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Job.Standard.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /// <summary>
        /// Options object edited in place by every handler below; the form's binding source points
        /// at the same instance.
        /// </summary>
        private ExportOptions em;

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            SetTradControlException(Form.rbUnicode, Form.rbUTF_Eight);
            em = options;
            Form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            Form.bsOptions.DataSource = em;
            // The combo's item order matters: index 0 is SameLine and index 1 is Below, and the
            // switch below relies on that order.
            Form.cbExportMode.Items.Clear();
            Form.cbExportMode.Items.Add(new ComboItem(Traduction.TradWord("Aller à la ligne")) { Value = CompositionExportMode.SameLine });
            Form.cbExportMode.Items.Add(new ComboItem(Traduction.TradWord("Descendre en dessous")) { Value = CompositionExportMode.Below });
            // Handlers are attached before the initial selection so that selecting the stored
            // format also updates the CSV separator box, the tooltips and the encoding panel.
            Form.cbFormat.SelectedIndexChanged += formatcb_ChangeSelectedIndexChanged;
            Form.cbExportMode.SelectedIndexChanged += exportmodecb_ChangeSelectedIndexChanged;
            Form.cbFormat.SelectedItem = em.Format;
            // Any mode other than Below selects index 0, so once the handler runs it stores
            // SameLine.
            switch (em.ExportMode)
            {
                case CompositionExportMode.Below:
                    Form.cbExportMode.SelectedIndex = 1;
                    break;
                default:
                    Form.cbExportMode.SelectedIndex = 0;
                    break;
            }
            Form.upImportUnit.Enabled = !Param.UniteDefaut;
            Form.tsPrincipal.SelectedTab = Form.tiGeneral;
            // The encoding choice applies only to CSV. If the stored encoding matches none of the
            // three values, no radio starts checked.
            Form.rbpEncoding.Enabled = em.Format == InterfaceFileFormat.CSV;
            Form.rbUnicode.Checked = em.Encoding == EnumEncoding.Unicode;
            Form.rbUTF_Eight.Checked = em.Encoding == EnumEncoding.UTF8;
            Form.rbUTF8NoBom.Checked = em.Encoding == EnumEncoding.UTF8NoBom;
        }

        /// <summary>
        /// Copies the chosen format into the options and enables the CSV-only controls. Excel adds
        /// column tooltips to the whole form and any other format removes every tooltip.
        /// </summary>
        private void formatcb_ChangeSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEx cb = (ComboBoxEx)sender;
            if (cb.SelectedItem != null)
            {
                // Ignores items that are not InterfaceFileFormat values, such as a null or foreign
                // item during rebinding.
                if (cb.SelectedItem is InterfaceFileFormat)
                {
                    em.Format = (InterfaceFileFormat)cb.SelectedItem;
                    form.tbCSVSeparator.Enabled = (InterfaceFileFormat)cb.SelectedItem == InterfaceFileFormat.CSV;
                    if (em.Format == InterfaceFileFormat.Excel)
                    {
                        SetColumnToolTips(form.Controls);
                    }
                    else
                    {
                        form.toolTipMgr.RemoveAll();
                    }
                    Form.rbpEncoding.Enabled = (InterfaceFileFormat)cb.SelectedItem == InterfaceFileFormat.CSV;
                }
            }
        }

        /// <summary>
        /// Stores the mode carried in the selected ComboItem's Value, not its translated caption.
        /// </summary>
        private void exportmodecb_ChangeSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEx cb = (ComboBoxEx)sender;
            if (cb.SelectedItem != null)
            {
                if (cb.SelectedItem is ComboItem)
                {
                    em.ExportMode = (CompositionExportMode)((ComboItem)cb.SelectedItem).Value;
                }
            }
        }
        /// <summary>
        /// Walks the whole control tree depth-first, because column inputs may sit inside nested
        /// panels or tabs. Inputs at -1 or below get no tooltip.
        /// </summary>
        private void SetColumnToolTips(Control.ControlCollection c)
        {
            foreach (Control ction in c)
            {
                if (ction is IntegerInput)
                {
                    IntegerInput input = (IntegerInput)ction;
                    if (input.Value > -1)
                    {
                        form.toolTipMgr.SetToolTip(input, Traduction.TradWord("Colonne") + " " + SmartXLSHelper.GetExcelColumnName(input.Value));
                    }
                }
                SetColumnToolTips(ction.Controls);
            }
        }
        /// <summary>
        /// Subscribes IntegerInput_ValueChanged on every IntegerInput anywhere in the tree, despite
        /// the method name.
        /// </summary>
        private void FindComboBoxEx(Control.ControlCollection c)
        {
            foreach (Control ction in c)
            {
                if (ction is IntegerInput)
                {
                    IntegerInput test = (IntegerInput)ction;
                    test.ValueChanged += IntegerInput_ValueChanged;
                }
                FindComboBoxEx(ction.Controls);
            }
        }
        /// <summary>
        /// Unsubscribes what FindComboBoxEx subscribed, walking the tree the same way.
        /// </summary>
        private void find(Control.ControlCollection c)
        {
            foreach (Control ction in c)
            {
                if (ction is IntegerInput)
                {
                    IntegerInput test = (IntegerInput)ction;
                    test.ValueChanged -= IntegerInput_ValueChanged;
                }
                find(ction.Controls);
            }
        }
        /// <summary>
        /// Refreshes one input's tooltip as its value changes. A value of -1 clears the text
        /// instead of leaving an outdated column name.
        /// </summary>
        private void IntegerInput_ValueChanged(object sender, EventArgs e)
        {
            if (em.Format == InterfaceFileFormat.Excel)
            {
                IntegerInput tb = (IntegerInput)sender;
                if (tb.Value > -1)
                {
                    form.toolTipMgr.SetToolTip(tb, Traduction.TradWord("Colonne") + " " + SmartXLSHelper.GetExcelColumnName(tb.Value));
                }
                else
                {
                    form.toolTipMgr.SetToolTip(tb, "");
                }
            }
        }

        /// <summary>
        /// Adds the tooltips at load time when the options already start as Excel.
        /// </summary>
        public override void Load()
        {
            base.Load();
            if (em.Format == InterfaceFileFormat.Excel)
            {
                SetColumnToolTips(form.Controls);
            }
        }
        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents. Calling HandleEvents
        /// twice without UnhandleEvents between would make the handlers run twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.rbUnicode.CheckValueChanged += encodingRadio_CheckedChanged;
            Form.rbUTF_Eight.CheckValueChanged += encodingRadio_CheckedChanged;
            Form.rbUTF8NoBom.CheckValueChanged += encodingRadio_CheckedChanged;
            FindComboBoxEx(form.Controls);
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.rbUTF_Eight.CheckValueChanged -= encodingRadio_CheckedChanged;
            Form.rbUnicode.CheckValueChanged -= encodingRadio_CheckedChanged;
            Form.rbUTF8NoBom.CheckValueChanged -= encodingRadio_CheckedChanged;
            find(form.Controls);
        }
        /// <summary>
        /// Shared by all three radios. It reads which radio is checked rather than using the
        /// sender. If none is checked, for example while the selection moves between radios,
        /// Unicode is stored.
        /// </summary>
        private void encodingRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (Form.rbUnicode.Checked)
            {
                em.Encoding = EnumEncoding.Unicode;
            }
            else if (Form.rbUTF_Eight.Checked)
            {
                em.Encoding = EnumEncoding.UTF8;
            }
            else if (Form.rbUTF8NoBom.Checked)
            {
                em.Encoding = EnumEncoding.UTF8NoBom;
            }
            else
            {
                em.Encoding = EnumEncoding.Unicode;
            }
        }
    }
}
