/*
 * Runs the workshop assistant's main window. The constructor registers four modules with a
 * ModuleManager, and the form's event handlers turn operator input (typed text, or barcodes framed
 * by two '*' keys) into a login or a time-attendance check-in or check-out. Keyboard handling has
 * two modes: while a module form is shown, scans go to that form, and otherwise they go to the
 * operator login. Once the form is shown, a RabbitMQ server is probed, and only if it answers is
 * messaging enabled: a slide-out editor panel is built, and consumers follow the employee and
 * selected-machine routing keys, feeding one shared buffer that is deduplicated by GUID. Alerts
 * for buffered messages are raised on the UI thread, and clicking one opens a prefilled reply.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using NormeLin.Base.Param;
using NormeLin.Base.Trad;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;
using VelviLor;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Plm.ViewModels;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.MyControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormMainManager : FormMetroAppBaseManager<FormMain>, IWaTimeAttendanceForm, ElnoRa.SimpleManagedForm
    {
        #region variables

        /// <summary>
        /// Lifetime of a buffered message in DateTime ticks of 100 ns. 6,000,000,000 ticks is 600
        /// seconds, so entries older than ten minutes are pruned when a new message arrives.
        /// </summary>
        private const long MessageBufferLifetimeTicks = 6000000000L;

        /// <summary>
        /// Set on every KeyDown from whether a module form is shown. KeyPress fires after KeyDown
        /// for the same key and reads this flag to choose between module handling and login
        /// handling.
        /// </summary>
        private bool showShortcutKeys;

        /// <summary>
        /// Characters collected between two '*' keys while DecodingBarCode is on. It is reset to
        /// null when a scan starts, ends or is cancelled with Escape. Example: the keys *, 1, 2, 3,
        /// * leave "123" to process.
        /// </summary>
        private string barCode;

        /// <summary>
        /// Owns the module tiles registered in the constructor and raises the Closed, Closing,
        /// MachineSelectedEvent and MessageClickedEvent events handled below.
        /// </summary>
        private ModuleManager moduleManager;

        /// <summary>
        /// Once true, AlertEmployeeAttendanceCheckOut stops asking. It is set whether the operator
        /// answers yes or no.
        /// </summary>
        private bool logedUserAttendanceChecked;

        private bool logedUserAttendanceToRedirectChecked;

        /// <summary>
        /// Only read by the methods below: it supplies the employee, company and workstation for
        /// the check-out prompt, the workstation check and the message editor.
        /// </summary>
        private Context editorContext;

        /// <summary>
        /// Employee context built at check-in in time-attendance mode. It is set to null on
        /// check-out and whenever time-attendance mode is off. EmployeeLogAccess and
        /// EnableUIForTimeAttendance compare its EmpId with the employee just identified.
        /// </summary>
        private Context context;

        /// <summary>
        /// Consumer bound to the employee routing key. SetEmployeeRoutingKey replaces or disposes
        /// it through AddActionCustomerRoutingKey.
        /// </summary>
        private Consumer consumerActions;

        /// <summary>
        /// Consumer bound to the selected machine's routing key, replaced on each
        /// MachineSelectedEvent.
        /// </summary>
        private Consumer consumerMessages;

        /// <summary>
        /// Guards the shared message buffer and the reset of consumers against message callbacks
        /// running at the same time.
        /// </summary>
        private readonly object syncRoot = new object();

        private Dictionary<long, RabbitMQMessageEvent> messageBuffereds_BackingField;

        /// <summary>
        /// Buffer of received messages keyed by arrival time in ticks and shared by both consumers.
        /// It is created on first access, so it is never null. Resetting either consumer clears the
        /// whole buffer, including the other consumer's messages.
        /// </summary>
        private Dictionary<long, RabbitMQMessageEvent> messageBuffereds
        {
            get
            {
                if (this.messageBuffereds_BackingField == null)
                {
                    this.messageBuffereds_BackingField = new Dictionary<long, RabbitMQMessageEvent>();
                }
                return this.messageBuffereds_BackingField;
            }
        }

        /// <summary>
        /// Created only once the messaging server answers. It runs UI work through the form, such
        /// as showing alerts and adding the message panel.
        /// </summary>
        private MultiThreading multiThreading;

        /// <summary>
        /// Slide-out panel that hosts the message editor. It exists only after messaging has been
        /// enabled.
        /// </summary>
        private DevComponents.DotNetBar.Controls.SlidePanel spMessage;

        /// <summary>
        /// Message editor inside spMessage. Its send, cancel and leave events each close the panel.
        /// </summary>
        private ControlMessageAction controlMessageAction;

        public string Name
        {
            get
            {
                return ((System.Windows.Forms.Control)base.Form).Name;
            }
        }

        /// <summary>
        /// Operations waiting for input. btnOperations is enabled only when this list is non-null
        /// and non-empty.
        /// </summary>
        private OperationViewModelList operationInWork;

        #endregion variables

        #region constructors && initializeManager

        /// <summary>
        /// Starts with layoutGroup4, btnOperations and the wait animation hidden or disabled, and
        /// LoadDatabaseParameters later sets them from the options. Each ModuleItem takes a module
        /// id, a title, two predicates over a Context, a factory for the module's form manager, a
        /// tile colour, an image, a function key and a flag.
        /// </summary>
        internal FormMainManager()
        {
            ((DevComponents.DotNetBar.Layout.LayoutItemBase)base.Form.layoutGroup4).Visible = false;
            ((System.Windows.Forms.Control)base.Form.btnOperations).Enabled = false;
            ((System.Windows.Forms.Control)base.Form.waitAnimControl).Visible = false;
            this.moduleManager = new ModuleManager(base.Form);
            // Feedback module on F2. Both predicates return true, so it depends on neither CNC
            // mode, the menu option nor a company setting. Its title joins two translated words
            // with a space.
            this.moduleManager.AddModule(new ModuleItem(WorkshopAssistantModule.Feedback, string.Concat(ValvoNia.Base.Traduction.TradWord("PFR:Début"), " ", ValvoNia.Base.Traduction.TradWord("CIP:Saisie pointage main-d'oeuvre")), delegate (Context context)
            {
                return true;
            }, delegate (Context context)
            {
                return true;
            }, delegate (Context context)
            {
                return new FormFeedbackManager(context);
            }, (DevComponents.DotNetBar.Metro.eMetroTileColor)8, Jalvavel.WorkshopAssistant.Properties.Resources.feedback, ActionFunctionKey.F2, false));
            // Packaging on F3. The first predicate needs CNC mode or the menu option, plus the
            // shipping management authorisation. The second reads the company's PackageManagement
            // setting and yields false when the context or its Company is null.
            this.moduleManager.AddModule(new ModuleItem(WorkshopAssistantModule.Packaging, "Module Expéditions", delegate (Context context)
            {
                return (context.CncMode || ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Menu) && VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.ShippingManagement);
            }, delegate (Context context)
            {
                bool? flag = context?.Company?.Parameters.PackageManagement;
                return flag.GetValueOrDefault();
            }, delegate (Context context)
            {
                return new FormPackagingManager(context);
            }, (DevComponents.DotNetBar.Metro.eMetroTileColor)1, Jalvavel.WorkshopAssistant.Properties.Resources.shipping_package, ActionFunctionKey.F3, true));
            // Workshop activity on F4, gated only by CNC mode or the menu option.
            this.moduleManager.AddModule(new ModuleItem(WorkshopAssistantModule.WsActivity, "Activité atelier", delegate (Context context)
            {
                return context.CncMode || ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Menu;
            }, delegate (Context context)
            {
                return true;
            }, delegate (Context context)
            {
                return new FormWsActivityManager(context);
            }, (DevComponents.DotNetBar.Metro.eMetroTileColor)2, Jalvavel.WorkshopAssistant.Properties.Resources.WsActivity, ActionFunctionKey.F4, true));
            // Settings module on F12, gated in the same way as workshop activity.
            this.moduleManager.AddModule(new ModuleItem(WorkshopAssistantModule.Options, "Paramétrages", delegate (Context context)
            {
                return context.CncMode || ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Menu;
            }, delegate (Context context)
            {
                return true;
            }, delegate (Context context)
            {
                return new FormModuleOptionsManager(context);
            }, (DevComponents.DotNetBar.Metro.eMetroTileColor)4, Jalvavel.WorkshopAssistant.Properties.Resources.Gears, ActionFunctionKey.F12, true));
        }

        #endregion constructors && initializeManager

        #region events

        /// <summary>
        /// Every handler added here is removed in UnhandleEvents. A handler added here without a
        /// matching removal there leaves the form referencing this manager after teardown.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            ((System.Windows.Forms.Control)base.Form).KeyDown += new KeyEventHandler(this.FormMainManager_KeyDown);
            this.moduleManager.Closed += new EventHandler(moduleManager_Closed);
            ((System.Windows.Forms.Control)base.Form).KeyPress += new KeyPressEventHandler(this.FormMainManager_KeyPress);
            this.moduleManager.MachineSelectedEvent += new ModuleManager.MachineSelectedEventHandler(moduleManager_MachineSelectedEvent);
            this.moduleManager.Closing += new ClosingEventHandler(moduleManager_Closing);
            ((System.Windows.Forms.Control)base.Form.btnExit).Click += new EventHandler(btnExit_Click);
            ((System.Windows.Forms.Control)base.Form.btnValidate).Click += new EventHandler(this.btnValidate_Click);
            this.moduleManager.MessageClickedEvent += new EventHandler(this.ModuleManager_MessagerieAlertClicked);
            ((System.Windows.Forms.Form)base.Form).FormClosing += new FormClosingEventHandler(FormMainManager_FormClosing);
            ((System.Windows.Forms.Control)base.Form).Resize += new EventHandler(this.FormMain_Resize);
            ((System.Windows.Forms.Form)base.Form).Shown += new EventHandler(FormMainManager_Shown);
            base.Form.tkKeyboard.SendingKey += new DevComponents.DotNetBar.Keyboard.KeyCancelEventHandler(KeyboardControl_EnvoiTouche);
            ((System.Windows.Forms.Control)base.Form.btnOptions).Click += new EventHandler(btnOptions_Click);
        }
        /// <summary>
        /// Removing with a new delegate instance works because delegate equality compares target
        /// and method. After detaching the form handlers, it disposes both message consumers and
        /// unhooks the message editor, each only if it was created.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            ((System.Windows.Forms.Control)base.Form).KeyDown -= new KeyEventHandler(this.FormMainManager_KeyDown);
            moduleManager.Closed -= new EventHandler(moduleManager_Closed);
            ((System.Windows.Forms.Control)base.Form).KeyPress -= new KeyPressEventHandler(this.FormMainManager_KeyPress);
            moduleManager.MachineSelectedEvent -= new ModuleManager.MachineSelectedEventHandler(moduleManager_MachineSelectedEvent);
            moduleManager.Closing -= new ClosingEventHandler(moduleManager_Closing);
            ((System.Windows.Forms.Control)base.Form.btnExit).Click -= new EventHandler(btnExit_Click);
            ((System.Windows.Forms.Control)base.Form.btnValidate).Click -= new EventHandler(this.btnValidate_Click);
            moduleManager.MessageClickedEvent -= new EventHandler(this.ModuleManager_MessagerieAlertClicked);
            ((System.Windows.Forms.Form)base.Form).FormClosing -= new FormClosingEventHandler(FormMainManager_FormClosing);
            ((System.Windows.Forms.Control)base.Form).Resize -= new EventHandler(this.FormMain_Resize);
            ((System.Windows.Forms.Form)base.Form).Shown -= new EventHandler(FormMainManager_Shown);
            base.Form.tkKeyboard.SendingKey -= new DevComponents.DotNetBar.Keyboard.KeyCancelEventHandler(KeyboardControl_EnvoiTouche);
            ((System.Windows.Forms.Control)base.Form.btnOptions).Click -= new EventHandler(btnOptions_Click);
            if (this.consumerActions != null)
            {
                this.consumerActions.MessageReceived -= new EventHandler(consumer_MessageReceived);
                this.consumerActions.Dispose();
            }
            if (this.consumerMessages != null)
            {
                this.consumerMessages.MessageReceived -= new EventHandler(consumer_MessageReceived);
                this.consumerMessages.Dispose();
            }
            if (this.controlMessageAction != null)
            {
                this.controlMessageAction.MessageCancelEvent -= new EventHandler(ControlMessageAction_CancelButtonClicked);
                this.controlMessageAction.MessageSendEvent -= new EventHandler(ControlMessageAction_SendButtonClicked);
                ((System.Windows.Forms.Control)this.controlMessageAction).Leave -= new EventHandler(spMessage_Leave);
            }
        }

        #region managerFormEvent

        /// <summary>
        /// The base initialisation runs first, then the camera environment variables, protection,
        /// fonts, the database module source and the feature check. Parameters are loaded only once
        /// the feature check passes, and LoadDatabaseParameters comes last because it reads them.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The same Ws_ExeCam parameter is read twice, once as a flag and once as a local path.
            // The path is exported only when the flag is on and the path is not blank. When the
            // flag is off, PlmExeCamPath is set to "0" and PlmExeCamLocalPath is left as it was.
            bool flag = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(Param_Factory.ValeurParam("Ws_ExeCam", false, "int"), false);
            string text = ((object)Param_Factory.ValeurParam("Ws_ExeCam", string.Empty, "string")).ToString();
            if (flag)
            {
                Environment.SetEnvironmentVariable("PlmExeCamPath", "1");
                if (!string.IsNullOrWhiteSpace(text))
                {
                    Environment.SetEnvironmentVariable("PlmExeCamLocalPath", text);
                }
            }
            else
            {
                Environment.SetEnvironmentVariable("PlmExeCamPath", "0");
            }
            ProtectionHelper.GestionProtection(base.form, true);
            // CNC mode uses a small fixed form font and makes the operator box scale its font to
            // its width, with a height of 27. Otherwise the global font height is set to 27.
            if (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable())
            {
                ValvoNia.UI.FontManager.GlobalHeight = ValvoNia.UI.FontManager.GlobalHeight;
                ((System.Windows.Forms.Control)base.form).Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                ((ValvoNia.UI.SpTextBox)base.Form.tbOperator).FontManager.Mode = FontSizeMode.AllWidth;
                ((ValvoNia.UI.SpTextBox)base.Form.tbOperator).FontManager.SizableHeight = 27;
            }
            else
            {
                ValvoNia.UI.FontManager.GlobalHeight = 27;
            }
            NormeLin.Base.DataBaseSourceModule dataBaseSourceModule = new NormeLin.Base.DataBaseSourceModule();
            ValvoNia.Base.Module.ModuleManager.Manager.SetSourceModule(dataBaseSourceModule);
            // Startup stops with ProtectException unless at least one of the two production
            // features is authorised.
            if (!VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.ProductionFeedback) && !VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.ProductionWaCnc))
            {
                throw new ProtectException((string)null);
            }
            // A failure to unlock the graphics licence is swallowed, so startup continues without
            // it.
            try
            {
                EyeshotHelper.UnlockLicense();
            }
            catch
            {
            }
            Param_Factory.InitParam(true);
            Param_Factory.InitParam_Winsteel(true, true);
            LoadDatabaseParameters();
        }

        /// <summary>
        /// Also called through base.Trad by LoadDatabaseParameters when the language changes, so
        /// these captions follow the newly loaded dictionary.
        /// </summary>
        protected override void Trad()
        {
            ((Jalvavel.Forms.FormManager<FormMain>)(object)this).SetTitle(Program.App.Name);
            ((System.Windows.Forms.Control)base.Form.lbOperator).Text = ValvoNia.Base.Traduction.TradWord("CIP:Opérateur");
            base.Form.btnExit.Tooltip = string.Concat(ValvoNia.Base.Traduction.TradWord("CIP:Quitter"), " (Echap)");
            base.Form.btnOptions.Tooltip = ValvoNia.Base.Traduction.TradWord("CIP:Options");
            base.Form.btnOperations.Tooltip = ValvoNia.Base.Traduction.TradWord("CIP:Opérations en cours");
        }

        #endregion managerFormEvent

        #endregion events

        #region override methods

        /// <summary>
        /// Puts focus in the operator box so a badge can be typed or scanned at once.
        /// </summary>
        public override void Load()
        {
            base.Load();
            ((System.Windows.Forms.ContainerControl)base.Form).ActiveControl = (System.Windows.Forms.Control)(object)base.form.tbOperator;
        }

        #endregion override methods

        #region IWaTimeAttendanceForm Members

        public System.Windows.Forms.Form GetForm()
        {
            return base.Form;
        }

        /// <summary>
        /// Also unhooks KeyPress so no key reaches the login logic while busy.
        /// EnableUIForTimeAttendance hooks it back, so each call here must be followed by exactly
        /// one call there, or the handler would be attached twice.
        /// </summary>
        public void DisableUI()
        {
            ((System.Windows.Forms.Control)base.Form).KeyPress -= this.FormMainManager_KeyPress;
            ((System.Windows.Forms.Control)base.Form.tbOperator).Enabled = false;
            ((System.Windows.Forms.Control)base.Form.btnValidate).Enabled = false;
            ((System.Windows.Forms.Control)base.Form.btnOperations).Enabled = false;
            ((System.Windows.Forms.Control)base.Form.btnOptions).Enabled = false;
            ((System.Windows.Forms.Control)base.Form.btnExit).Enabled = false;
            ((System.Windows.Forms.Control)base.Form).Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        /// <summary>
        /// Mirrors DisableUI, but btnOperations is re-enabled only when operations are waiting. If
        /// that button is checked and an employee is checked in, focus is not returned to the
        /// operator box and the operations panel opens instead.
        /// </summary>
        public void EnableUIForTimeAttendance()
        {
            ((System.Windows.Forms.Control)base.Form.btnExit).Enabled = true;
            ((System.Windows.Forms.Control)base.Form.btnOptions).Enabled = true;
            ((System.Windows.Forms.Control)base.Form.btnValidate).Enabled = true;
            ((System.Windows.Forms.Control)base.Form.tbOperator).Enabled = true;
            ((System.Windows.Forms.Control)base.Form.btnOperations).Enabled = this.operationInWork != null && this.operationInWork.Count > 0;
            ((System.Windows.Forms.Control)base.Form).Cursor = null;
            ((System.Windows.Forms.Control)base.Form).KeyPress += new KeyPressEventHandler(FormMainManager_KeyPress);
            if (base.Form.btnOperations.Checked && this.context != null && this.context.EmpId > 0)
            {
                WaitToRedirectOnFeedBack();
                return;
            }
            ((System.Windows.Forms.Control)base.Form.tbOperator).Focus();
            ((System.Windows.Forms.Control)base.Form.tbOperator).Select();
        }

        #endregion IWaTimeAttendanceForm Members

        #region events handler

        /// <summary>
        /// With the protection key unplugged, the form closes without asking. Otherwise a refused
        /// confirmation cancels the close, and an accepted one first offers the attendance
        /// check-out.
        /// </summary>
        private void FormMainManager_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!VelviLor.Manager.KeyUnplugged)
            {
                FormConfirm formConfirm = new FormConfirm("Confirmation", "Voulez-vous réellement fermer le programme ?", true, false, string.Empty, ConfirmMode.OkCancel);
                try
                {
                    formConfirm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    ((System.Windows.Forms.Control)formConfirm).Font = ((System.Windows.Forms.Control)base.Form).Font;
                    if (formConfirm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        AlertEmployeeAttendanceCheckOut();
                    }
                }
                finally
                {
                    if (formConfirm != null)
                    {
                        ((System.IDisposable)formConfirm).Dispose();
                    }
                }
            }
        }

        #region moduleManager

        /// <summary>
        /// The machine name becomes the routing key for the machine message consumer. A null
        /// argument is ignored.
        /// </summary>
        void moduleManager_MachineSelectedEvent(object sender, MachineSelectedEventArgs e)
        {
            if (e != null)
            {
                SreachActionInQueue(e.Name);
            }
        }

        /// <summary>
        /// Runs after a module closes. It restores F2 on the options button, drops the employee
        /// message subscription (which hides its panel) and clears the operator box for the next
        /// badge.
        /// </summary>
        private void moduleManager_Closed(object sender, EventArgs e)
        {
            base.Form.btnOptions.Shortcuts.Clear();
            base.Form.btnOptions.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F2);
            ((System.Windows.Forms.Control)base.Form.waitAnimControl).Visible = false;
            SetEmployeeRoutingKey(null);
            ((System.Windows.Forms.Control)base.Form.tbOperator).Text = string.Empty;
            ((System.Windows.Forms.Control)base.Form.tbOperator).Focus();
        }

        /// <summary>
        /// Offers the attendance check-out before the module finishes closing.
        /// </summary>
        private void moduleManager_Closing(object sender, ClosingEventArgs e)
        {
            AlertEmployeeAttendanceCheckOut();
        }

        #endregion moduleManager

        #region components

        /// <summary>
        /// Keeps the message panel at the size LayoutMessage gives it: width clamped to 200..800,
        /// height max(200, form height) minus 100. A 1024x768 form gives 800x668, and a 150x150
        /// form gives 200x100.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            int num = System.Math.Max(200, System.Math.Min(800, ((System.Windows.Forms.Control)base.Form).Width));
            if (this.spMessage != null)
            {
                int height = System.Math.Max(200, ((System.Windows.Forms.Control)base.Form).Height) - 100;
                ((System.Windows.Forms.Control)this.spMessage).Size = new System.Drawing.Size(num, height);
                if (this.spMessage.IsOpen)
                {
                    ((System.Windows.Forms.Control)this.spMessage).BringToFront();
                }
            }
        }

        /// <summary>
        /// The options are reloaded only when the dialog returns OK, and the dialog is disposed
        /// either way.
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            FormOptionsManager formOptionsManager = new FormOptionsManager(moduleManager);
            try
            {
                formOptionsManager.Load();
                if (formOptionsManager.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    LoadDatabaseParameters();
                }
            }
            finally
            {
                if (formOptionsManager != null)
                {
                    ((System.IDisposable)formOptionsManager).Dispose();
                }
            }
        }

        void btnExit_Click(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Form)base.Form).Close();
        }

        private void btnValidate_Click(object sender, EventArgs e)
        {
            ValidateLogin();
        }

        /// <summary>
        /// Reloads the employee's operations with the flag argument true and shows them in a panel
        /// sliding in from the right. When ShowModal returns, btnOperations is unchecked so the
        /// next EnableUIForTimeAttendance focuses the operator box instead of reopening the panel.
        /// </summary>
        private void WaitToRedirectOnFeedBack()
        {
            this.operationInWork = OperationViewModelList.GetOperationListToInput(-1, null, true, this.context.EmpId);
            FormOperationsManager formOperationsManager = new FormOperationsManager(this.context, this.operationInWork, null);
            try
            {
                formOperationsManager.Load();
                formOperationsManager.ShowModal(new System.Nullable<DevComponents.DotNetBar.Controls.eSlideSide>(DevComponents.DotNetBar.Controls.eSlideSide.Right));
                base.Form.btnOperations.Checked = false;
            }
            finally
            {
                if (formOperationsManager != null)
                {
                    ((System.IDisposable)formOperationsManager).Dispose();
                }
            }
        }

        /// <summary>
        /// The three handlers here each close the panel. Leave fires when focus moves out of the
        /// editor.
        /// </summary>
        private void spMessage_Leave(object sender, EventArgs e)
        {
            this.spMessage.IsOpen = false;
        }

        void ControlMessageAction_SendButtonClicked(object sender, EventArgs e)
        {
            this.spMessage.IsOpen = false;
        }

        void ControlMessageAction_CancelButtonClicked(object sender, EventArgs e)
        {
            this.spMessage.IsOpen = false;
        }

        /// <summary>
        /// Opens an empty message editor, with every id at -1.
        /// </summary>
        void ModuleManager_MessagerieAlertClicked(object sender, EventArgs e)
        {
            ShowPlmMessageCreation();
        }

        #endregion components

        #region KeyEvents

        /// <summary>
        /// Messaging is probed only once the form is shown, so the window appears before the server
        /// answers.
        /// </summary>
        private void FormMainManager_Shown(object sender, System.EventArgs e)
        {
            ((System.Windows.Forms.Control)base.Form.tbOperator).Text = string.Empty;
            ((System.Windows.Forms.Control)base.Form.tbOperator).Focus();
            LoadRoutingKeyForCustomerMessagerie();
        }

        /// <summary>
        /// While a module form is shown (or KeyDown saw one), a '*' starts collecting a barcode,
        /// later characters are swallowed into barCode, and the next '*' hands the text to the
        /// module's ProcessBarCode, alerting if it refuses. On the login screen, the closing '*'
        /// parses the text as a badge and alerts if it is invalid, otherwise logs in. An empty scan
        /// "**" skips parsing and still calls ValidateLogin.
        /// </summary>
        private void FormMainManager_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((base.CurrentForm != null && base.CurrentForm.IsShowned) || this.showShortcutKeys)
            {
                if (base.Form.DecodingBarCode)
                {
                    if (e.KeyChar == '*')
                    {
                        e.Handled = true;
                        // The code is copied and the scan state cleared before ProcessBarCode
                        // runs, so the module handles a finished scan.
                        string code = this.barCode;
                        base.Form.DecodingBarCode = false;
                        this.barCode = null;
                        if (!string.IsNullOrEmpty(code) && !base.CurrentForm.ProcessBarCode(code))
                        {
                            Helper.AlertInvalidBarCode(code, base.Form);
                        }
                        return;
                    }
                    System.Console.WriteLine("Read -> FormMainManager_KeyPress : DecodingBarCode :" + e.KeyChar);
                    e.Handled = true;
                    this.barCode += e.KeyChar;
                    return;
                }
                if (e.KeyChar == '*')
                {
                    base.Form.DecodingBarCode = true;
                    ((System.Windows.Forms.Control)base.Form.lbOperator).Focus();
                    System.Console.WriteLine("Read -> RAZ AND FormMainManager_KeyPress : startBarCode");
                    this.barCode = null;
                    e.Handled = true;
                }
                return;
            }
            // From here on the key belongs to the login screen.
            System.Console.WriteLine("Show -> FormMainManager_KeyPress : " + (e.KeyChar != '\r' ? e.KeyChar.ToString() : "return"));
            if (base.Form.DecodingBarCode)
            {
                if (e.KeyChar == '*')
                {
                    e.Handled = true;
                    base.Form.DecodingBarCode = false;
                    // For an encoded scan, ParseBarCode has already replaced the operator box text
                    // with the inner value by the time ValidateLogin runs.
                    if (!string.IsNullOrEmpty(this.barCode) && !ParseBarCode(this.barCode))
                    {
                        Helper.AlertInvalidBarCode(this.barCode, base.Form);
                    }
                    else
                    {
                        ValidateLogin();
                    }
                    this.barCode = null;
                    return;
                }
                System.Console.WriteLine("Read -> FormMainManager_KeyPress : DecodingBarCode :" + e.KeyChar);
                e.Handled = true;
                this.barCode += e.KeyChar;
                return;
            }
            // A key typed while the operator box lacks focus is appended to it and the caret moved
            // to the end, so typing anywhere fills in the badge. Enter is left to KeyDown.
            if (!((System.Windows.Forms.Control)base.Form.tbOperator).Focused && e.KeyChar != '\r')
            {
                ((System.Windows.Forms.Control)base.Form.tbOperator).Select();
                ((System.Windows.Forms.Control)base.Form.tbOperator).Focus();
                ((System.Windows.Forms.Control)base.Form.tbOperator).Text += e.KeyChar;
                ((System.Windows.Forms.TextBoxBase)base.Form.tbOperator).SelectionStart = ((System.Windows.Forms.TextBoxBase)base.Form.tbOperator).TextLength;
            }
            // A '*' reaching this point may just have been appended above, so clearing the box
            // removes it along with any partial text before the scan is collected.
            if (e.KeyChar == '*')
            {
                base.Form.DecodingBarCode = true;
                System.Console.WriteLine("Read -> RAZ AND FormMainManager_KeyPress : startBarCode");
                ((System.Windows.Forms.TextBoxBase)base.Form.tbOperator).Clear();
                this.barCode = null;
                e.Handled = true;
            }
            // Escape closes the form, which goes through the FormClosing confirmation.
            if (e.KeyChar == '\u001b')
            {
                Close();
            }
        }

        /// <summary>
        /// KeyDown fires before KeyPress, so it refreshes showShortcutKeys first. With a module
        /// shown, keys go to the module's ManageKeyDown unless a scan is in progress, in which case
        /// Escape cancels the scan. On the login screen, Enter clicks Validate and Escape during a
        /// scan clears the box and cancels the scan.
        /// </summary>
        private void FormMainManager_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.showShortcutKeys = base.CurrentForm != null && base.CurrentForm.IsShowned;
            if (this.showShortcutKeys)
            {
                if (base.Form.DecodingBarCode)
                {
                    if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                    {
                        this.barCode = null;
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                        base.Form.DecodingBarCode = false;
                        return;
                    }
                }
                else
                {
                    base.CurrentForm.ManageKeyDown(e.KeyCode);
                }
                // Left unhandled so the key continues through normal processing.
                e.Handled = false;
                return;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                base.Form.btnValidate.PerformClick();
            }
            else if (base.Form.DecodingBarCode && e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                ((System.Windows.Forms.TextBoxBase)base.Form.tbOperator).Clear();
                e.SuppressKeyPress = true;
                e.Handled = true;
                base.Form.DecodingBarCode = false;
            }
        }

        #endregion KeyEvents

        #endregion events handler

        #region private methods

        /// <summary>
        /// WsId is the configured workstation id only if Ws_Factory finds it, and -1 otherwise.
        /// Callers test WsId &gt; 0 before checking the employee's workstation rights.
        /// </summary>
        private Context GetContext(Employee employee, Company company)
        {
            return new Context(this)
            {
                Employee = employee,
                Company = company,
                WsId = ((object)Ws_Factory.GetById(ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.WorkstationId, null) != null) ? ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.WorkstationId : (-1),
                CncMode = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable()
            };
        }
        /// <summary>
        /// Applies the local options: touch keyboard, language, rounding, unit and the
        /// time-attendance layout. Outside time-attendance mode the current employee is dropped and
        /// the title shows an empty Context. Inside it, the waiting operations are reloaded with -1
        /// as the employee argument, and btnOperations follows whether any exist.
        /// </summary>
        private void LoadDatabaseParameters()
        {
            if (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.TouchScreen)
            {
                // The AZERTY layout comes from a dedicated factory, and any other layout uses the
                // library's default keyboard.
                if (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.KeybordLayout == ValvoNia.Base.Enums.TouchKeybordLayout.Azerty)
                {
                    base.Form.tkKeyboard.KeyboardControl.Keyboard = ElnoRa.TouchKeyboardFactory.CreateAzertyKeyboard();
                }
                else
                {
                    base.Form.tkKeyboard.KeyboardControl.Keyboard = DevComponents.DotNetBar.Keyboard.Keyboard.CreateDefaultKeyboard();
                }
                base.Form.tkKeyboard.SetShowTouchKeyboard((System.Windows.Forms.Control)(object)base.Form.tbOperator, DevComponents.DotNetBar.Keyboard.TouchKeyboardStyle.Inline);
            }
            else
            {
                base.Form.tkKeyboard.SetShowTouchKeyboard((System.Windows.Forms.Control)(object)base.Form.tbOperator, DevComponents.DotNetBar.Keyboard.TouchKeyboardStyle.No);
            }
            // Only a language that differs from the current one reloads the translation
            // dictionary, retranslates the captions and switches the application and scheduler
            // culture.
            if ((int)ValvoNia.Base.Variables.Langue != ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Language)
            {
                ValvoNia.Base.Variables.Langue = (ValvoNia.Base.Enums.Langue)ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Language;
                Trad_Factory.ChargeDictionnaireTrad();
                base.Trad();
                System.Windows.Forms.Application.CurrentCulture = ValvoNia.Base.Variables.Culture;
                DevComponents.DotNetBar.Schedule.ScheduleSettings.CurrentCulture = ValvoNia.Base.Variables.Culture;
            }
            // Rounding and unit are copied into the global parameters on every load, not only when
            // the language changes.
            ValvoNia.Base.Param.UnitRnd = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Round;
            ValvoNia.Base.Param.Unite = (Unite)ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Unit;
            ((DevComponents.DotNetBar.Layout.LayoutItemBase)base.Form.layoutGroup4).Visible = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.TimeAttendanceMode;
            if (!ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.TimeAttendanceMode)
            {
                this.context = null;
                this.moduleManager.SetTitle(new Context(this));
                return;
            }
            this.operationInWork = OperationViewModelList.GetOperationListToInput(-1, null, false, -1);
            ((System.Windows.Forms.Control)base.Form.btnOperations).Enabled = this.operationInWork != null && this.operationInWork.Count > 0;
        }
        /// <summary>
        /// With Caps Lock on, injects a key-down and then a key-up with the same codes, so each
        /// injected press is paired with its release.
        /// </summary>
        private void KeyboardControl_EnvoiTouche(object sender, DevComponents.DotNetBar.Keyboard.KeyboardKeyCancelEventArgs e)
        {
            if (System.Windows.Forms.Control.IsKeyLocked(System.Windows.Forms.Keys.Capital))
            {
                ValvoNia.Base.Tools.WinApi.keybd_event((byte)20, (byte)69, ValvoNia.Base.Tools.WinApi.KeyEventF.ExtendedKey, System.UIntPtr.Zero);
                ValvoNia.Base.Tools.WinApi.keybd_event((byte)20, (byte)69, ValvoNia.Base.Tools.WinApi.KeyEventF.ExtendedKey | ValvoNia.Base.Tools.WinApi.KeyEventF.KeyUp, System.UIntPtr.Zero);
            }
        }
        /// <summary>
        /// Turns the login controls on or off together. Unlike DisableUI, it leaves btnOperations
        /// and the KeyPress hook as they are.
        /// </summary>
        private void EnableButton(bool enable)
        {
            ((System.Windows.Forms.Control)base.form.tbOperator).Enabled = enable;
            ((System.Windows.Forms.Control)base.form.btnValidate).Enabled = enable;
            ((System.Windows.Forms.Control)base.form.btnOptions).Enabled = enable;
            ((System.Windows.Forms.Control)base.form.btnExit).Enabled = enable;
        }
        /// <summary>
        /// Trims the input. An Encoded barcode yields its inner value, and any other type yields
        /// the trimmed text itself, so " 1234 " of a non-encoded type gives "1234". Null throws
        /// ArgumentNullException.
        /// </summary>
        public string GetBadgeNumber(string barcode)
        {
            string result;
            if (barcode == null)
            {
                throw new System.ArgumentNullException("fullBarCode");
            }
            barcode = barcode.Trim();
            if (Helper.GetBarcodeType(barcode) == BarcodeType.Encoded)
            {
                result = Extension.InnerValue(barcode);
            }
            else
            {
                result = barcode;
            }
            return result;
        }
        /// <summary>
        /// Asks only when an editor employee and company exist, the company analyses attendance,
        /// and the question has not yet been asked. Answering OK checks the employee out at the
        /// current time with attendance analysis on.
        /// </summary>
        private void AlertEmployeeAttendanceCheckOut()
        {
            if (this.editorContext != null && this.editorContext.Employee != null && this.editorContext.Company != null && this.editorContext.Company.Parameters.EmployeeAttendanceAnalysis && !this.logedUserAttendanceChecked)
            {
                DialogResult dialogResult = new FormConfirm("Pointage", "Souhaitez-vous sortir du pointage ?", true, false, string.Empty, ConfirmMode.Yesno)
                {
                    StartPosition = System.Windows.Forms.FormStartPosition.CenterParent,
                    Font = ((System.Windows.Forms.Control)base.form).Font
                }.ShowDialog();
                this.logedUserAttendanceChecked = true;
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    NormeLin.Plm.EmployeeActivity.EmployeeActivity_Factory.CheckOutEmployee(this.editorContext.Employee.Id, new System.Nullable<System.DateTime>(System.DateTime.Now), null, null, null, ValvoNia.Base.Enums.InformationSourceType.Sp, this.editorContext.Company.Parameters.EmployeeAttendanceAnalysis);
                }
            }
        }
        /// <summary>
        /// Only a positive editorContext.WsId triggers the check. The arguments are null-checked at
        /// that point, and the workstation id is read from editorContext. If the employee lacks the
        /// workstation and it still exists, the operator is alerted and false blocks the check-in.
        /// If it no longer exists, the workstation and CNC mode are cleared in the context and in
        /// the saved local settings, and true lets the check-in go on.
        /// </summary>
        private bool CheckWsAvailableForEmployee(Context context, Employee emp, EmployeeService employeeService)
        {
            if (this.editorContext.WsId > 0)
            {
                if (context == null)
                {
                    throw new ArgumentNullException(nameof(context));
                }
                if (emp == null)
                {
                    throw new ArgumentNullException(nameof(emp));
                }
                if (employeeService == null)
                {
                    throw new ArgumentNullException(nameof(employeeService));
                }
                if (!employeeService.HasWorkstation(emp.Id, this.editorContext.WsId))
                {
                    Ws_Row first = Ws_Factory.GetById(this.editorContext.WsId, null).GetFirst();
                    if (first != null)
                    {
                        Helper.AlertUnavailableWorkstation(first.WS_NAM.ToTrim(), base.Form);
                    }
                    else
                    {
                        this.editorContext.WsId = 0;
                        this.editorContext.CncMode = false;
                        ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.WorkstationId = 0;
                        ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode = false;
                        ValvoNia.Base.Configuration.LocalSettingsHelper.SaveFile(null);
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }

        #region user

        #region database

        /// <summary>
        /// An Unknown type returns false. Encoded puts the inner value in the operator box, and
        /// other known types return true, leaving the box as typed. An exception is shown to the
        /// user and the result stays true.
        /// </summary>
        private bool ParseBarCode(string barCode)
        {
            bool result = true;
            System.Console.WriteLine("Read ParseBarCode" + this.barCode);
            try
            {
                BarcodeType barcodeType = Helper.GetBarcodeType(barCode);
                if (barcodeType != BarcodeType.Unknown)
                {
                    if (barcodeType == BarcodeType.Encoded)
                    {
                        ((System.Windows.Forms.Control)base.Form.tbOperator).Text = Extension.InnerValue(barCode);
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (System.Exception e)
            {
                ElnoRa.MessageBox.Show(e);
            }
            return result;
        }

        /// <summary>
        /// There are three outcomes. If the employee may check in, a context is built, the
        /// workstation checked, the check-in recorded and the title updated. If the same employee
        /// badges again while btnOperations is checked, the UI is locked for 500 ms and then
        /// EnableUIForTimeAttendance opens the operations panel. Otherwise the employee is checked
        /// out, after a mood dialog when one applies, and cancelling that dialog keeps them checked
        /// in.
        /// </summary>
        private void EmployeeLogAccess(Employee emp)
        {
            if (EmployeeActivity_Factory.CanCheckIn(emp.Id, new System.Nullable<System.DateTime>(System.DateTime.Now), null))
            {
                this.context = this.GetContext(emp, null);
                if (this.context.WsId > 0)
                {
                    EmployeeService employeeService = new EmployeeService();
                    employeeService.LoadEmployeeWorkstations(emp, -1);
                    if (!this.CheckWsAvailableForEmployee(this.context, emp, employeeService))
                    {
                        return;
                    }
                }
                EmployeeActivity_Factory.CheckInEmployee(emp.Id, new System.Nullable<System.DateTime>(System.DateTime.Now), null, false, -1, ValvoNia.Base.Enums.InformationSourceType.Sp);
                this.moduleManager.SetTitle(this.context);
                Helper.AlertEmployeeAttendanceCheckIn(this, emp);
                return;
            }
            if (base.Form.btnOperations.Checked && this.context != null && this.context.EmpId == emp.Id)
            {
                DisableUI();
                // The continuation is scheduled on the UI synchronization context because
                // EnableUIForTimeAttendance touches controls.
                System.Threading.Tasks.Task.Factory.StartNew(delegate
                {
                    System.Threading.Thread.Sleep(500);
                }).ContinueWith(delegate (System.Threading.Tasks.Task t)
                {
                    EnableUIForTimeAttendance();
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                return;
            }
            bool flag = true;
            // The mood dialog appears only when a mood setting applies and today's value equals
            // -1. Predefined opens the dialog in its predefined mode.
            if (emp.TodayMoodParam != MoodStatus.None && (int)emp.TodayMoodValue == -1)
            {
                FormEmployeeMood formEmployeeMood = new FormEmployeeMood(emp, emp.TodayMoodParam == MoodStatus.Predefined);
                formEmployeeMood.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                ((System.Windows.Forms.Control)formEmployeeMood).Font = ((System.Windows.Forms.Control)base.form).Font;
                if (formEmployeeMood.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    flag = false;
                }
            }
            if (flag)
            {
                this.context = null;
                // The context is cleared before the check-out is recorded, and the title is reset
                // with an empty Context.
                EmployeeActivity_Factory.CheckOutEmployee(emp.Id, new System.Nullable<System.DateTime>(System.DateTime.Now), null, null, null, ValvoNia.Base.Enums.InformationSourceType.Sp, false);
                this.moduleManager.SetTitle(new Context(this));
                Helper.AlertEmployeeAttendanceCheckOut(this, emp);
            }
        }

        #endregion database

        #endregion user

        #endregion private methods

        #region Plm Message RabbitMQ

        /// <summary>
        /// Loads the server, user and password for the root vhost and gives up if the load fails or
        /// any key is absent afterwards. The server probe runs on a worker task. Only a non-empty
        /// answer enables messaging, creates the MultiThreading helper and builds the panel, so in
        /// every other case spMessage, controlMessageAction and multiThreading stay null.
        /// </summary>
        private void LoadRoutingKeyForCustomerMessagerie()
        {
            string vhostName = ValvoNia.Base.Variables.RabbitMQRootConfigName;
            // Keys are seeded with null values for LoadServiceDatabaseConfiguration to fill in.
            Dictionary<string, string> configureParams = new Dictionary<string, string>()
            {
                {
                    ConstParameter.RABBITMQ_CONFIG_SERVER,
                    null
                },
                {
                    ConstParameter.RABBITMQ_CONFIG_USERNAME,
                    null
                },
                {
                    ConstParameter.RABBITMQ_CONFIG_PASSWORD,
                    null
                }
            };
            if (!ConfigurationHelper.LoadServiceDatabaseConfiguration(vhostName, configureParams))
            {
                return;
            }
            string serverName = string.Empty;
            string userName = string.Empty;
            string passWord = string.Empty;
            string value;
            bool flag = true;
            if (configureParams.TryGetValue(ConstParameter.RABBITMQ_CONFIG_SERVER, out value))
            {
                serverName = value;
            }
            else
            {
                flag = false;
            }
            if (configureParams.TryGetValue(ConstParameter.RABBITMQ_CONFIG_USERNAME, out value))
            {
                userName = value;
            }
            else
            {
                flag = false;
            }
            if (configureParams.TryGetValue(ConstParameter.RABBITMQ_CONFIG_PASSWORD, out value))
            {
                passWord = value;
            }
            else
            {
                flag = false;
            }
            if (!flag)
            {
                return;
            }
            Task.Run(() =>
            {
                Dictionary<string, string> serverParameters = ServiceManager.ServerIsActive(vhostName, serverName, userName, passWord);
                if (serverParameters != null && serverParameters.Count > 0)
                {
                    ValvoNia.Base.Variables.IsMessagerieEnabled = true;
                    this.multiThreading = new MultiThreading((System.Windows.Forms.Control)this.Form);
                    LayoutMessage();
                }
            });
        }

        /// <summary>
        /// Called from the worker task. The panel object is set up here, but adding it to the form
        /// goes through multiThreading. Sizing matches FormMain_Resize, and the panel sits 20
        /// pixels inside the form's right edge and 50 below its top: a form at (100, 100) that is
        /// 1024 wide gives (304, 150) for an 800-wide panel.
        /// </summary>
        private void LayoutMessage()
        {
            int width = System.Math.Max(200, System.Math.Min(800, ((System.Windows.Forms.Control)base.Form).Width));
            int height = System.Math.Max(200, ((System.Windows.Forms.Control)base.Form).Height) - 100;
            DevComponents.DotNetBar.Controls.SlidePanel slidePanel = new DevComponents.DotNetBar.Controls.SlidePanel
            {
                Size = new System.Drawing.Size(width, height),
                SlideOutButtonVisible = true,
                SlideSide = DevComponents.DotNetBar.Controls.eSlideSide.Right
            };
            ((System.Windows.Forms.Control)slidePanel).Location = new System.Drawing.Point(((System.Windows.Forms.Form)base.Form).Location.X + ((System.Windows.Forms.Control)base.Form).Width - width - 20, ((System.Windows.Forms.Form)base.Form).Location.Y + 50);
            // The panel starts closed, and only its slide-out button is shown.
            slidePanel.IsOpen = false;
            ((System.Windows.Forms.UserControl)slidePanel).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)slidePanel).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            slidePanel.SlideOutButtonSize = new System.Drawing.Size(32, 60);
            slidePanel.SlideOutActiveButtonSize = new System.Drawing.Size(40, 70);
            this.spMessage = slidePanel;
            // The event hookups that follow need controlMessageAction, which AddMessageControls
            // creates.
            this.multiThreading.InvokeMethod(new System.Windows.Forms.MethodInvoker(AddMessageControls));
            this.controlMessageAction.MessageCancelEvent += new System.EventHandler(this.ControlMessageAction_CancelButtonClicked);
            this.controlMessageAction.MessageSendEvent += new System.EventHandler(this.ControlMessageAction_SendButtonClicked);
            ((System.Windows.Forms.Control)this.controlMessageAction).Leave += new System.EventHandler(this.spMessage_Leave);
        }

        /// <summary>
        /// Adds the panel to the form first, then fills it with the message editor, docked over its
        /// whole area and using the form's font.
        /// </summary>
        private void AddMessageControls()
        {
            ((System.Windows.Forms.Control)base.Form).Controls.Add((System.Windows.Forms.Control)this.spMessage);
            this.controlMessageAction = new ControlMessageAction
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                Font = ((System.Windows.Forms.Control)base.Form).Font
            };
            ((System.Windows.Forms.Control)this.spMessage).Controls.Add((System.Windows.Forms.Control)this.controlMessageAction);
        }

        /// <summary>
        /// Does nothing while messaging is off. An empty route hides the panel and its slide-out
        /// button and only disposes the employee consumer. A non-empty route subscribes to that
        /// employee's key.
        /// </summary>
        private void SetEmployeeRoutingKey(string route)
        {
            if (!ValvoNia.Base.Variables.IsMessagerieEnabled)
            {
                return;
            }
            if (string.IsNullOrEmpty(route))
            {
                this.spMessage.SlideOutButtonVisible = false;
                this.spMessage.IsOpen = false;
            }
            AddActionCustomerRoutingKey(ref this.consumerActions, MessageCustomerCategory.Employee, route);
        }

        /// <summary>
        /// Subscribes to the machine's key, replacing any earlier machine consumer.
        /// </summary>
        private void SreachActionInQueue(string route)
        {
            if (!ValvoNia.Base.Variables.IsMessagerieEnabled)
            {
                return;
            }
            AddActionCustomerRoutingKey(ref this.consumerMessages, MessageCustomerCategory.Machine, route);
        }

        /// <summary>
        /// Disposes the consumer passed by reference and clears the shared buffer under the lock.
        /// For a non-empty route with a known topic configuration, it then creates a new consumer
        /// and writes it back into the caller's field. A null or empty route therefore only
        /// unsubscribes, and an unknown configuration leaves the field null.
        /// </summary>
        private void AddActionCustomerRoutingKey(ref Consumer consumer, MessageCustomerCategory messageCustomerCategory, string route)
        {
            // Only an existing consumer takes the lock, and the check is repeated inside it. A
            // first subscription goes straight to creation.
            if (consumer != null)
            {
                lock (this.syncRoot)
                {
                    if (consumer != null)
                    {
                        consumer.Dispose();
                    }
                    consumer = null;
                    this.messageBuffereds.Clear();
                }
            }
            if (consumer == null && !string.IsNullOrEmpty(route))
            {
                PlmTopicCustomerConfig plmCustomerTopicConfig = MessageHelper.GetPlmCustomerTopicConfig(messageCustomerCategory, route);
                if (plmCustomerTopicConfig != null)
                {
                    consumer = new Consumer(plmCustomerTopicConfig, true);
                    // The handler is attached before consuming starts. A failed consumer is still
                    // kept in the field and disposed on the next call.
                    consumer.MessageReceived += new EventHandler(this.consumer_MessageReceived);
                    consumer.RegisterConsummer();
                }
            }
        }

        /// <summary>
        /// Duplicates are detected by MessageGuid under the lock and dropped. A new message is
        /// stored under the current tick count and alerted on the UI thread, with
        /// ReadPlmCustomerMessage as the callback.
        /// </summary>
        void consumer_MessageReceived(object sender, EventArgs e)
        {
            RabbitMQMessageEvent message = e as RabbitMQMessageEvent;
            long messageId = 0L;
            bool flag = false;
            Guid messageGuid = message.MessageGuid;
            lock (this.syncRoot)
            {
                foreach (KeyValuePair<long, RabbitMQMessageEvent> keyValuePair in this.messageBuffereds)
                {
                    if (keyValuePair.Value.MessageGuid == messageGuid)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    // The tick count serves both as the buffer key handed to the alert and as the
                    // arrival time used for pruning.
                    messageId = System.DateTime.Now.Ticks;
                    this.messageBuffereds.Add(messageId, message);
                }
            }
            if (!flag)
            {
                this.multiThreading.InvokeMethod(new System.Windows.Forms.MethodInvoker(delegate
                {
                    Jalvavel.Forms.Plm.RabbitMQ.Helper.ShowMessageAlert(message, messageId, new System.Action<long>(ReadPlmCustomerMessage));
                }));
                // Pruning walks the buffer in enumeration order and stops at the first entry
                // within the lifetime, so only the leading run of expired entries is collected and
                // then removed under the lock. Example: with entries 12 and 3 minutes old, the
                // first is removed and the second ends the scan.
                if (this.messageBuffereds.Count > 0)
                {
                    long ticks = System.DateTime.Now.Ticks;
                    List<long> list = new List<long>();
                    foreach (KeyValuePair<long, RabbitMQMessageEvent> keyValuePair in this.messageBuffereds)
                    {
                        if (ticks - keyValuePair.Key <= MessageBufferLifetimeTicks)
                        {
                            break;
                        }
                        list.Add(keyValuePair.Key);
                    }
                    if (list.Count > 0)
                    {
                        lock (this.syncRoot)
                        {
                            foreach (long key in list)
                            {
                                this.messageBuffereds.Remove(key);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing if the id has already been pruned or cleared. Otherwise it opens the editor
        /// prefilled as a reply, with the message text preceded by its number: stamp 42 and text
        /// "Hello" give "Le message numéro &lt;b&gt;42&lt;/b&gt;&lt;br/&gt;Hello".
        /// </summary>
        private void ReadPlmCustomerMessage(long messageId)
        {
            RabbitMQMessageEvent messageEvent;
            if (this.messageBuffereds.TryGetValue(messageId, out messageEvent))
            {
                this.multiThreading.InvokeMethod(delegate
                {
                    string message = string.Format("Le message numéro <b>{0}</b><br/>{1}", new object[]
                    {
                         messageEvent.MessageStamp,
                        messageEvent.Message
                    });
                    this.ShowPlmMessageCreation(messageEvent.MessageTypeId, messageEvent.MessageGroupId, messageEvent.ConversationId, message, messageEvent.MessageContents, messageEvent.RouteReply);
                });
                // Acknowledgement follows the request to show the editor, whatever the operator
                // then does with it.
                MessageHelper.MessageAcknowledge(messageEvent);
            }
        }
        /// <summary>
        /// Default arguments of -1 and null open an empty message. The editor receives
        /// editorContext's company id and employee. Opening the panel also shows its slide-out
        /// button again after an empty employee route has hidden it.
        /// </summary>
        public void ShowPlmMessageCreation(int mtpId = -1, int mgpId = -1, int conversationID = -1, string message = null, List<MessageContent> messageContents = null, string routeReply = null)
        {
            this.spMessage.SlideOutButtonVisible = true;
            this.spMessage.IsOpen = true;
            ((System.Windows.Forms.Control)this.spMessage).BringToFront();
            this.controlMessageAction.Display(this.editorContext.CpyId, this.editorContext.Employee, mtpId, mgpId, conversationID, message, messageContents, routeReply);
        }

        #endregion Plm Message RabbitMQ
    }
}
