using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Cad.Robot;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction.Leadcut
{
    /// <summary>
    /// Written piece (no part holds it): the editor of the lead-cut options that the lead-cut dialog (FormLeadcutOptions)
    /// and the company lead-cut options screen (FormLeadcutsCompanyOptions) show. The options (validity check, grouping,
    /// automatic lead-in and its location, optimization, post-processor and lead-ins) are edited in a property grid; the
    /// options' XML text (LeadcutOptionsBindable, what the company row stores) follows each edit, with
    /// LeadcutOptionsBindableChanged.
    /// </summary>
    public class LeadcutOptionControl : SpUserControl
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        private LeadcutOptions leadcutOptions;

        /// <summary>Raised when the options' XML text changes (a binding on LeadcutOptionsBindable writes it back).</summary>
        public event EventHandler LeadcutOptionsBindableChanged;

        public LeadcutOptionControl()
        {
            Controls.Add(grid);
            grid.PropertyValueChanged += (s, e) => LeadcutOptionsBindableChanged?.Invoke(this, EventArgs.Empty);
            Options = new LeadcutOptions();
        }

        /// <summary>The options edited; the dialog hands the company's and reads them back.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LeadcutOptions LeadcutOptions
        {
            get { return leadcutOptions; }
            set
            {
                Options = value;
                LeadcutOptionsBindableChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The options as the XML text the company row stores; an empty text or one that is no such XML gives the default options.</summary>
        [Bindable(true)]
        public string LeadcutOptionsBindable
        {
            get { return leadcutOptions == null ? null : LeadcutOptions.Serialize(leadcutOptions); }
            set
            {
                var read = LeadcutOptions.Deserialize(value);
                if (leadcutOptions == null || LeadcutOptions.Serialize(leadcutOptions) != LeadcutOptions.Serialize(read))
                    Options = read;
            }
        }

        private LeadcutOptions Options
        {
            set
            {
                leadcutOptions = value;
                grid.SelectedObject = value;
            }
        }
    }
}
