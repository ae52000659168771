using System;
using System.Windows.Forms;
using DevComponents.Editors;

namespace ElnoRa
{
    [System.ComponentModel.ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DoubleInputColumn : DataGridViewColumn
    {
        #region member
        #region private members

        /// <summary>
        /// The default limits cover the whole double range.
        /// </summary>
        private double m_minValue = double.MinValue;

        private double m_maxValue = double.MaxValue;

        private double m_increment = 1.0;

        private int m_decimalPlaces = 2;

        private int m_numberDecimalShow = 0;

        private bool m_showUpDown = true;

        /// <summary>
        /// This stays empty until a decimal count or DisplayFormat is set, and double.ToString("")
        /// formats like "G".
        /// </summary>
        private string m_displayFormat = "";
        private bool m_displayFormatProvided = false;
        #endregion private members
        #endregion member

        #region public properties

        public double MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }

        public double MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }

        public double Increment
        {
            get { return m_increment; }
            set { m_increment = value; }
        }

        public int NbDecimalSaisie
        {
            get { return m_decimalPlaces; }
            // Each setter rebuilds the format with the current pair; the shown count is only
            // limited to the entered count while the format is built, and is stored as given.
            set { m_decimalPlaces = value; MyNbDecimal(); }
        }

        public int NbDecimalAffiche
        {
            get { return m_numberDecimalShow; }
            set { m_numberDecimalShow = value; MyNbDecimal(); }
        }

        public string DisplayFormat
        {
            get { return m_displayFormat; }
            set
            {
                m_displayFormat = value;
                // The flag is never cleared, so later decimal-count changes no longer rebuild the
                // format.
                m_displayFormatProvided = true;
            }
        }

        public bool ShowUpDown
        {
            get { return m_showUpDown; }
            set { m_showUpDown = value; }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DoubleInputCell.
                if (value != null &&
                    !typeof(DoubleInputCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be a DoubleInputCell");
                }
                base.CellTemplate = value;
            }
        }
        #endregion

        #region constructor/destructor

        public DoubleInputColumn()
            : base(new DoubleInputCell())
        {
            this.SortMode = DataGridViewColumnSortMode.Automatic;
        }
        #endregion constructor/destructor

        /// <summary>
        /// Builds the format only when DisplayFormat was never set. With NbDecimalSaisie 3 and
        /// NbDecimalAffiche 1 the result is "#,##0.0##".
        /// </summary>
        private void MyNbDecimal()
        {
            if (m_displayFormatProvided == false)
            {
                m_displayFormat = "#,##0.";

                // The number of shown decimals can't exceed the number entered, so the display
                // count is limited for this format only.
                int nbShow = Math.Min(m_numberDecimalShow, m_decimalPlaces);

                for (int i = 0; i < nbShow; ++i)
                {
                    m_displayFormat += "0";
                }

                for (int i = nbShow; i < m_decimalPlaces; ++i)
                {
                    m_displayFormat += "#";
                }
            }
        }
    }
}
