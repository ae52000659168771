/*
 * Runs the workshop display as a borderless, maximized window and does all its setup when the form
 * is first shown. Setup optionally asks for a database, reads parameters, sets environment
 * variables and checks the feature authorization. It then loads every display configuration, picks
 * one from the saved setting or a selection dialog, and loads it into the display control. While
 * running, handlers copy the control's title, comment, counter and progress into the form's
 * panels, and a timer refreshes the clock. A cancelled start closes the form silently; any other
 * startup error is logged and shown before the form closes.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Base.Param;
using NormeLin.Plm.WorkshopDisplay;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using VelviLor;
using System;
using System.Windows.Forms;
using ValvoNia.Base.Module;
using System.IO;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;
using Variables = ValvoNia.Base.Variables;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.WorkshopDisplay
{
    public sealed class FormMainManager : FormManager<FormMain>, IMainForm
    {
        internal const string ModuleName = "Workshop Display";
        internal const string PackageName = "Jalvavel.WorkshopDisplay";

        /// <summary>
        /// All configurations, loaded once at show time, handed to the selection dialog and
        /// searched for the chosen id.
        /// </summary>
        private WorkshopDisplay_Table workshopDisplayTable;
        /// <summary>
        /// Stays 0 when nothing is chosen, which skips loading a configuration at the end of setup.
        /// </summary>
        private int selectedItemId;
        /// <summary>
        /// Ids of the loaded configurations, used to check that a saved or previous selection still
        /// exists.
        /// </summary>
        private List<int> wsDItems;

        public FormMainManager()
        {
            EyeshotHelper.UnlockLicense();
            
            wsDItems = new List<int>();
            
            Form.FormBorderStyle = FormBorderStyle.None;
            Form.WindowState = FormWindowState.Maximized;

            // Only enables the timer; its Tick handler is attached in HandleEvents.
            Form.timerDateTime.Enabled = true;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Setup runs on Shown rather than in the constructor, so its dialogs and message boxes
            // open once the main window is visible.
            Form.Shown += Form_Shown;
            Form.timerDateTime.Tick += TimerDateTimeTick;
            Form.ivWD.CounterChanged += IvWDCounterChanged;
            Form.ivWD.CommentChanged += IvWDCommentChanged;
            Form.ivWD.TitleChanged += IvWDTitleChanged;
            Form.ivWD.ProgressChanged += IvWDProgressChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.ivWD.CommentChanged -= IvWDCommentChanged;
            Form.timerDateTime.Tick -= TimerDateTimeTick;
            Form.ivWD.CounterChanged -= IvWDCounterChanged;
            Form.ivWD.TitleChanged -= IvWDTitleChanged;
            Form.Shown -= Form_Shown;
            Form.ivWD.ProgressChanged -= IvWDProgressChanged;
        }

        protected override void Initialize()
        {
            base.Initialize();    
        }

        public override void Load()
        {
            base.Load();
        }

        /// <summary>
        /// A cancellation closes the form with no message, while other errors log the full
        /// exception text and show only its message.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            try
            {
                InitializeOnShown();
            }
            catch (SpStartCanceledException)
            {
                Form.Close();
            }
            catch (Exception ex)
            {
                Core.Base.Log.WriteLog(LogEventType.Error, ex.ToString(), "FormMain.cs", "");
                System.Windows.Forms.MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Form.Close();
            }
        }

        private void InitializeOnShown()
        {
            string host = null;
            try
            {
                // The database chooser appears only when this setting is positive; cancelling it
                // aborts startup through SpStartCanceledException.
                if (Variables.TimeSelectDB > 0)
                {
                    using (SqlDataBaseExplorerDialogue explorer = new SqlDataBaseExplorerDialogue())
                    {
                        explorer.StartPosition = FormStartPosition.CenterScreen;
                        if (explorer.ShowDialog() == DialogResult.Cancel)
                        {
                            Log.WriteLog(LogEventType.Error, "Cancel Open Manager by user", "Initialize", "");
                            throw new SpStartCanceledException("Cancel Open Manager by user");
                        }
                    }
                }
            }
            catch (SpStartCanceledException)
            {
                // The cancellation is rethrown unchanged so Form_Shown can recognise it; every
                // other failure here is wrapped as a connection error.
                throw;
            }
            catch (Exception e)
            {
                throw new Exception("Error during SQLServer Connection", e);
            }

            // datasource declaration
            DataBaseSourceModule sourceModule = new DataBaseSourceModule();
            // The source module is registered before the parameter and factory calls that follow.
            ModuleManager.Manager.SetSourceModule(sourceModule);
            

            Param_Factory.InitParam(true);

            // host stays null unless this parameter is enabled; when it is enabled, host is read
            // as a string and may be empty.
            if (Param_Factory.ValeurParam("iESHOT", false, ConstantesAnneeWeek.CodeClient).ToBoolean(false))
            {
                host = Param_Factory.ValeurParam("iESHOT", string.Empty, ConstantesAnneeWeek.HostiEshot).ToString();
            }

            SP_Fonction_Form.ChargeDictionnaireTrad();

            Variables.Langue = Param.MainLanguage;

            // Enabled with an empty host gives idshost "true" and leaves iEShost unset, and
            // disabled gives idshost "false".
            if (host == null)
            {
                System.Environment.SetEnvironmentVariable("idshost", "false");
            }
            else
            {
                System.Environment.SetEnvironmentVariable("idshost", "true");
                if (!String.IsNullOrWhiteSpace(host))
                    System.Environment.SetEnvironmentVariable("iEShost", host);
            }

            ProtectionHelper.GestionProtection(Form, false);

            bool haveAutorization = Manager.HaveAutorisation(Features.WorkshopDisplay);
            // The LicenseException reaches Form_Shown, which logs it, shows the translated message
            // and closes the form.
            if (!haveAutorization)
                throw new System.ComponentModel.LicenseException(typeof(System.ComponentModel.LicenseProvider), this, Core.Base.Traduction.TradWord("Autorisation nécessaire pour utilisation du module Workshop Display"));

            // affichage configurations

            this.workshopDisplayTable = WorkshopDisplay_Factory.GetAllWithCpyName();
            // With no configurations the form closes after the message, and the return stops setup
            // whatever button was pressed.
            if (this.workshopDisplayTable == null || this.workshopDisplayTable.Count == 0)
            {
                DialogResult res = ElnoRa.MessageBox.Show(Core.Base.Traduction.TradWord("Aucune configuration de Workshop Display trouvée.\r\nVeuillez en renseigner une avant de lancer le module."), 
                    "Erreur", Core.Base.Enums.SP_Message_Image.Exclamation_24, MessageBoxButtons.OK);
                if (res == DialogResult.OK || res == DialogResult.Cancel)
                {
                    Form.Close();
                }
                return;
            }

            foreach (var wsItem in workshopDisplayTable)
            {
                wsDItems.Add(wsItem.WKD_ID.ToInt32(0));
            }

            string wrkp = SpConfiguration.GetAttribute("SelectedItem", true);

            // The dialog opens when nothing is saved, when it is forced, or when the saved id is
            // no longer loaded; for example, "12" with ids {3, 12} skips the dialog. A non-numeric
            // saved value throws here and ends in Form_Shown's error path.
            if ((wrkp == string.Empty) || Program.ForceOpenConfig || !wsDItems.Contains(System.Convert.ToInt32(wrkp)))
            {
                OpenSelection(wsDItems);
            }
            else
            {
                // Both branches end with the window on top, because OpenSelection also sets
                // TopMost.
                Form.TopMost = true;
                this.selectedItemId = System.Convert.ToInt32(wrkp);
            }

            // Skipped when the selection dialog closed the form and left the id at 0.
            if (selectedItemId > 0 && workshopDisplayTable != null)
            {
                // The filter is built as text from the integer id, for example "WKD_ID = 7".
                WorkshopDisplay_Row conf = workshopDisplayTable.SelectFirst("WKD_ID = " + selectedItemId.ToString());
                if (conf != null)
                {
                    Form.ivWD.LoadConf(new Config(conf));
                }
            }
        }

        /// <summary>
        /// The dialog receives the table and is loaded before it is shown. OK takes its selected
        /// item. Cancel falls back to the "PreviousSelectedWorksp" setting if that id is still
        /// loaded, and otherwise closes the form. Any other result leaves selectedItemId unchanged.
        /// </summary>
        private void OpenSelection(List<int> wsDItems)
        {
            using (var frmSelect = new FormSelectItemManager())
            {
                frmSelect.WorkshopDisplayTable = this.workshopDisplayTable;
                frmSelect.Load();

                var resSelectionW = frmSelect.ShowDialog();

                if (resSelectionW == DialogResult.OK)
                {
                    selectedItemId = frmSelect.SelectedItem;
                }

                if (resSelectionW == DialogResult.Cancel)
                {
                    string previousSelection = SpConfiguration.GetAttribute("PreviousSelectedWorksp", true);
                    if (previousSelection != string.Empty && this.wsDItems.Contains(System.Convert.ToInt32(previousSelection)))
                    {
                        selectedItemId = System.Convert.ToInt32(previousSelection);
                    }
                    else
                    {
                        Form.Close();
                    }
                }
            }

            Form.TopMost = true;
        }

        /// <summary>
        /// Each of these handlers mirrors one value of the display control into its panel.
        /// </summary>
        private void IvWDTitleChanged(object sender, EventArgs e)
        {
            Form.pnlTitle.Text = Form.ivWD.Title;
        }

        private void IvWDCommentChanged(object sender, EventArgs e)
        {
            Form.pnlComment.Text = Form.ivWD.Comment;
        }

        private void IvWDCounterChanged(object sender, EventArgs e)
        {
            Form.pnlCounter.Text = Form.ivWD.Counter;
        }

        private void IvWDProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            Form.pbItems.Value = e.ProgressPercentage;
        }

        private void TimerDateTimeTick(object sender, EventArgs e)
        {
            // Both texts use the current culture's short formats and refresh on every tick.
            Form.pnlTime.Text = DateTime.Now.ToShortTimeString();
            Form.pnlDate.Text = DateTime.Now.ToShortDateString();
        }

        /// <summary>
        /// The explicit IMainForm members give logging to a file and repeat the module and package
        /// names of the constants above.
        /// </summary>
        LogTarget IMainForm.LogTargets => LogTarget.File;

        string IMainForm.LogFilePath => string.Empty;

        string IMainForm.DisplayModuleName => "WorkshopDisplay";

        string IMainForm.ModuleName => "Workshop Display";

        string IMainForm.PackageName => "Jalvavel.WorkshopDisplay";

        void IMainForm.Show()
        {
            // Application.Run starts the message loop on this form and returns only when it
            // closes.
            System.Windows.Forms.Application.Run(this.Form);
        }
    }
}
