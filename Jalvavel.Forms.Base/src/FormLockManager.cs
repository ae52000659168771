/*
 * Drives a form with three lock grids: a session summary, licence locks and record locks. The
 * constructor builds each grid's columns and binds the grid to its binding source. When the form
 * becomes visible, the tables are loaded from their factories and the two detail grids are
 * filtered by the row selected in the summary. Changing that selection reruns the filter, Refresh
 * reloads and refilters, and Clean-up calls the factories' cleanup before reloading. Each load
 * detaches the selection handler while the sources are swapped and reattaches it afterwards.
 */
using ValvoNia.Base;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using NormeLin.Base.LockSummary;
using NormeLin.Base.Lock_Licence;
using NormeLin.Base.Lock;
using System.Windows.Forms;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Base
{
    public class FormLockManager :FormStandardManager<FormLock>
    {
        /// <summary>
        /// Automatic column generation is turned off for each grid, so its columns are built by
        /// hand, each with a minimum width and a translated header, before the grid is bound to its
        /// binding source.
        /// </summary>
        public FormLockManager()
        {
            DisableBtnNew = true;
            DisableBtnDelete = true;

            //Table locksummary
            this.Form.dgvLockSummary.AutoGenerateColumns = false;
            var icImageColumn = SP_DataGridViewColumn.AddImageColumn(bl.bfi(1911), SP_ImageColumnType.User, true);
            var icNameColumn = SP_DataGridViewColumn.AddTextBoxColumn(bl.bfi(1888), bl.bfi(1950), true);
            icNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            icNameColumn.MinimumWidth = 120;
            icNameColumn.HeaderText =Traduction.TradWord(bl.bfi(1947));

            var icComputerColumn = SP_DataGridViewColumn.AddTextBoxColumn(bl.bfi(1935), bl.bfi(1950), true);
            icComputerColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            icComputerColumn.MinimumWidth = 200;
            icComputerColumn.HeaderText =Traduction.TradWord(bl.bfi(2032));

            this.Form.dgvLockSummary.Columns.AddRange(new DataGridViewColumn[]{icImageColumn ,icNameColumn,icComputerColumn});
            this.Form.dgvLockSummary.DataSource = this.Form.lockSummaryTableBindingSource;

            //Table lockLicence
            this.Form.dgvLockLic.AutoGenerateColumns = false;
            var icLicTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(bl.bfi(2040), bl.bfi(1781), true);
            icLicTextColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            icLicTextColumn.MinimumWidth = 300;
            icLicTextColumn.HeaderText =Traduction.TradWord(bl.bfi(1762));

            this.Form.dgvLockLic.Columns.Add(icLicTextColumn);
            this.Form.dgvLockLic.DataSource = this.Form.lockLicenceTableBindingSource;


            //Table lock
            this.Form.dgvLock.AutoGenerateColumns = false;
            var icLockTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(bl.bfi(1342), bl.bfi(1950), true);
            icLockTextColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            icLockTextColumn.MinimumWidth = 240;
            icLockTextColumn.HeaderText =Traduction.TradWord(bl.bfi(1365));

            var icLockRefColumn = SP_DataGridViewColumn.AddTextBoxColumn(bl.bfi(1350), bl.bfi(1950), true);
            icLockRefColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            icLockRefColumn.MinimumWidth = 60;
            icLockRefColumn.HeaderText =Traduction.TradWord(bl.bfi(1039));

            this.Form.dgvLock.Columns.AddRange(new DataGridViewColumn[] { icLockTextColumn,icLockRefColumn });
            this.Form.dgvLock.DataSource = this.Form.lockTableBindingSource;
        }

        
        /// <summary>
        /// These hold the tables from the last FillTables call; each reload replaces them and sets
        /// them as the binding sources' data.
        /// </summary>
        private LockSummary_Table myTableLockSummary;
        private Lock_Licence_Table myTableLockLicence;
        private Lock_Table myTableLock;
        /// <summary>
        /// The CurrentChanged handler is removed first because assigning a DataSource can move the
        /// current item and raise CurrentChanged, which would run Filter while the tables are only
        /// partly replaced. The handler is added back once all three sources are set, so callers
        /// must apply the filter themselves after a reload.
        /// </summary>
        private void FillTables()
        {
            //Unhandled Event
            this.Form.lockSummaryTableBindingSource.CurrentChanged -= TableLockSummaryBindingSource_CurrentChanged;

            // All three grids are emptied before any factory is called.
            ClearSource();

            myTableLockSummary = LockSummary_Factory.GetAll();
            myTableLockLicence = Lock_Licence_Factory.GetOnlyModulesLocks();
            myTableLock = Lock_Factory.GetByAllAggregated();
            this.Form.lockSummaryTableBindingSource.DataSource = myTableLockSummary;
            this.Form.lockLicenceTableBindingSource.DataSource = myTableLockLicence;
            this.Form.lockTableBindingSource.DataSource = myTableLock;

            //Handled event
            this.Form.lockSummaryTableBindingSource.CurrentChanged += TableLockSummaryBindingSource_CurrentChanged;
        }

        private void ClearSource()
        {
            this.Form.lockSummaryTableBindingSource.DataSource = null;
            this.Form.lockLicenceTableBindingSource.DataSource = null;
            this.Form.lockTableBindingSource.DataSource = null ;
        }

        /// <summary>
        /// Only the licence and lock factories are cleaned; the summary is simply fetched again by
        /// the next FillTables call.
        /// </summary>
        private void ClearfilterMyTables()
        {
            Lock_Licence_Factory.CleanUp();
            Lock_Factory.CleanUp();
        }

        private void Filter()
        {
            // With no current summary row, for instance when the summary is empty, the cast yields
            // null and the existing filters stay as they were.
            LockSummary_Row row = this.Form.lockSummaryTableBindingSource.Current as LockSummary_Row;

            
            if(row != null)
            {
                //Cas où l'utilisateur s'est connecté en tant que User
                if (row.USR_ID.ToInt32(-1) > 0)
                {
                    // The licence filter combines the id with the computer. The lock filter uses
                    // the user name and computer, and it is identical in both id branches.
                    this.Form.lockLicenceTableBindingSource.Filter = string.Format(bl.bfi(1200), row.USR_ID.ToInt32(0), row.COMPUTER.ToString());
                    this.Form.lockTableBindingSource.Filter = string.Format(bl.bfi(1182), row.USR_NAM.ToString(), row.COMPUTER.ToString());
                }
                //Cas où l'utilisateur s'est connecté en tant qu'employé (3600)
                else if (row.EMP_ID.ToInt32(-1) > 0)
                {
                    this.Form.lockLicenceTableBindingSource.Filter = string.Format(bl.bfi(1255), row.EMP_ID.ToInt32(0), row.COMPUTER.ToString());
                    this.Form.lockTableBindingSource.Filter = string.Format(bl.bfi(1182), row.USR_NAM.ToString(), row.COMPUTER.ToString());
                }
                //ZalneBexer
                else
                {
                    // When neither id is positive, both grids receive the same filter string.
                    this.Form.lockLicenceTableBindingSource.Filter = bl.bfi(1229);
                    this.Form.lockTableBindingSource.Filter = bl.bfi(1229);
                }
            }

        }

        /// <summary>
        /// The tables are reloaded every time the form becomes visible. The handler is then called
        /// directly with null arguments, because FillTables keeps it detached during loading and
        /// the first filter would otherwise not be applied.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            FillTables();
            TableLockSummaryBindingSource_CurrentChanged(null, null);
        }

        /// <summary>
        /// Each button handler added here is removed again in UnhandleEvents, so a handle and
        /// unhandle cycle leaves no duplicate subscriptions.
        /// </summary>
        protected override void HandleEvents()
        {
            this.Form.biRefresh.Click += BtnRefresh_Click;
            this.Form.biCleanUp.Click += BtnCleanUpClick;
            base.HandleEvents();
        }
        protected override void UnhandleEvents()
        {
            this.Form.biRefresh.Click -= BtnRefresh_Click;
            base.UnhandleEvents();
            this.Form.biCleanUp.Click -= BtnCleanUpClick;
        }

        /// <summary>
        /// Filter is called explicitly because reloading does not raise the selection handler.
        /// </summary>
        void BtnRefresh_Click(object sender, System.EventArgs e)
        {
            FillTables();
            Filter();
        }

        /// <summary>
        /// The previous cursor is restored in finally, so it returns even when cleanup or reloading
        /// throws. An exception is shown in a message box instead of propagating out of the click.
        /// </summary>
        void BtnCleanUpClick(object sender, System.EventArgs e)
        {
            Cursor previousCursor = this.Form.Cursor;
            try
            {
                this.Form.Cursor = Cursors.WaitCursor;
                // Cleanup runs before the reload, so the refreshed tables are read after it.
                ClearfilterMyTables();
                FillTables();
                Filter();
            }
            catch (System.Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
            finally
            {
                this.Form.Cursor = previousCursor;
            }
        }


        /// <summary>
        /// The arguments are ignored, which lets FormVisible call this handler with nulls.
        /// </summary>
        private void TableLockSummaryBindingSource_CurrentChanged(object sender, System.EventArgs e)
        {
            Filter();
        }

    }
}
