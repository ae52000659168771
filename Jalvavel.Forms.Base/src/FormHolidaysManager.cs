/*
 * Edits one company's holiday rows in two grids, bank holidays and vacations, each bound to a
 * filtered view over the same Holidays_Table. Open loads that table, builds each grid's columns
 * once, and sets date limits from the table's preview year. HandleEvents and UnhandleEvents attach
 * and detach the same handlers in pairs. The preview year drives both view filters and the
 * date-column limits, and a failed required-field check blocks changing the year or switching
 * tabs. New rows get their company key from the table-level AddingNew handler and their HLD_NAT
 * kind from the view that added them, while the two load buttons replace all bank-holiday rows
 * with a generated list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;

using ValvoNia.Base;
using Jalvavel.Forms.Data;
using ElnoRa;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock;
using NormeLin.Base.Holidays;	
using ValvoNia.Base.Calendar;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Enums;

using BankHolidayType = ValvoNia.Base.Calendar.BankHoliday.BankHolidayType;


namespace Jalvavel.Forms.Base
{
    public class FormHolidaysManager : FormStandardManager<FormHolidays>
    {
        public FormHolidaysManager()
            : base()
        {
            // The lock is built from the form's name and a fixed key; Open later fills in its Key
            // from the opened record's key.
            LockStandard = new LockStandard(base.Name, bl.bfi(11153));
            // Both grids are passed to ChampObligatoire; ForceCheckChampObligatoire is what later
            // gates preview-year and tab changes.
            ChampObligatoire(Form.spdgvHolidayBankHolidays, Form.spdgvHolidayVacations);
        }

        #region FormMethod
        /// <summary>
        /// Holiday rows of the opened company, shared by both views; null until Open runs.
        /// </summary>
        private Holidays_Table _Holidays;
        /// <summary>
        /// Filtered view of _Holidays for HolidaysRowKind.BankHoliday; its RowFilter is rebuilt
        /// whenever an accepted preview year is entered.
        /// </summary>
        private View<Holidays_Row> _BankHolidaysView;
        private View<Holidays_Row> _VacationView;
        /// <summary>
        /// Set just before the year handler writes iiPreviewYear.Value itself, so the re-entered
        /// ValueChanged call clears it and returns without validating or filtering again.
        /// </summary>
        private bool skipValidation;

        /// <summary>
        ///              Handles events once when the form is opened.
        ///
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            // The delete button stays disabled in every mode; only in READONLY is the vacations
            // grid further locked below.
            base.DisableBtnDelete = true;

            // Outside READONLY the grids keep their default editing rights.
            if (Verrou != Verrou.READONLY)
            {
                return;
            }
            Form.spdgvHolidayVacations.AllowUserToAddRows = false;
            Form.spdgvHolidayVacations.AllowUserToChangeEditGrid = false;
            Form.spdgvHolidayVacations.AllowUserToDeleteRows = false;
        }

        /// <summary>
        ///              Override this method to open the form according
        ///              to the key primary sent by xxListManager.
        ///
        /// </summary>
        /// <param name="Key">Primary Key</param>
        protected override void Open(string Key)
        {
            LockStandard.Key = LockKey.Key(Key);
            // Convert.ToInt32 throws on a key that is not an integer, so Open expects a numeric
            // company key.
            _Holidays = Holidays_Factory.GetByCPY_ID(Convert.ToInt32(Key));
            SpDatabase.Add(_Holidays);
            // A stored year below 1980 is replaced by the current year; for example, 0 becomes the
            // year of DateTime.Now.
            if (_Holidays.PreviewYear < 1980)
            {
                _Holidays.PreviewYear = DateTime.Now.Year;
            }

            // Both views read the same table, filtered by row kind; the filter text comes from
            // DataFilter, which iiPreviewYear_ValueChanged calls again when the year changes.
            _BankHolidaysView = _Holidays.GetView(_Holidays.DataFilter(HolidaysRowKind.BankHoliday), null, ListSortDirection.Ascending);
            _VacationView = _Holidays.GetView(_Holidays.DataFilter(HolidaysRowKind.Vacation), null, ListSortDirection.Ascending);

            Form.bankHolidaysViewBindingSource.DataSource = _BankHolidaysView;
            Form.vacationViewBindingSource.DataSource = _VacationView;

            // The table-level handler supplies the row object; the view-level handlers below only
            // set HLD_NAT on the row they receive.
            _Holidays.AddingNew += new AddingNewEventHandler(Holidays_AddingNew);

            _BankHolidaysView.AddingNew += _BankHolidaysView_AddingNew;
            _VacationView.AddingNew += _VacationView_AddingNew;

            Form.iiPreviewYear.Value = _Holidays.PreviewYear;

            // Columns must exist before InitdgvBankHolidays runs, because it only touches the date
            // columns at indices 1, 2 and 6 when they are present.
            InitDataGridViews();
            InitdgvVacations();
            InitdgvBankHolidays(_Holidays.PreviewYear);

            Form.tsHolidays.SelectedTab = Form.tiHolidayBankHolidays;
        }

        protected override void AfterOpenAndNew()
        {
            // A read-only user gets an empty Function on the bank-holidays grid instead of the
            // form's own.
            Function function = Function;
            if (isReadOnly)
            {
                function = new Function();
            }
            Form.spdgvHolidayBankHolidays.Function = function;

            Form.spdgvHolidayBankHolidays.EnableButtonNewInBar = false;
            Form.spdgvHolidayVacations.EnableButtonNewInBar = false;
            // The preview year stays editable in every mode, read-only included.
            Form.iiPreviewYear.IsInputReadOnly = false;
            Form.iiPreviewYear.ShowUpDown = true;
        }

        protected override void AfterSave()
        {
            // The year is first set to 2100 and then to the control's value, so after a save the
            // stored PreviewYear matches what iiPreviewYear shows.
            _Holidays.PreviewYear = 2100;
            _Holidays.PreviewYear = (int)Form.iiPreviewYear.Value;
            base.AfterSave();
        }

        /// <summary>
        ///              Handle all events here.
        ///
        /// </summary>
        protected override void HandleEvents()
        {
            Form.iiPreviewYear.ValueChanged += new EventHandler(iiPreviewYear_ValueChanged);

            Form.tsHolidays.SelectedTabChanging += new DevComponents.DotNetBar.TabStrip.SelectedTabChangingEventHandler(tsHoliday_SelectedTabChanging);
        
            Form.spdgvHolidayBankHolidays.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(spdgvHolidayBankHol_CellFormatting);
            
            // Both buttons share one handler, which tells them apart by their CommandParameter.
            Form.btnAnglais.Click += new EventHandler(btnBankHolidays_click);
            Form.btnFrancais.Click += new EventHandler(btnBankHolidays_click);
            Form.spdgvHolidayVacations.CellEnter += new DataGridViewCellEventHandler(spdgvHolidayVacations_CellEnter);


            base.HandleEvents();                                       
        }

        /// <summary>
        ///              Touch closes the form handler' event here.
        ///
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method, so each line undoes its match in HandleEvents.
            Form.iiPreviewYear.ValueChanged -= new EventHandler(iiPreviewYear_ValueChanged);
            
            Form.tsHolidays.SelectedTabChanging -= new DevComponents.DotNetBar.TabStrip.SelectedTabChangingEventHandler(tsHoliday_SelectedTabChanging);
            
            Form.spdgvHolidayBankHolidays.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(spdgvHolidayBankHol_CellFormatting);
            
            Form.btnFrancais.Click -= new EventHandler(btnBankHolidays_click);
            Form.btnAnglais.Click -= new EventHandler(btnBankHolidays_click);
            Form.spdgvHolidayVacations.CellEnter -= new DataGridViewCellEventHandler(spdgvHolidayVacations_CellEnter);
                                    
            base.UnhandleEvents();
        }                         
        #endregion

        #region Events
        /// <summary>
        ///              Handles the change of the preview year.
        ///
        /// </summary>
        void iiPreviewYear_ValueChanged(object sender, EventArgs e)
        {
            // A change made by this handler itself is consumed here once.
            if (skipValidation)
            {
                skipValidation = false;
                return;
            }

            // When required fields fail, the control is put back to the stored year; the nested
            // ValueChanged call sees skipValidation and returns, and this call then continues with
            // the restored value.
            if (!ForceCheckChampObligatoire())
            {
                skipValidation = true;
                Form.iiPreviewYear.Value = _Holidays.PreviewYear;
            }

            // Only 2009 through 2099 pass: entering 2024 updates the stored year, both row filters
            // and the date limits, while 2005 falls to the else branch.
            if (Form.iiPreviewYear.Value > 2008 && Form.iiPreviewYear.Value < 2100)
            {
                _Holidays.PreviewYear = (int)Form.iiPreviewYear.Value;
                _BankHolidaysView.RowFilter = _Holidays.DataFilter(HolidaysRowKind.BankHoliday);
                _VacationView.RowFilter = _Holidays.DataFilter(HolidaysRowKind.Vacation);
                InitdgvBankHolidays((int)(Form.iiPreviewYear.Value));
            }
            else
            if (_Holidays.PreviewYear > 2008 && _Holidays.PreviewYear < 2100)
            {
                // An out-of-range entry is undone by writing back the stored year; for example,
                // 2005 with 2020 stored shows 2020 again. If the stored year is itself out of
                // range, the control keeps the entry and nothing is updated.
                skipValidation = true;
                Form.iiPreviewYear.Value = (int)_Holidays.PreviewYear;
            }

            // Repaints both grids so the new filters and the CellFormatting rules show.
            Form.spdgvHolidayBankHolidays.Refresh();
            Form.spdgvHolidayVacations.Refresh();
        }

        /// <summary>
        ///              Handles the CellEnter of the spdgvHolidayVacations control.
        ///
        /// </summary>
        void spdgvHolidayVacations_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the second date column built in InitdgvVacations. Entering it sets that
            // column's MinDate to the row's HLD_START, or to 1 January of the preview year when
            // the start is null. MinDate belongs to the column, not the cell, so it is recomputed
            // on every cell entry.
            if (e.ColumnIndex == 2)
            {                                       
                Holidays_Row HolidaysRow = Form.spdgvHolidayVacations.Rows[e.RowIndex].DataBoundItem as Holidays_Row;
                DataGridViewDateTimeInputColumn start = Form.spdgvHolidayVacations.Columns[2] as DataGridViewDateTimeInputColumn;

                if (HolidaysRow != null && start != null)
                {
                    if (HolidaysRow.HLD_START == null)
                    {
                        start.MinDate = new DateTime(_Holidays.PreviewYear, 1, 1);
                    }
                    else
                    {
                        start.MinDate = HolidaysRow.HLD_START.Value;
                    }
                }
            }           

            // Entering column 1 caps that column's MaxDate at the row's HLD_END, or at 31 December
            // of the preview year; for example, a row ending 2024-03-10 limits it to that day.
            if (e.ColumnIndex == 1)
            {                         
                Holidays_Row HolidaysRow = Form.spdgvHolidayVacations.Rows[e.RowIndex].DataBoundItem as Holidays_Row;
                DataGridViewDateTimeInputColumn end = Form.spdgvHolidayVacations.Columns[1] as DataGridViewDateTimeInputColumn;

                if (HolidaysRow != null && end != null)
                {
                    if (HolidaysRow.HLD_END == null)
                    {
                        end.MaxDate = new DateTime(_Holidays.PreviewYear, 12, 31);
                    }
                    else
                    {
                        end.MaxDate = HolidaysRow.HLD_END.Value;
                    }
                }
            }
        }

        void tsHoliday_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
        {
            // A failed required-field check cancels the tab change and keeps the current tab.
            if (!ForceCheckChampObligatoire())
            {
                e.Cancel = true;
                return;
            }

            // The init button is enabled only on the bank-holiday tab; a cancelled tab change
            // leaves it as it was.
            Form.btnInitHolidays.Enabled = (e.NewTab.Name == Form.tiHolidayBankHolidays.Name);                        
        }


        /// <summary>
        ///              Handles the CellFormatting of the spdgvHolidayBankHol control.
        ///
        /// </summary>
        void spdgvHolidayBankHol_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            // The rule runs once per row, when column 0 is formatted, and decides whether column
            // 6, the date column added last in InitDataGridViews, can be edited.
            if (e.ColumnIndex == 0)
            {         
                // Outside edit mode the date cell is always read-only and painted with the
                // renderer's normal row background.
                if (!Form.spdgvHolidayBankHolidays.EditGrid)
                {
                    Form.spdgvHolidayBankHolidays.Rows[e.RowIndex].Cells[6].ReadOnly = true;
                    Form.spdgvHolidayBankHolidays.Rows[e.RowIndex].Cells[6].Style.BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start;
                    return;
                }
                else
                {
                    // Column 1 is the type combo; only rows whose type value is 2 get an editable
                    // date cell with the current cell style's background. Any other type falls
                    // through to the read-only lines below.
                    if (Convert.ToInt32(Form.spdgvHolidayBankHolidays.Rows[e.RowIndex].Cells[1].Value) == 2)
                    {
                        Form.spdgvHolidayBankHolidays.Rows[e.RowIndex].Cells[6].Style.BackColor = e.CellStyle.BackColor;
                        Form.spdgvHolidayBankHolidays.Rows[e.RowIndex].Cells[6].ReadOnly = false;
                        return;
                    }
                }

                Form.spdgvHolidayBankHolidays.Rows[e.RowIndex].Cells[6].ReadOnly = true;
                Form.spdgvHolidayBankHolidays.Rows[e.RowIndex].Cells[6].Style.BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start;                
            }
        }

        void Holidays_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The row is built only when no other handler supplied one: defaults first, then the
            // company key from ecCle0, then NewRow adds it to the table.
            if (e.NewObject == null)
            {
                var newHolidays = new Holidays_Row(_Holidays.GetTable());    
                newHolidays.SetDefaultValue();
                newHolidays.CPY_ID = Form.ecCle0.ValeurCleInt;
                _Holidays.NewRow(newHolidays, true);                
                e.NewObject = newHolidays;
            }
        }

        void _BankHolidaysView_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Rows added through the bank-holiday view get HLD_NAT 1, the same value
            // btnBankHolidays_click writes; a null or non-Holidays_Row object is ignored.
            var newBankHoliday = e.NewObject as Holidays_Row;
            if (newBankHoliday != null)
            {
                newBankHoliday.HLD_NAT = 1;
            }
        }
        
        void _VacationView_AddingNew(object sender, AddingNewEventArgs e)
        {
            var newBankHoliday = e.NewObject as Holidays_Row;
            if (newBankHoliday != null)
            {
                // Rows added through the vacation view get HLD_NAT 2.
                newBankHoliday.HLD_NAT = 2;
            }
        }

        /// <summary>
        ///              Loads national holidays.(fr/en)
        ///
        /// </summary>
        void btnBankHolidays_click(object sender, EventArgs e)
        {
            var commandSource = sender as ICommandSource;
            Holidays_Row newRow;
            BankHoliday b = null;

            // The parameter is compared with two fixed strings to pick BankHolidayFR or
            // BankHolidayGB; any other value leaves b null.
            if (commandSource.CommandParameter.ToString() == bl.bfi(11146))
            {
                b = new BankHolidayFR();
            }
            else if (commandSource.CommandParameter.ToString() == bl.bfi(11236))
            {
                b = new BankHolidayGB();
            }

            if (b == null)
            {
                // An unknown parameter returns before anything is removed, so the existing rows
                // stay.
                return;
            }

            // Every bank-holiday row in the view is removed before the list is loaded, so the list
            // replaces the rows rather than adding to them.
            _BankHolidaysView.RemoveAll();

            foreach (BankHolidayType item in b.BankHolidayNameList())
            {
                // AddNew goes through the AddingNew handlers; the fields are then overwritten from
                // the generated entry, HLD_NAT 1 included.
                newRow = _BankHolidaysView.AddNew();
                newRow.CPY_ID = Form.ecCle0.ValeurCleInt;
                newRow.HLD_NAT = 1;
                newRow.HLD_TYP = (int)item.Type;
                newRow.HLD_NAM = item.Name;
                newRow.HLD_DAY = item.Date.Day;
                newRow.HLD_MON = item.Date.Month;
                newRow.HLD_OFS = item.Offset;
                // A date whose year is DateTime.MinValue.Year (1) is stored with no year; any
                // other year is kept, so an entry dated 2024-05-01 stores HLD_YEAR 2024.
                if (item.Date.Year == DateTime.MinValue.Year)
                {
                    newRow.HLD_YEAR = null;                    
                }
                else
                {                    
                    newRow.HLD_YEAR = item.Date.Year;
                }
            }
        }

        void InitdgvVacations()
        {
            // Columns are created only once; a later Open finds them already present and leaves
            // the grid as it is.
            if (Form.spdgvHolidayVacations.Columns.Count > 0)
            {
                return;                
            }            
                        
            SP_TextBoxDataGridViewColumn colComment = SP_DataGridViewColumn.AddSPTextBoxColumn(bl.bfi(12088), bl.bfi(12053));
            colComment.Width = 150;
            colComment.MaxLength = 60;
            Form.spdgvHolidayVacations.Columns.Add(colComment);

            // The two date columns added here become indices 1 and 2, the positions CellEnter and
            // InitdgvBankHolidays rely on; neither allows an empty value.
            DataGridViewDateTimeInputColumn dgvsdvStart = new DataGridViewDateTimeInputColumn();
            dgvsdvStart.HeaderText = Traduction.TradWord(bl.bfi(12182));
            dgvsdvStart.DataPropertyName = bl.bfi(12101);
            dgvsdvStart.ButtonDropDown.Visible = true;
            dgvsdvStart.AllowEmptyState = false;
            DataGridViewDateTimeInputColumn dgvsdvEnd = new DataGridViewDateTimeInputColumn();
            dgvsdvEnd.HeaderText = Traduction.TradWord(bl.bfi(12135));
            dgvsdvEnd.DataPropertyName = bl.bfi(12206);           
            dgvsdvEnd.ButtonDropDown.Visible = true;
            dgvsdvEnd.AllowEmptyState = false;
            Form.spdgvHolidayVacations.Columns.Add(dgvsdvStart);
            Form.spdgvHolidayVacations.Columns.Add(dgvsdvEnd);
        }

        /// <summary>
        ///              Sets the date limits of the date columns for the preview year.
        ///
        /// </summary>
        void InitdgvBankHolidays(int previewYear)
        {
            // Each block runs only when its columns exist. For 2024, bank-holiday column 6 and
            // vacation column 1 are limited to 2024-01-01 through 2024-12-31, and vacation column
            // 2 gets only the lower bound.
            if (Form.spdgvHolidayBankHolidays.Columns.Count > 6)
            {
                DataGridViewDateTimeInputColumn dgvdates = Form.spdgvHolidayBankHolidays.Columns[6] as DataGridViewDateTimeInputColumn;
                dgvdates.MinDate = new DateTime((int)previewYear, 1, 1);
                dgvdates.MaxDate = new DateTime((int)previewYear, 12, 31);
            }

            if (Form.spdgvHolidayVacations.Columns.Count > 1)
            {
                DataGridViewDateTimeInputColumn dgvdates = Form.spdgvHolidayVacations.Columns[1] as DataGridViewDateTimeInputColumn;
                dgvdates.MinDate = new DateTime((int)previewYear, 1, 1);
                dgvdates.MaxDate = new DateTime((int)previewYear, 12, 31);
                DataGridViewDateTimeInputColumn dgvd = Form.spdgvHolidayVacations.Columns[2] as DataGridViewDateTimeInputColumn;
                dgvd.MinDate = new DateTime((int)previewYear, 1, 1);
            }
        }

        void InitDataGridViews()        
        {            
            // Columns are built only for an empty grid. The Add order below fixes the indices used
            // elsewhere: 0 name, 1 type combo, 2 day, 3 month, 4 year, 5 colParity, 6 dates.
            if (Form.spdgvHolidayBankHolidays.Columns.Count <= 0)
            {
            
                DataGridViewComboBoxColumn cmbtype;
                SP_TextBoxDataGridViewColumn colName;
                IntegerInputColumn colYear;
                IntegerInputColumn colMonth;
                IntegerInputColumn colDay;
                DataGridViewDateTimeInputColumn dates;
                IntegerInputColumn colParity;

                colName = SP_DataGridViewColumn.AddSPTextBoxColumn(bl.bfi(11213), bl.bfi(10809));
                colName.Width = 150;
                colName.MaxLength = 60;

                colParity = SP_DataGridViewColumn.AddIntegerInputColumn(bl.bfi(10711), bl.bfi(10809), false);
                colParity.Width = 60;

                colDay = SP_DataGridViewColumn.AddIntegerInputColumn(bl.bfi(10346), bl.bfi(10809), false);
                colDay.Width = 60;
                // Day and month limits apply per column only; no check of the day against its
                // month is made here.
                colDay.MinValue = 1;
                colDay.MaxValue = 31;

                colMonth = SP_DataGridViewColumn.AddIntegerInputColumn(bl.bfi(10322), bl.bfi(10809), false);
                colMonth.Width = 60;
                colMonth.MinValue = 1;
                colMonth.MaxValue = 12;

                colYear = SP_DataGridViewColumn.AddIntegerInputColumn(bl.bfi(10719), bl.bfi(10809), false);
                colYear.Width = 60;
                // Year cells accept 2008 through 2100.
                colYear.MinValue = 2008;
                colYear.MaxValue = 2100;

                HolidayTypeCollection typeCollection = HolidayTypeCollection.GetAll();
                // Type labels are translated before the combo column is built from the collection.
                typeCollection.DoTrad();
                cmbtype = SP_DataGridViewColumn.AddTradComboBoxColumn(bl.bfi(10282), bl.bfi(10809), typeCollection, DataGridViewComboBoxDisplayStyle.DropDownButton);

                dates = new DataGridViewDateTimeInputColumn();
                dates.DataPropertyName = bl.bfi(10288);
                dates.HeaderText = Traduction.TradWord(bl.bfi(10720));
                dates.ButtonDropDown.Visible = true;        

                Form.spdgvHolidayBankHolidays.Columns.Add(colName);
                Form.spdgvHolidayBankHolidays.Columns.Add(cmbtype);
                cmbtype.Width = 100;
                Form.spdgvHolidayBankHolidays.Columns.Add(colDay);
                Form.spdgvHolidayBankHolidays.Columns.Add(colMonth);
                Form.spdgvHolidayBankHolidays.Columns.Add(colYear);
                Form.spdgvHolidayBankHolidays.Columns.Add(colParity);
                Form.spdgvHolidayBankHolidays.Columns.Add(dates);
            }
        }
        #endregion
    }
}
