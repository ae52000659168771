using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    public class FormDialogTests
    {
        // The operator context: only the main window that the dialog manager hangs its work on.
        private sealed class Context : IWAContext, IFormMainManager
        {
            private readonly FormMetroAppBase main = new FormMetroAppBase();
            public IFormMainManager FormMainManager => this;
            public FormMetroAppBase Form => main;
            public void ShowPanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
            public void ClosePanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
            public string Login => null;
            public string Password => null;
            public int CpyId => 0;
            public string Domain => null;
            public void UpdateContext(string login, string password, int cpyId, string domain) { }
            public Unite Unit => Unite.Mm;
            public void ShowNotFoundWarning(string trackingId, INestingFeedbackInfo info) { }
            public DialogResult ShowValidationError(string trackingId, INestingFeedbackInfo info, StockInfo bad, ValidationError error) => DialogResult.None;
            public int WsId { get; set; }
            public WorkstationList SelectableWorkstations => null;
            public bool EmpSuper => false;
            public int EmpId => 0;
            public string EmpName => null;
            public Employee Employee { get; set; }
            public Company Company { get; set; }
            public bool CncMode { get; set; }
            public Ws_Table WsTable => null;
            public bool MenuSelection { get; set; }
            public void ResetWsRow() { }
        }

        [Theory]
        [InlineData("ACTOK", true, 1, 0)]
        [InlineData("ACTCANCEL", true, 0, 1)]
        [InlineData("OPE12", false, 0, 0)]
        public void Action_barcodes_click_the_dialog_buttons(string barCode, bool handled, int oks, int cancels)
        {
            var manager = new FormDialogManager<FormDialog>(new Context());
            int ok = 0, cancel = 0;
            manager.Form.BtnOk.Click += (s, e) => ok++;
            manager.Form.BtnCancel.Click += (s, e) => cancel++;

            Assert.Equal(handled, manager.ProcessBarCode(barCode));
            Assert.Equal(oks, ok);
            Assert.Equal(cancels, cancel);
        }

        [Fact]
        public void Return_with_no_expected_bar_leaves_the_stock_dialog_responsive()
        {
            var manager = new FormStockRefInputManager(new Context());
            manager.Form.tbStockRefInput.Text = "STK1";

            Task press = Task.Run(() => manager.ManageKeyDown(Keys.Return));

            Assert.True(press.Wait(10000));
        }

        [Fact]
        public void A_chosen_remnant_below_the_kept_length_is_dropped_on_ok()
        {
            var table = new DataTable();
            table.Columns.Add("PCS_ID", typeof(int));
            table.Rows.Add(7);
            var stockInfo = new StockInfo { PcsId = 7, ExpectedRemnantLength = 1500, RibMaxLength = 1000, StockPieceId2 = "B1" };
            var manager = new FormStockRefInputManager(new Context());
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(FormStockRefInputManager).GetField("currentFeedbackRow", Private).SetValue(manager, new View_Feedback_Man_Row(table.Rows[0]));
            typeof(FormStockRefInputManager).GetField("feedbackRowEnumerator", Private).SetValue(manager, new INestingFeedbackInfo[0].AsEnumerable().GetEnumerator());
            typeof(FormStockRefInputManager).GetField("pcsStockInfos", Private).SetValue(manager, new PcsStockInfoList { new PcsStockInfo { PcsId = 7, StockInfos = new[] { stockInfo } } });
            manager.Form.iiChosenRemnant.Value = 600;

            manager.ManageKeyDown(Keys.Return);

            Assert.Equal(0, stockInfo.ExpectedRemnantLength.Value);
            Assert.Null(stockInfo.StockBarCode);
        }
    }
}
