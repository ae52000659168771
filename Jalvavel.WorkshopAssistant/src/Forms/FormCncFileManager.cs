/*
 * Shows the CNC programs of one feedback row in a tabbed dialog. Each stored processing CNC row
 * gets its own tab, and a final tab holds the original program. When that final tab is selected,
 * the original is built with CamBuilderProcessing, read back from the generated file and cached.
 * The temporary files are then deleted. Changing tabs puts the chosen text into the rich text box,
 * and the OK button closes the dialog with DialogResult.OK.
 */
using Core = ValvoNia;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Processes.Plm.Cnc;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EncodingTools = ValvoNia.Base.Tools.Encoding;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormCncFileManager : FormDialogManager<FormCncFile>
    {
        private View_Feedback_Man_Row _cViewFeedbackManRow;
        /// <summary>
        /// Cache of the built original CNC text, so the build runs only once per dialog after it
        /// succeeds.
        /// </summary>
        private string _cCncText;
        /// <summary>
        /// Opened only inside a build, to read the generated file, and released right after the
        /// read.
        /// </summary>
        private StreamReader _cStreamReader;
        private bool _mHandling;

        /// <summary>
        /// Clears any leftover tabs and text; handling is kept for the builder that runs later.
        /// </summary>
        public FormCncFileManager(Context context, View_Feedback_Man_Row row, bool handling) : base(context)
        {
            _cViewFeedbackManRow = row;
            Form.tsCncFile.Tabs.Clear();
            Form.richTextBoxEx2.Text = string.Empty;

            _mHandling = handling;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.BtnOk.Click += FormCncFileManager_Click;
            // The tab change handler drives all text display; UnhandleEvents removes the same two
            // handlers.
            Form.tsCncFile.SelectedTabChanged += TsCncFile_SelectedTabChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.BtnOk.Click -= FormCncFileManager_Click;
            Form.tsCncFile.SelectedTabChanged -= TsCncFile_SelectedTabChanged;

        }
        protected override void OnShown()
        {
            base.OnShown();

            Processing_Cnc_Table table = Processing_Cnc_Factory.GetByPcsId(_cViewFeedbackManRow.PCS_ID.ToInt32(0), true,  _cViewFeedbackManRow.INPUT_DES.ToInt32(0));
            var i  = 0;
            foreach (Processing_Cnc_Row row in table)
            {
                var tabItem = new DevComponents.DotNetBar.TabItem();

                i++;
                tabItem.Tag = row;
                tabItem.Text = string.Format(Properties.Resources.MSG_NC_NOTHING, i, row.WS_NAM.ToString().Trim()) + " - " + row.DATC.ToString();
                // Inserting at index 0 reverses the table order, so the last enumerated row ends
                // up first.
                Form.tsCncFile.Tabs.Insert(0, tabItem);
            }

            var tabOriginalItem = new DevComponents.DotNetBar.TabItem();

            tabOriginalItem.Text = Properties.Resources.CAPTION_NC_ORIGINAL;
            // Added after the loop, so the original tab is always last; its Tag stays null, which
            // is how the handler recognises it.
            Form.tsCncFile.Tabs.Add(tabOriginalItem);

            // Selects the tab inserted last, or the original tab when the table has no rows.
            Form.tsCncFile.SelectedTabIndex = 0;

            Form.richTextBoxEx2.Focus();
        }

        private void FormCncFileManager_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.BtnOk);
            // Any error raised while closing is shown to the user rather than thrown.
            try
            {
                Close(DialogResult.OK);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        //Evento del selezionamento del tab per la visualizzazione del file CNC nel rischtextbox
        private void TsCncFile_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            // The cast gives null for the original tab, which has no Tag, so that tab takes the
            // build branch.
            var tagProcessing = e.NewTab.Tag as Processing_Cnc_Row;


            if (tagProcessing != null)
            {
                Form.richTextBoxEx2.Text = tagProcessing.PCN_CNC_DATA.ToString();
            }
            else
            {
                // An empty cache means either no build has run yet or the last one failed or
                // produced nothing, so the build is tried again.
                if (string.IsNullOrEmpty(_cCncText))
                {
                    Form.Cursor = Cursors.WaitCursor;
                    var processing = new SelectProcessing(_cViewFeedbackManRow.PCS_ID.ToInt32(0), 1);
                    processing.ViewFeedbackManRow = _cViewFeedbackManRow;

                    var codeProcessing = new List<int>();
                    codeProcessing.Add(processing.PcsId);
                    var workShopId = processing.ViewFeedbackManRow.INPUT_DES.ToInt32(0);
                    var camBuilderProcessing = new CamBuilderProcessing(codeProcessing, processing.Quantity, workShopId, false, _cViewFeedbackManRow.WS_ID.ToInt32(0));

                    Encoding fileEncoding;

                    // With no configured code page the system default encoding is used; the same
                    // encoding is used both to write and to read the file.
                    if (Param.CodePage == Core.Base.Enums.CodePage.Undefined)
                    {
                        fileEncoding = Encoding.Default;
                    }
                    else
                    {
                        fileEncoding = EncodingTools.GetEncoding(Param.CodePage);
                    }

                    camBuilderProcessing.Handling = _mHandling;
                    camBuilderProcessing.FileEncoding = fileEncoding;


                    try
                    {
                        camBuilderProcessing.Build(false, false);

                        if (_cStreamReader == null)
                        {
                            // Reads the file at GetSelectedCamPath, which the build just wrote.
                            _cStreamReader = new StreamReader(camBuilderProcessing.GetSelectedCamPath(), fileEncoding);
                        }

                        _cCncText = _cStreamReader.ReadToEnd();

                        if (_cStreamReader != null)
                        {
                            _cStreamReader.Close();
                            _cStreamReader.Dispose();
                            _cStreamReader = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                    }
                    finally
                    {
                        // Runs whether or not the build succeeded, so both generated files are
                        // removed. A failed delete is only logged, so it never interrupts the
                        // display.
                        if (System.IO.File.Exists(camBuilderProcessing.GetGroupedCamPath()))
                        {
                            try
                            {
                                System.IO.File.Delete(camBuilderProcessing.GetGroupedCamPath());
                            }
                            catch (Exception ex)
                            {
                                Core.Base.Log.WriteLog(ex, "", "", false);
                            }
                        }

                        if (System.IO.File.Exists(camBuilderProcessing.GetSelectedCamPath()))
                        {
                            try
                            {
                                System.IO.File.Delete(camBuilderProcessing.GetSelectedCamPath());
                            }
                            catch (Exception ex)
                            {
                                Core.Base.Log.WriteLog(ex, "", "", false);
                            }
                        }

                        camBuilderProcessing = null;
                    }

                    Form.Cursor = Cursors.Arrow;
                }
                // After a failed build this shows the cached value as it stands, which may be
                // empty.
                Form.richTextBoxEx2.Text = _cCncText;

            }

            Form.richTextBoxEx2.Focus();
        }


    }
}
