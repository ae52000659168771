/*
 * Adds one row to an AdvTree: the first cell hosts a toggle button and the next four show the
 * given texts and export time. The constructor builds the button and cells. Load then places the
 * button in the tree control, and Unload removes and disposes it. Clicking the button flips
 * CheckedValue, which redraws the check glyph and raises CheckedValueChanged. The button is shared
 * by these steps, so Load must come after the node is in a tree and nothing may touch the check
 * state after Unload.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Properties;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class ProcessingBarNode : Node
    {
        /// <summary>
        /// Holds the check state; change it only through CheckedValue so the glyph and the event
        /// stay in step.
        /// </summary>
        private bool                mcValue;
        private int                 mcBarliste;
        private string              mcMefNam;
        private string              mcNesBon;
        private string              mcBarIdt;
        private DateTime            mcExportedDate = DateTime.MinValue;

        private ButtonX             _btChecked;
        private Cell _cellChecked;
        private Cell _cellMefNam;
        private Cell _cellNesBon;
        private Cell _cellBarIdt;
        private Cell _cellExportedDate;

        #region Properties
        
        /// <summary>
        /// Returns the barId given to the constructor; nothing else assigns it.
        /// </summary>
        public int                 BarId
        {
            get { return mcBarliste;
            }
        }

        public bool CheckedValue
        {
            get { return mcValue; }
            set {   
                // Assigning the current value does nothing: the glyph is not redrawn and no event
                // is raised.
                if (mcValue != value)
                {
                    mcValue = value;
                    ChangeCheckedValue();
                    Call_CheckedValueChanged();
                }
            }
        }

        #endregion

        #region Actions

        public event EventHandler           CheckedValueChanged;

        #endregion

        #region Constructor

        public ProcessingBarNode(int barId,string mefNam, string nesBon, string barIdt, DateTime exportedDate)
        {
            mcBarliste = barId;
            mcMefNam = mefNam;
            mcNesBon = nesBon;
            mcBarIdt = barIdt;
            mcExportedDate = exportedDate;
            InitializeCells();
        }
        #endregion

        #region Methods
        public void Load()
        {
            // Uses TreeControl, so the node must already be attached to a tree; the button's tab
            // order then follows the node's Index.
            TreeControl.Controls.Add(_btChecked);

            _btChecked.TabIndex = Index;
            Invalidate();
        }

        public void Unload()
        {
            // The null check lets Unload be called twice, but afterwards _btChecked is null, so
            // Load or a CheckedValue change would fail.
            if (_btChecked !=null)
            {
                _btChecked.Click -= ButtonChecked_Click;
                TreeControl.Controls.Remove(_btChecked);
                _btChecked.Dispose();
                _btChecked = null;
            }
        }

        void Call_CheckedValueChanged()
        {
            if (CheckedValueChanged != null)
                CheckedValueChanged(this, new EventArgs());
        }

        void ChangeCheckedValue()
        {

            // An unchecked button shows no symbol at all.
            if (CheckedValue)
                _btChecked.Symbol = "\uf00c";
            else
                _btChecked.Symbol = string.Empty;
        }

        void ButtonChecked_Click(object sender, System.EventArgs e)
        {
            // Goes through the property, so CheckedValueChanged fires on every click.
            CheckedValue = !CheckedValue;
            ChangeCheckedValue();
        }

        private void InitializeCells()
        {
            _btChecked = new ButtonX();
            _btChecked.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            _btChecked.TabStop = true;
            _btChecked.Style = eDotNetBarStyle.StyleManagerControlled;
            _btChecked.ColorTable = eButtonColor.OrangeWithBackground;
            _btChecked.Size = new System.Drawing.Size(35, 35);
            _btChecked.Click += ButtonChecked_Click;

            // Reuses the node's existing first cell for the button instead of adding one, so the
            // text cells added below land in columns two to five, in this order.
            _cellChecked = Cells[0];
            _cellChecked.HostedControl = _btChecked;
            _cellChecked.StyleMouseOver = null;

            _cellMefNam = new Cell();
            _cellMefNam.Text = mcMefNam; 
            _cellMefNam.StyleMouseOver = null;
            this.Cells.Add(_cellMefNam);

            _cellNesBon = new Cell();
            _cellNesBon.StyleMouseOver = null;
            _cellNesBon.Text = mcNesBon;
            this.Cells.Add(_cellNesBon);

            _cellBarIdt = new Cell();
            _cellBarIdt.Text = mcBarIdt;
            _cellBarIdt.StyleMouseOver = null;
            this.Cells.Add(_cellBarIdt);

            _cellExportedDate = new Cell();
            // The fixed pattern and invariant culture give year.month.day hours:minutes on a
            // 24-hour clock, whatever the user's locale.
            _cellExportedDate.Text = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "{0:yyyy.MM.dd HH:mm}", mcExportedDate);
            _cellExportedDate.StyleMouseOver = null;
            this.Cells.Add(_cellExportedDate);

            ChangeCheckedValue();
            this.Expanded = false;
        }

        #endregion
    }

}
