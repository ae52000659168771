/*
 * Shows a small modal dialog that polls a web endpoint for the result of one test GUID and closes
 * once that result is ready. The constructor validates and keeps a clone of the connection data,
 * then sizes the progress bar. Shown starts a two-second timer, and each tick sends a blocking GET
 * request. The form closes with OK when the response body equals StaticSupports.TrueString and
 * with Cancel on any exception or when the user cancels. FormClosing stops the timer, and every
 * exit path disposes the HttpClient.
 */
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.WebApiTools.MultiCommand
{
    /// <summary>
    /// 等待畫面，用來等待測試結果再開啟
    /// </summary>
    public class WaWaitForm : Form
    {
        #region Private 變數
        /// <summary>
        /// 回應成功
        /// </summary>
        private bool IsSuccess { get; set; } = false;

        /// <summary>
        /// 網址名稱
        /// </summary>
        private string UrlName { get; set; } = "WebApi/MultiCommand/GetTestResult";

        /// <summary>
        /// Created lazily on the first tick and reused for later ticks. It is disposed and set to
        /// null on success, on error, on cancel and on closing.
        /// </summary>
        private HttpClient _HttpClient { get; set; } = null;

        /// <summary>
        /// 測試號
        /// </summary>
        private Guid TestGuid { get; set; } = Guid.Empty;

        /// <summary>
        /// Holds the result of conn.Clone(). OnTick sets its UrlName before each request.
        /// </summary>
        private WaBaseData Conn;
        #endregion // Private 變數

        #region 建構式
        /// <summary>
        /// 建構式
        /// </summary>
        public WaWaitForm(WaBaseData conn, Guid testGuid, int waitSecond = 0)
        {
            // Must run before the checks below, because it creates progressBar1, whose Maximum is
            // set at the end of the constructor.
            InitializeComponent();
            if (conn == null)
            {
                throw new ArgumentNullException("無法取得連線資料");
            }

            // If Clone returns something other than a WaBaseData, the as cast yields null and the
            // IsValid call below throws.
            this.Conn = conn.Clone() as WaBaseData;
            this.TestGuid = testGuid;

            if (!this.Conn.IsValid(true))
            {
                throw new Exception("連線資料無效");
            }

            if (this.TestGuid == Guid.Empty)
            {
                throw new Exception("測試號為空值");
            }

            // Maximum counts timer ticks at 2000 ms each, so waitSecond 60 gives 30 ticks. The
            // default of 150 ticks is one sweep of about 300 seconds.
            if (waitSecond > 0)
            {
                this.progressBar1.Maximum = waitSecond / 2;
            }
            else
            {
                this.progressBar1.Maximum = 150;
            }
        }

        /// <summary>
        /// 釋放資源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion // 建構式

        #region 事件
        /// <summary>
        /// 使用Timer檢查回應結果
        /// 回應true時關閉頁面
        /// 回應false時繼續檢查
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            // Skips any tick that still arrives after success.
            if (this.IsSuccess)
            {
                return;
            }

            // The bar wraps back to 1 instead of stopping, so polling has no timeout. It continues
            // until success, an error or cancel.
            if (this.progressBar1.Value >= this.progressBar1.Maximum)
            {
                this.progressBar1.Value = 1;
            }
            else
            {
                this.progressBar1.Value++;
            }

            try
            {
                if (this._HttpClient == null)
                {
                    this._HttpClient = new HttpClient();
                }

                this.Conn.UrlName = UrlName;
                var uri = this.Conn.GetUri(this.TestGuid.ToString());
                var task = this._HttpClient.GetAsync(uri);

                // Blocks the UI thread for the whole request. The WinForms timer ticks on that
                // same thread, so requests never overlap.
                Task.WaitAll(task);

                var resultTask = task.Result.Content.ReadAsStringAsync();

                Task.WaitAll(resultTask);

                // Exact string comparison. Any other body, including an error page, counts as not
                // finished, and polling continues.
                if (resultTask.Result ==  StaticSupports.TrueString)
                {
                    // 運算完成，回傳成功訊息後關閉
                    this.IsSuccess = true;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    if (this._HttpClient != null)
                    {
                        this._HttpClient.Dispose();
                        this._HttpClient = null;
                    }

                    this.Close();
                }
                else
                {
                    this.IsSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in the request, the URI or the read, ends the wait with
                // Cancel and is not retried.
                MessageBox.Show(ex.Message, "執行錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.IsSuccess = false;
                
                if (this._HttpClient != null)
                {
                    this._HttpClient.Dispose();
                    this._HttpClient = null;
                }

                this.Close();
            }
        }

        /// <summary>
        /// 按下取消後關閉
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            if (this._HttpClient != null)
            {
                this._HttpClient.Dispose();
                this._HttpClient = null;
            }

            // button1 has DialogResult Cancel, so the click closes the modal form. This line keeps
            // OK if success was already recorded.
            this.DialogResult = (this.IsSuccess) ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 畫面顯示時開啟
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            // Polling begins only once the form is displayed, never during construction.
            this.timer1.Start();
        }

        /// <summary>
        /// 關閉時停止檢查
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping first keeps any further tick from sending a request after the form is gone.
            this.timer1.Stop();

            if (this._HttpClient != null)
            {
                this._HttpClient.Dispose();
                this._HttpClient = null;
            }
        }
        #endregion // 事件

        #region Windows Form Designer 產生的程式碼
        private IContainer components;

        private ProgressBar progressBar1;
        private Button button1;
        private Timer timer1;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.progressBar1 = new ProgressBar();
            this.button1 = new Button();
            this.timer1 = new Timer(components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 12);
            this.progressBar1.Maximum = 1;
            this.progressBar1.Minimum = 1;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(196, 23);
            this.progressBar1.Step = 5;
            this.progressBar1.TabIndex = 16;
            this.progressBar1.Value = 1;
            this.timer1.Tick += new EventHandler(OnTick);
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.ForeColor = SystemColors.ControlText;
            this.button1.Location = new Point(214, 13);
            this.button1.Name = "button11";
            this.button1.Size = new Size(71, 23);
            this.button1.TabIndex = 15;
            this.button1.Text = "取消";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(OnCancel);
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            // 
            // WaWaitForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 44);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "WaWaitForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "等待測試結果";
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            Shown += new EventHandler(OnShown);
            this.ResumeLayout(false);
        }
        #endregion // Windows Form Designer 產生的程式碼
    }
}
