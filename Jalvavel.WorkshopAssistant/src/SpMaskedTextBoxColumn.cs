/*
 * A DataGridView column that holds mask and prompt text for its SpMaskedTextBoxCell cells, which
 * read both when editing starts. Its template must be an SpMaskedTextBoxCell, and the column sorts
 * automatically.
 */
using System;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant
{
    public class SpMaskedTextBoxColumn : DataGridViewColumn
    {
        string _mask = "";
        string _prompt = "";

        public string Mask
        {
            get { return _mask; }
            set { _mask = value; }
        }

        public string Prompt
        {
            get { return _prompt; }
            set { _prompt = value; }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null is passed through to the base; any other value that is not an
                // SpMaskedTextBoxCell throws InvalidCastException.
                if (value != null)
                {
                    if (!typeof(SpMaskedTextBoxCell).IsAssignableFrom(value.GetType()))
                    {
                        throw new InvalidCastException("Must be a SpMaskedTextBoxCell");
                    }
                }
                base.CellTemplate = value;
            }
        }
        public SpMaskedTextBoxColumn() : base(new SpMaskedTextBoxCell())
        {
            this.SortMode = DataGridViewColumnSortMode.Automatic;
        }
    }

}
