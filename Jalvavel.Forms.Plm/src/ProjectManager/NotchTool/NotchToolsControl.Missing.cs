// Written piece (no part holds it), from its caller, the company notch-tool options screen (FormNotchToolCompanyOptions).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.UI;
using NotchToolConfig = Jalvavel.Processes.Alridex.NotchTool.Serialization.Config;
using NotchToolTool = Jalvavel.Processes.Plm.NotchTool.Tool;

namespace Jalvavel.Forms.Plm.ProjectManager.NotchTool
{
    /// <summary>
    /// The editor of a company's notch tools: the tools of the notch-tool configuration (082's Config, which the CAM
    /// import reads from the company's CPY_NOTCH_TOOL_OPT) in a list, the selected tool's parameters in the folder's
    /// NotchToolParameterControl. Data is the configuration as the XML text the company row stores; it follows each
    /// parameter edit, with DataChanged. The macros' tool lists are kept as they are.
    /// </summary>
    public class NotchToolsControl : SpUserControl
    {
        private readonly ListBox toolList = new ListBox { Dock = DockStyle.Left, Width = 200, FormattingEnabled = true };
        private readonly NotchToolParameterControl parameterControl = new NotchToolParameterControl { Dock = DockStyle.Fill };
        private NotchToolConfig config;

        /// <summary>Raised when the configuration's XML text changes (a binding on Data writes it back).</summary>
        public event EventHandler DataChanged;

        public NotchToolsControl()
        {
            Controls.Add(parameterControl);
            Controls.Add(toolList);
            toolList.Format += (s, e) =>
            {
                var tool = e.ListItem as NotchToolTool;
                if (tool != null)
                    e.Value = string.Format("{0} - {1}", tool.ToolNumber, tool.Shape);
            };
            toolList.SelectedIndexChanged += (s, e) => parameterControl.Tool = toolList.SelectedItem as NotchToolTool;
        }

        /// <summary>The configuration edited; null shows no tool.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NotchToolConfig Config
        {
            get { return config; }
            set
            {
                if (config != null)
                    foreach (var tool in config.Tools)
                        tool.PropertyChanged -= Tool_PropertyChanged;
                config = value;
                toolList.Items.Clear();
                parameterControl.Tool = null;
                if (config == null)
                    return;
                foreach (var tool in config.Tools)
                {
                    tool.PropertyChanged += Tool_PropertyChanged;
                    toolList.Items.Add(tool);
                }
                if (toolList.Items.Count > 0)
                    toolList.SelectedIndex = 0;
            }
        }

        /// <summary>The configuration as the XML text the company row stores; an empty or unreadable text gives an empty configuration.</summary>
        [Bindable(true)]
        public string Data
        {
            get { return config == null ? null : NotchToolConfig.Serialize(config); }
            set
            {
                var read = NotchToolConfig.Deserialize(value);
                if (config == null || NotchToolConfig.Serialize(config) != NotchToolConfig.Serialize(read))
                    Config = read;
            }
        }

        private void Tool_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
