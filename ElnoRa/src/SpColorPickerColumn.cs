using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElnoRa.Properties;
using ValvoNia.Base.Extensions;

namespace ElnoRa
{
    /// <summary>
    /// Column whose template must be a SpColorPickerCell or a subclass of it. Any other cell
    /// throws on assignment.
    /// </summary>
    [ToolboxItem(false)]
    [ComVisible(false)]
    public class SpColorPickerColumn : DataGridViewColumn
    {
        public SpColorPickerColumn() : base(new SpColorPickerCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get => base.CellTemplate;
            set
            {
                // A null template is passed through to the base without the type check.
                if (value != null)
                {
                    // Ensure that the cell used for the template is a SpColorPickerCell.
                    if (!typeof(SpColorPickerCell).IsAssignableFrom(value.GetType()))
                    {
                        throw new InvalidCastException(
                            "Must be a SpCamembertCell");
                    }
                }

                base.CellTemplate = value;
            }
        }
    }
}
