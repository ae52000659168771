/*
 * Runs the workshop assistant inside a host metro form. OpenForm works out the workstation and
 * waits for a background license check that keeps asking until a license is granted. It then
 * either shows the interface at once or opens a workstation picker whose selection reaches the
 * same ShowInterface path. ShowInterface shows the only visible module, the default module, or a
 * module menu. At most one module manager and one menu are held in fields, and their close
 * handlers detach, dispose and null them. Closed is raised when the assistant ends, and OnClosed
 * then releases the license lock taken by OpenForm.
 */
using ElnoRa;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Metro;
using VelviLor;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvoNia.UI;
using ZalneBex.Enums;
using Jalvavel.WorkshopAssistant.Forms;
using Jalvavel.WorkshopAssistant.Properties;
using NormeLin.Base.Lock_Licence;
using NormeLin.Base;
using Jalvavel.Processes.Api.Model;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopAssistant.Modules
{
    public class ModuleManager
    {
        /// <summary>
        /// Forwarded from the picker, the menu, or the shown module when that closing ends the
        /// assistant.
        /// </summary>
        public event ClosingEventHandler Closing;
        public event EventHandler Closed;
        /// <summary>
        /// Relayed from both the module manager and the menu, with this manager as sender.
        /// </summary>
        public event EventHandler MessageClickedEvent;
        public delegate void MachineSelectedEventHandler(object sender, MachineSelectedEventArgs args);
        /// <summary>
        /// Raised with the workstation name once ShowInterface has chosen what to display.
        /// </summary>
        public event MachineSelectedEventHandler MachineSelectedEvent;

        private FormMetroAppBase mainForm;
        /// <summary>
        /// Set by the license loop and cleared in OnClosed, so the license is released at most once
        /// per grant.
        /// </summary>
        private bool licenseGranted;
        /// <summary>
        /// Kept from the license check so that OnClosed can delete the lock row it added.
        /// </summary>
        private Lock_Licence_Table lockLicenceTable;
        private LockedModule lockedModule;
        /// <summary>
        /// Null when no module is displayed; KqClosed disposes and clears it.
        /// </summary>
        private IMetroUserControlManager currentManager;
        private ModuleItemList modules;
        /// <summary>
        /// Null when the menu is closed; the module close handlers test it to decide between going
        /// back to the menu and ending the assistant.
        /// </summary>
        private FormMenuManager menuManager;
        /// <summary>
        /// WorkshopAssistantModule.Null means no default; it is used only when more than one module
        /// is visible.
        /// </summary>
        private ValvoNia.Base.Enums.WorkshopAssistantModule defaultModule;
        /// <summary>
        /// The license task routes both GetLicense and the lock dialog through InvokeMethod on this
        /// object.
        /// </summary>
        private ValvoNia.UI.MultiThreading multiThreading;
        private FormSelectWorkstationManager selectWorkstationManager;

        public Jalvavel.Forms.Metro.FormMetroAppBase Form => mainForm;
        public Jalvavel.Forms.Metro.IMetroUserControlManager CurrentForm => currentManager;

        public ValvoNia.Base.Enums.WorkshopAssistantModule DefaultModule 
        { 
            get => defaultModule; 
            set => defaultModule = value; 
        }
        public ModuleManager(FormMetroAppBase form)
        {
            if (form == null)
                throw new ArgumentNullException("Erreur : la valeur de form est manquante.");
            mainForm = form;
            modules = new ModuleItemList();
            // Création du multithread de la form pour animer la barre de chargement située dans BackgroundToWork
            multiThreading = new MultiThreading(mainForm);
        }
        public ModuleItem[] GetModuleList()
        {
            return modules.ToArray();
        }
        /// <summary>
        /// Ajoute un élement
        /// </summary>
        /// <param name="item"></param>
        public void AddModule(ModuleItem item)
        {
            // Modules must be registered before OpenForm, because ShowInterface, the menu and
            // module closing all read this list.
            modules.Add(item);
        }

        #region Méthodes publiques

        /// <summary>
        /// Ouvre le menu de la console.
        /// </summary>
        /// <param name="context"></param>
        public bool OpenForm(Context context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(Properties.Resources.Error_Missing_Value_WaContext);
            }
            // Identification du poste  
            Workstation item = DeterminateWorkstation(context);

            // Vérification de la licence.
            Task taskLicence = Task.Factory.StartNew(() => LockModuleForWorkstation((context.CncMode ? ValvoNia.Base.Features.ProductionWaCnc : ValvoNia.Base.Features.ProductionFeedback), context.EmpId));
            // Waits 20 ms at a time and pumps messages between waits so the form stays responsive.
            // If the license dialog throws, Wait rethrows it here as an AggregateException. The
            // feature checked depends on CncMode.
            while (!taskLicence.Wait(20))
            {
                Application.DoEvents();
            }

            // The WsId must be set before ShowInterface, because the module managers are built
            // from this context.
            if (item != null)
            {
                context.WsId = item.Id;
                // Affichage du menu général
                ShowInterface(context, item);
            }
            else
            {
                // No workstation could be picked automatically, so the picker is shown and the
                // flow continues in the Kv handlers.
                selectWorkstationManager = new FormSelectWorkstationManager(context);
                selectWorkstationManager.Closed += KvSelectWorkstationClosed;
                // On ne ferme pas le composant lors de la validation, c'est lui qui s'en charge.
                selectWorkstationManager.CloseOnSelected = false;
                selectWorkstationManager.Load();
                selectWorkstationManager.WorkstationSelected += KvWorkstationSelected;
                selectWorkstationManager.Closing += KvSelectWorkstationClosing;
                selectWorkstationManager.Show(eSlideSide.Bottom);
            }
            // The result does not tell whether a workstation was chosen; on the picker path the
            // outcome arrives later through events.
            return true;
        }

        #endregion

        #region Catch Events

        /// <summary>
        /// Closing the picker without a selection counts as cancelling the assistant. A close that
        /// follows a selection comes from KvWorkstationSelected and is not forwarded.
        /// </summary>
        private void KvSelectWorkstationClosing(object sender, ClosingEventArgs e)
        {
            if (selectWorkstationManager.SelectedWorkstation == null)
            {
                OnClosing(e);
            }
        }

        private void KvSelectWorkstationClosed(object sender, ClosedEventArgs e)
        {
            // Read before Dispose, since the field is cleared just below.
            bool isCanceled = (selectWorkstationManager.SelectedWorkstation == null);
            // Detaching component events.
            selectWorkstationManager.Closing -= KvSelectWorkstationClosing;
            selectWorkstationManager.Closed -= KvSelectWorkstationClosed;
            selectWorkstationManager.WorkstationSelected -= KvWorkstationSelected;
            selectWorkstationManager.Dispose();
            selectWorkstationManager = null;

            // On cancel, OnClosed also releases the license taken in OpenForm.
            if (isCanceled)
            {
                OnClosed();
            }
        }

        /// <summary>
        /// Because CloseOnSelected is false, this handler closes the picker itself after showing
        /// the interface. KvSelectWorkstationClosed then sees a selection and does not raise
        /// Closed.
        /// </summary>
        private void KvWorkstationSelected(object sender, EventArgs e)
        {
            if (selectWorkstationManager.SelectedWorkstation != null)
            {
                selectWorkstationManager.Context.WsId = selectWorkstationManager.SelectedWorkstation.Id;
                ShowInterface(selectWorkstationManager.Context as Context, selectWorkstationManager.SelectedWorkstation);
                selectWorkstationManager.Close(DialogResult.None, eSlideSide.Top);
            }
        }

        /// <summary>
        /// Keeps the registered modules whose IsVisible accepts the context. For example, with
        /// three registered modules and only one visible, ShowInterface opens that one directly,
        /// and closing it raises Closed instead of reopening the menu.
        /// </summary>
        private ModuleItemList ListOfUsedModules(Context context)
        {
            var list = new ModuleItemList();
            foreach (var item in modules)
            {
                if (item.IsVisible(context))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Builds one of three titles: app name, post label, workstation name, operator label,
        /// operator name and suffix; app name, operator label, operator name and suffix; or the app
        /// name alone, empty if null. With a workstation but a blank EmpName, the workstation name
        /// is not shown.
        /// </summary>
        private void DisplayTitle(Context context, Workstation workstation)
        {
            // Ajout du nom du poste et de l'opérateur dans la titlebar.
            if ((workstation != null))
            {
                if (!string.IsNullOrWhiteSpace(context.EmpName))
                {
                    this.Form.MetroShell.TitleText = (Program.App.Name + (Properties.Resources.Label_Post + (workstation.Name + (Properties.Resources.Label_Operator_Factorize + (context.EmpName + Properties.Resources.Label_Dynamic_Implementation_Title)))));
                    return;
                }
            }
            if (!string.IsNullOrWhiteSpace(context.EmpName))
            {
                this.Form.MetroShell.TitleText = (Program.App.Name + (Properties.Resources.Label_Operator_Factorize + (context.EmpName + Properties.Resources.Label_Dynamic_Implementation_Title)));
                return;
            }
            this.Form.MetroShell.TitleText = (Program.App.Name ?? "");
        }
        /// <summary>
        /// Title with the operator only, followed by a shell refresh.
        /// </summary>
        internal void SetTitle(Context context)
        {
            DisplayTitle(context, null);
            this.Form.MetroShell.Refresh();
        }

        /// <summary>
        /// Affiche l'interface principale.
        /// </summary>
        /// <param name="context"></param>
        private void ShowInterface(Context context, Workstation workstation)
        {
            // Ajout du nom du poste et de l'opérateur dans la titlebar.
            DisplayTitle(context, workstation);
            // Applications contient les applications autorisées à s'afficher.
            var list = ListOfUsedModules(context);
            // No visible module is an error; it propagates to OpenForm or to the picker's
            // selection handler.
            if (list.Count == 0)
            {
                throw new InvalidOperationException(Properties.Resources.Error_Invalid_Operation_ModuleItemList);
            }
            // A single visible module is opened directly, with no menu, under a wait cursor.
            if (list.Count == 1)
            {
                Form.Cursor = Cursors.WaitCursor;

                // un seul module, on affiche d'office.
                ShowManagerForModule(context, list.First().Type);
                Form.Cursor = Cursors.Arrow;
            }
            else
            {
                // Affichage du module par défaut si demandé
                if (defaultModule != WorkshopAssistantModule.Null)
                {
                    // The default module applies only if it is among the visible modules;
                    // otherwise the menu opens. The early return stops OnMachineSelected from
                    // being raised twice.
                    if (list.Contains(defaultModule))
                    {
                        Form.Cursor = Cursors.WaitCursor;

                        ShowManagerForModule(context, defaultModule);
                        Form.Cursor = Cursors.Arrow;
                        OnMachineSelected(workstation);
                        return;
                    }

                }
                // on lance le menu windows
                context.MenuSelection = true;
                // The context is flagged for menu selection before the menu opens from the bottom.
                OpenMenu(context, eSlideSide.Bottom);
            }
            OnMachineSelected(workstation);
        }
        /// <summary>
        /// Permet la vérification de la license et sa mise à jour.
        /// </summary>
        private Lock_Licence_Row LockModuleForWorkstation(Feature feature, int userId)
        {
            // Deletes this workstation's existing lock and reads the lock table for the feature's
            // OldID. It then asks for the license until it is granted, showing the lock dialog
            // after each refusal. Once granted, it adds a lock row for this module and user and
            // keeps it in lockedModule for OnClosed. OpenForm discards the returned row.
            Lock_Licence_Row tmp = null;
            Lock_Licence_Factory.DelLockLicenceForWorkstation();
            lockLicenceTable = Lock_Licence_Factory.GetLockForModule(feature.OldID, null);
            licenseGranted = false;
            while (!licenseGranted)
            {
                multiThreading.InvokeMethod(() => licenseGranted = VelviLor.Manager.GetLicense(feature));
                if (!licenseGranted)
                {
                    multiThreading.InvokeMethod(() => DisplayLockLicence(feature));
                }
            }
            tmp = Lock_Licence_Factory.AddLockLicence(lockLicenceTable, feature.OldID, Variables.ModuleName, userId);
            lockedModule = new LockedModule(feature, tmp);
            return tmp;
        }

        /// <summary>
        /// Affiche la fenêtre de verrouillage de licence.
        /// </summary>
        private void DisplayLockLicence(Feature feature)
        {
            // The dialog is disposed on every exit. Abort or Ignore throws and ends the license
            // loop; any other result returns, and GetLicense is tried again.
            using (FormLockLicenceManager manager = new FormLockLicenceManager(feature))
            {
                manager.Load();
                manager.LightVisible = false;
                DialogResult result = manager.ShowDialog();
                if (result == DialogResult.Abort || result == DialogResult.Ignore)
                {
                    throw new Exception(Traduction.TradWord("Erreur de licence."));
                }
            }
        }

        /// <summary>
        /// Affiche le module lié à l'enum passé en paramètre.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="app"></param>
        private void ShowManagerForModule(Context context, WorkshopAssistantModule app)
        {
            // Only checks that the module is registered, not that it is visible.
            if (!modules.Contains(app))
            {
                throw new InvalidOperationException(Properties.Resources.Error_InvalidOperation_ShowManagerForModule);
            }
            var mod = modules[app];
            // The manager is loaded and laid out to fill the form with scrolling. Its close and
            // message handlers are attached before Show, so those events come back to this class.
            currentManager = mod.GetManager(context);
            ((IObjectManager)currentManager).Load();
            ((Control)currentManager.Form).Dock = DockStyle.Fill;
            ((ScrollableControl)currentManager.Form).AutoScroll = true;
            ((Control)currentManager.Form).Margin = new Padding(4, 5, 4, 5);
            ((Control)currentManager.Form).Padding = new Padding(20);
            currentManager.Closing += KqClosing;
            currentManager.Closed += KqClosed;
            currentManager.MessageClickedEvent += KqMessageClickedEvent;

            // Workstation changes are followed only for managers that support them; KqClosed
            // detaches this handler.
            if (currentManager is IWorkstationSwitch ws)
            {
                ws.Workstation += WorkStationChanged;
            }

            // A failing Show is reported in a message box and not rethrown; the handlers stay
            // attached.
            try
            {
                currentManager.Show(eSlideSide.Right);
            }
            catch (Exception e)
            {
                ElnoRa.MessageBox.Show(e);
            }
        }

        /// <summary>
        /// With the menu open, closing a module returns to the menu, so Closing is forwarded only
        /// when no menu exists.
        /// </summary>
        private void KqClosing(object sender, ClosingEventArgs e)
        {
            if (menuManager == null)
            {
                OnClosing(e);
            }
        }

        /// <summary>
        /// Closing the menu ends the assistant: the title is reset, the menu is detached and
        /// disposed, and OnClosed releases the license.
        /// </summary>
        private void FormMenuManagerClosed(object sender, EventArgs e)
        {
            this.Form.MetroShell.TitleText = string.Format(Properties.Resources.Label_Post, Program.App.Name);
            Form.MetroShell.Refresh();

            menuManager.Selected -= this.FormMenuManagerSelected;
            menuManager.Closing -= this.FormMenuManagerClosing;
            menuManager.Closed -= this.FormMenuManagerClosed;
            menuManager.MessageClickedEvent -= this.KqMessageClickedEvent;
            menuManager.Dispose();
            menuManager = null;
            OnClosed();
        }
        /// <summary>
        /// The module opens while the menu stays open, so closing that module leads back to the
        /// menu.
        /// </summary>
        private void FormMenuManagerSelected(object sender, SelectedModuleEventArgs e)
        {
            ShowManagerForModule(menuManager.Context, e.Type);
        }
        private void FormMenuManagerClosing(object sender, ClosingEventArgs e)
        {
            OnClosing(e);
        }
        private void KqClosed(object sender, EventArgs e)
        {
            // The context is read before the manager is disposed and cleared, because it is needed
            // to decide what to show next.
            Context c = (Context)currentManager.Context;
            if (currentManager is IWorkstationSwitch)
            {
                ((IWorkstationSwitch)currentManager).Workstation -= this.WorkStationChanged;
            }
            currentManager.MessageClickedEvent -= this.KqMessageClickedEvent;
            // Libération du contrôle.
            currentManager.Closing -= KqClosing;
            currentManager.Closed -= this.KqClosed;
            ((IDisposable)currentManager).Dispose();
            currentManager = null;

            // fix : must be called after processing of form closed to avoid missing repaint.
            if (menuManager == null)
            {
                this.Form.MetroShell.TitleText = string.Format(Properties.Resources.Label_Post_Base, Program.App.Name);
                Form.MetroShell.Refresh();
            }

            // With a menu open, nothing more happens. Otherwise, if more than one module is
            // visible the menu reopens with a null slide side; if only one is visible, the
            // assistant closes.
            if (menuManager == null)
            {
                // Réaffichage du menu si nécessaire.
                if (ListOfUsedModules(c).Count > 1)
                {
                    OpenMenu(c, null);
                }
                else
                {
                    OnClosed();
                }
            }
        }
        /// <summary>
        /// Updates the module's context and the title with the new workstation;
        /// MachineSelectedEvent is not raised here.
        /// </summary>
        private void WorkStationChanged(object sender, ChangeWorkstationEventArgs e)
        {
            Context c = (Context)currentManager.Context;
            // Enregistrement du nouveau poste dans le context
            c.WsId = e.Workstation.Id;
            // Ajout du poste sélectionné dans le titlebar.
            DisplayTitle(c, e.Workstation);
        }

        /// <summary>
        /// Ouvre le menu de sélection des modules.
        /// </summary>
        /// <param name="c">Contexte de l'application</param>
        /// <param name="slide"></param>
        private void OpenMenu(Context c, eSlideSide? slide = eSlideSide.Bottom)
        {
            // Only one menu may exist; KqClosed calls this only when menuManager is null.
            if (menuManager != null)
            {
                throw new InvalidOperationException();
            }
            // Création du component de sélection des modules.
            menuManager = new FormMenuManager(c, modules);
            // Chargement des menus.
            menuManager.Load();
            menuManager.Selected += this.FormMenuManagerSelected;
            menuManager.Closing += this.FormMenuManagerClosing;
            menuManager.Closed += this.FormMenuManagerClosed;
            menuManager.MessageClickedEvent += this.KqMessageClickedEvent;
            // Affichage du component dans la form courante
            menuManager.Show(slide);
        }

        private void KqMessageClickedEvent(object sender, EventArgs e)
        {
            if (MessageClickedEvent != null)
            {
                MessageClickedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// A workstation is needed whenever there are subscribers; the callers in ShowInterface
        /// pass the workstation from OpenForm or from the picker.
        /// </summary>
        private void OnMachineSelected(Workstation ws)
        {
            if (MachineSelectedEvent != null)
            {
                MachineSelectedEvent(this, new MachineSelectedEventArgs(ws.Name));
            }
        }

        /// <summary>
        /// An empty list gives null. A positive WsId gives the matching workstation, or null if it
        /// is not in the list. With no WsId and exactly one workstation, that one is used. For
        /// example, WsId 0 with two workstations gives null, and OpenForm then shows the picker.
        /// </summary>
        private Workstation DeterminateWorkstation(Context context)
        {
            // On recharge la liste des postes disponibles si nécessaire.
            var list = context.SelectableWorkstations;
            Workstation result = null;

            // s'il n'y aucun poste dans la liste, on arrête de suite.
            if (list.Count == 0)
            {
                return result;
            }

            // Récupération de l'identifiant du poste actuel
            if (context.WsId > 0)
            {
                if (list.Contains(context.WsId))
                {
                    result = list[context.WsId];
                }
                else
                {
                    return result;
                }
            }
            else if (list.Count == 1)
            {
                result = list.First();
            }
            return result;
        }

        #endregion

        protected virtual void OnClosing(Jalvavel.Forms.Metro.ClosingEventArgs e)
        {
            if (Closing != null)
            {
                Closing(this, e);
            }
        }

        /// <summary>
        /// Subscribers are notified before the license is released.
        /// </summary>
        protected virtual void OnClosed()
        {
            if (Closed != null)
            {
                Closed(this, new EventArgs());
            }

            if (licenseGranted && lockedModule != null)
            {
                // The lock row is deleted only if the release succeeds. licenseGranted is cleared
                // either way, so a second OnClosed does not release again.
                if (VelviLor.Manager.ReleaseLicense(lockedModule.ProtectKey, true))
                {
                    Lock_Licence_Factory.DelLockLicence(lockLicenceTable, lockedModule.LockLicenceModuleRow);
                }
                licenseGranted = false;
            }
        }
    }
}
