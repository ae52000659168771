/*
 * Coordinates the ribbon main window's chrome around whether a managed form is open: side panels,
 * the communication bar, the registry warning and the release-note button are shown only while no
 * managed form is open. Message and info panel events come back into UpdateSidePanelsVisibility,
 * and info images the user excluded are cancelled before they load. The database version is read
 * from the PLM parameter and log tables. Lock prompts are turned into message boxes and mapped
 * back to lock results. The nested classes hold the delegates and values used by lambdas elsewhere
 * in the manager.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Messages;
using ElnoRa.SpInfo;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Remoting;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Lock_Licence;
using NormeLin.Base.Param;
using NormeLin.Base.UserGroup;
using Jalvavel.Forms.Data.RabbitMQ.MessageAction;
using BaseItem = DevComponents.DotNetBar.BaseItem;
using Jalvavel.Forms.Update;
using Jalvavel.Update.Db;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
  public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
  {
    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, this is true when ManualSectionNesting is missing,
    /// or when SectionNesting and SectionNestingLight are both missing; with all three present it
    /// is false.
    /// </summary>
    private bool arc()
    {
      return !ModuleManager.Manager.HaveModule(Features.ManualSectionNesting) || !ModuleManager.Manager.HaveModule(Features.SectionNesting) && !ModuleManager.Manager.HaveModule(Features.SectionNestingLight);
    }

    /// <summary>
    /// True when SectionNestingLight is missing, or when ProjectManager, SectionNesting and
    /// ManualSectionNesting are all missing.
    /// </summary>
    private bool ard()
    {
      return !ModuleManager.Manager.HaveModule(Features.SectionNestingLight) || !ModuleManager.Manager.HaveModule(Features.ProjectManager) && !ModuleManager.Manager.HaveModule(Features.SectionNesting) && !ModuleManager.Manager.HaveModule(Features.ManualSectionNesting);
    }

    private void _updatechecker_FormUpdateOpening(object sender, CancelEventArgs e)
    {
      if (this.currentManagedForm == null)
        return;
      // Dispose reports whether the managed form agreed to close; a refusal cancels the opening of
      // the update form so the open work is not lost.
      e.Cancel = !this.currentManagedForm.Dispose();
    }

    /// <summary>
    /// Each info panel is resumed only while it is visible and no managed form is open, and is
    /// suspended otherwise. For example, with a managed form open and one message pending, the
    /// right and left panels are hidden and both info panels are suspended.
    /// </summary>
    private void UpdateSidePanelsVisibility()
    {
      bool haveMessage = this.Form.pnlMessage.HaveMessage;
      bool spInfoOpen = !this.Form.pnlSpInfo.IsClosed;
      ((Control) this.Form.pnlMessage).Visible = haveMessage;
      ((Control) this.Form.pnlSpInfo).Visible = spInfoOpen;
      ((Control) this.Form.pnlRight).Visible = this.currentManagedForm == null && (haveMessage || spInfoOpen);
      ((Control) this.Form.pnlLeft).Visible = this.currentManagedForm == null && this.Form.pnlSpInfoLarge.HaveImageLoaded;
      if (spInfoOpen && this.currentManagedForm == null)
        this.Form.pnlSpInfo.Resume();
      else
        this.Form.pnlSpInfo.Suspend();
      if (this.Form.pnlSpInfoLarge.HaveImageLoaded && this.currentManagedForm == null)
        this.Form.pnlSpInfoLarge.Resume();
      else
        this.Form.pnlSpInfoLarge.Suspend();
    }

    /// <summary>
    /// The warning label is shown only when its Tag converts to true; a Tag that does not convert
    /// counts as false, so the label stays hidden.
    /// </summary>
    private void UpdateComBarAndWarningVisibility()
    {
      this.UpdateReleaseNoteButton();
      this.Form.barCom.Visible = this.currentManagedForm == null;
      this.Form.lbWarningSPRegistry.Visible = this.currentManagedForm == null && this.Form.lbWarningSPRegistry.Tag.ToBoolean(false);
    }

    private void UpdateReleaseNoteButton()
    {
      // The release-note file is refreshed first so that ReleaseNoteAvailable reflects the current
      // file when it sets the button's visibility.
      this.releaseNoteManager.UpdateReleaseNoteFile();
      ((BaseItem) this.Form.btnReleaseNote).Visible = this.releaseNoteManager.ReleaseNoteAvailable;
    }

    private void HideSidePanels()
    {
      // Suspends both info panels before hiding their containers, so they do not keep working
      // while out of view.
      this.Form.pnlSpInfo.Suspend();
      this.Form.pnlSpInfoLarge.Suspend();
      ((Control) this.Form.pnlRight).Visible = false;
      ((Control) this.Form.pnlLeft).Visible = false;
    }

    private void HideComBarAndWarning()
    {
      this.Form.lbWarningSPRegistry.Visible = false;
      this.Form.barCom.Visible = false;
    }

    private void pnlMessage_UpdateMessageCollection(object sender, UpdateMessageCollectionEventArgs e)
    {
      // Events from anything other than a live MessagePanel are dropped, so a disposed panel
      // cannot push a collection change through OnUpdateMessageCollection.
      if (sender == null || !(sender is MessagePanel) || (sender as MessagePanel).IsDisposed)
        return;
      this.OnUpdateMessageCollection(e);
    }

    private void pnlMessage_MessagesUpdated(object sender, EventArgs e)
    {
      this.UpdateSidePanelsVisibility();
    }

    private void pnlSpInfo_CloseAsking(object sender, ImageGuidEventArgs e)
    {
      if (ElnoRa.MessageBox.Show(Traduction.TradWord("Voulez vous vraiment supprimer cette information ?"), Traduction.TradWord("Suppression de l'information"), SP_Message_Image.question, MessageBoxButtons.YesNo) == DialogResult.No && this.ExcludedManager != null)
        this.ExcludedManager.AddExcluded(e.Guid);
      // The panels are re-evaluated after the prompt whatever the user answers.
      this.UpdateSidePanelsVisibility();
    }

    private void pnlSpInfoLarge_OpenEditPanel(object sender, EventArgs e)
    {
      FormEditSpInfoImageManager infoImageManager = new FormEditSpInfoImageManager();
      // The finally block disposes the edit manager even when Load or ShowDialog throws.
      try
      {
        ((ObjectManager<FormEditSpInfoImage>) infoImageManager).Load();
        ((FormManager<FormEditSpInfoImage>) infoImageManager).ShowDialog();
      }
      finally
      {
        if (infoImageManager != null)
          ((IDisposable) infoImageManager).Dispose();
      }
    }

    private void pnlSpInfo_ImageLoading(object sender, ImageGuidEventArgs e)
    {
      // Any info image whose Guid the ExcludedManager lists has its loading cancelled; with no
      // ExcludedManager every image loads.
      if (this.ExcludedManager == null || !this.ExcludedManager.IsExcluded(e.Guid))
        return;
      ((CancelEventArgs) e).Cancel = true;
    }

    private void pnlSpInfoLarge_CloseCurrentImage(object sender, EventArgs e)
    {
      this.UpdateSidePanelsVisibility();
    }

    private void pnlSpInfo_Loaded(object sender, EventArgs e)
    {
      this.UpdateSidePanelsVisibility();
    }

    private void pnlSpInfo_UpdateSpInfoVersion(object sender, UpdateSpInfoVersionEventArgs e)
    {
      // Stores the version the info panel reports under the UPD_IN_PROGRESS section, key
      // LAST_VERSION.
      Param_Factory.EcritParam("UPD_IN_PROGRESS", "LAST_VERSION", (object) e.Version);
    }

    private void GetDbVersion(object sender, SpVersionEventArgs e)
    {
      int result = 0;
      // ExecuteScalar returns null when no BASE_VERSION row exists, which selects the 1.0.0.0.0
      // fallback below.
      object obj = ConnexionManager.PlmMain.GetCommand("SELECT [PMM_VALUE] FROM [PLM].[PARAM_MAIN] WHERE [PMM_NAME] = 'BASE_VERSION';").ExecuteScalar();
      if (obj != null)
      {
        e.Version = new SpVersion(obj.ToString());
        System.Version v = ValvoNia.Base.PackageVersion.GetVersion(string.Empty, false);
        // The public name is copied only when major, minor and build all match the running package
        // version; the revision is not compared.
        if (e.Version.Major == v.Major && e.Version.Minor == v.Minor && e.Version.Build == v.Build)
          e.Version.PublicName = ValvoNia.Base.PackageVersion.GetPublicName(string.Empty);
        // The revision is replaced by the highest log ID; if that value does not parse as an int,
        // the method returns and the version keeps the revision parsed from the stored string.
        if (!int.TryParse(ConnexionManager.PlmMain.GetCommand("SELECT max([LOG_ID]) FROM [PLM].[LOG];").ExecuteScalar().ToString(), out result))
          return;
        e.Version.Revision = result;
      }
      else
        e.Version = new SpVersion(1, 0, 0, 0, 0, (string) null);
    }

    private void LockFonction_ActionAsking(object sender, LockActionAskingEventArgs e)
    {
      SP_Message_Image image;
      // Only ActionError and AccessError are expected; any other message type throws before a
      // dialog is shown.
      if (e.MessageType == LockMessageType.ActionError)
        image = SP_Message_Image.Error;
      else if (e.MessageType == LockMessageType.AccessError)
        image = SP_Message_Image.Warning;
      else
        throw new InvalidOperationException(NormeLin.Remoting.Resources.DialogResourceService.UNEXPECTEDLOCKERRORMESSAGE);
      MessageBoxButtons buttons;
      switch (e.Action)
      {
        case LockMessageAction.OK:
          buttons = MessageBoxButtons.OK;
          break;
        case LockMessageAction.Retry_Cancel:
          buttons = MessageBoxButtons.RetryCancel;
          break;
        // Both retry-ignore actions show Abort/Retry/Ignore buttons, but only Abort_Retry_Ignore
        // takes the overload with the three extra false arguments.
        case LockMessageAction.Abort_Retry_Ignore:
        case LockMessageAction.Cancel_Retry_Ignore:
          buttons = MessageBoxButtons.AbortRetryIgnore;
          break;
        default:
          throw new InvalidOperationException(NormeLin.Remoting.Resources.DialogResourceService.UNEXPECTEDLOCKERRORMESSAGE);
      }
      DialogResult dialogResult;
      if (e.Action == LockMessageAction.Abort_Retry_Ignore)
        dialogResult = ElnoRa.MessageBox.Show(e.Message, "Verrou des données de la base", image, buttons, false, false, false);
      else
        dialogResult = ElnoRa.MessageBox.Show(e.Message, "Verrou des données de la base", image, buttons);
      // Converts the dialog answer back into a lock result; answers such as Yes, No or None have
      // no lock equivalent and throw.
      switch (dialogResult)
      {
        case DialogResult.OK:
          e.Result = LockMessageResult.OK;
          break;
        case DialogResult.Abort:
          e.Result = LockMessageResult.Abort;
          break;
        case DialogResult.Cancel:
          e.Result = LockMessageResult.Cancel;
          break;
        case DialogResult.Ignore:
          e.Result = LockMessageResult.Ignore;
          break;
        case DialogResult.Retry:
          e.Result = LockMessageResult.Retry;
          break;
        default:
          throw new InvalidOperationException(NormeLin.Remoting.Resources.DialogResourceService.UNEXPECTEDLOCKERRORMESSAGE);
      }
    }

    private void frmMessage_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Detaching the handler stops the closed form from keeping a delegate to this manager, and
      // clearing the field lets the next request create a fresh message form.
      if (this.frmMessage != null)
        ((Form) ((ObjectManager<FormMessageCreation>) this.frmMessage).Form).FormClosed -= new FormClosedEventHandler(this.frmMessage_FormClosed);
      this.frmMessage = null;
    }

    private void frmDialogMessage_FormClosed(object sender, FormClosedEventArgs e)
    {
      if (this.frmDialogMessage != null)
        ((Form) ((ObjectManager<FormMessageCreation>) this.frmDialogMessage).Form).FormClosed -= new FormClosedEventHandler(this.frmDialogMessage_FormClosed);
      this.frmDialogMessage = null;
    }

    private void RunInitEnvironnement()
    {
      this.InitEnvironnement();
    }

    private bool UpdateNationalReferentialPath(string pathToWrite)
    {
      // The flag activation with value 1 is added only when the parameter update succeeds; the
      // caller gets the same success value.
      bool flag = Param_Factory.UpdateParam("NATIONAL_REFERENTIAL_PATH", (object) pathToWrite);
      if (flag)
        this.AddSloanFlagActivation(1);
      return flag;
    }

    private void CloseAfterVersionCheckFailed()
    {
      this.Close();
    }

    private void ActivateForm()
    {
      ((Form) this.Form).Activate();
    }

    private void CloseAfterIdentificationFailed()
    {
      this.Close();
    }

    private void asb()
    {
      this.aoq();
    }

    private void asc()
    {
      this.aol();
      this.CreateMenu();
    }

    private void asd()
    {
      this.apl();
    }

    private void ase()
    {
      this.aom(true);
    }

    private void CloseAfterStartError()
    {
      this.Close();
    }

    private string GetReferentialWarningText(bool showUpdatePath)
    {
      // The optional search link uses the href "R" and is appended as the last format argument of
      // whichever message is chosen.
      string str = string.Empty;
      if (showUpdatePath)
        str = "<br/><a href=\"R\">" + Traduction.TradWord("Rechercher une mise à jour") + "</a>";
      // Both titles set gives the message naming the fallback referential in red; only one set
      // gives the message about starting without the configured referential; neither set returns
      // an empty string.
      if (!string.IsNullOrEmpty(this.currentFormTitle) && !string.IsNullOrEmpty(this.windowTitle))
        return string.Format("Attention, cette version de SP n'a pas pu accéder à la base de donnée nécessaire au bon fonctionnement de la version du référentiel {0}.<br/>Pour fonctionner correctement, SP va donc démarrer avec le référentiel <font color=\"red\">{1}</font>.<br/>Mettez à jour SP afin d'utiliser une version compatible avec ce référentiel.{2}", (object) this.windowTitle, (object) Traduction.TradWord(this.currentFormTitle), (object) str);
      if (string.IsNullOrEmpty(this.currentFormTitle) && !string.IsNullOrEmpty(this.windowTitle))
        return string.Format("Attention, cette version de SP n'a pas pu accéder à la base de donnée nécessaire au bon fonctionnement de la version du référentiel {0}.<br/>Pour fonctionner correctement, SP va donc démarrer sans accéder au référentiel qui est actuellement configuré.<br/>La version de SP que vous utilisez dépassera tout chemin incorrect.<br/>Mettez à jour SP afin d'utiliser une version compatible avec ce référentiel.{1}", (object) this.windowTitle, (object) str);
      if (!string.IsNullOrEmpty(this.currentFormTitle) && string.IsNullOrEmpty(this.windowTitle))
        return string.Format("Attention, cette version de SP n'a pas pu accéder à la base de donnée nécessaire au bon fonctionnement de la version du référentiel {0}.<br/>Pour fonctionner correctement, SP va donc démarrer sans accéder au référentiel qui est actuellement configuré.<br/>La version de SP que vous utilisez dépassera tout chemin incorrect.<br/>Mettez à jour SP afin d'utiliser une version compatible avec ce référentiel.{1}", (object) Traduction.TradWord(this.currentFormTitle), (object) str);
      return string.Empty;
    }

    private void ash()
    {
      ((BaseItem) this.Form.btnSolrozoCam).Tooltip = "G\x00E9n\x00E9ration d'Solrozo-CAM";
      ((BaseItem) this.Form.btnSolrozoCam).Visible = this.ForceSolrozoConnection();
    }

    private void asi()
    {
      ((BaseItem) this.Form.btnSolrozoCam).Visible = false;
    }

    private void asj()
    {
      ((BaseItem) this.Form.btnSolrozoCam).Visible = false;
    }

    /// <summary>
    /// Holds a single shared instance in ask and static delegate fields that cache the instance
    /// methods below for reuse.
    /// </summary>
    [Serializable]
    private sealed class az
    {
      public static readonly SpFormRibbonDroitManager.az ask = new SpFormRibbonDroitManager.az();
      public static Func<Process, bool> asl;
      public static RemotingDescriptionEventHandler asm;
      public static MethodInvoker asn;
      public static Func<UserGroup_Row, int> aso;
      public static Func<int, bool> asp;
      public static Func<UserGroup_Row, int> asq;
      public static Func<int, bool> asr;
      public static Func<UserGroup_Row, bool> ass;
      public static Func<UserGroup_Row, int> ast;
      public static MethodInvoker asu;

      /// <summary>
      /// Any exception while reading the window handle or title, such as for a process that has
      /// exited, yields false, so only processes with a main window and a non-empty title pass.
      /// </summary>
      internal bool asv(Process p)
      {
        try
        {
          if (p.MainWindowHandle != IntPtr.Zero)
            return p.MainWindowTitle.Length > 0;
          return false;
        }
        catch
        {
          return false;
        }
      }

      /// <summary>
      /// Returns -1 when MFC_ID does not convert to an int.
      /// </summary>
      internal int ata(UserGroup_Row u)
      {
        return u.MFC_ID.ToInt32(-1);
      }

      internal int atd(UserGroup_Row row)
      {
        // Returns -1 when UGR_ID does not convert to an int.
        return row.UGR_ID.ToInt32(-1);
      }
    }

    /// <summary>
    /// Carries the feature that the atg predicate compares licence rows against.
    /// </summary>
    private sealed class ba
    {
      public Feature protectKey;
      public Func<Lock_Licence_Row, bool> atf;

      internal bool atg(Lock_Licence_Row l)
      {
        // A module value that does not convert becomes 0, so such rows match a feature whose OldID
        // is 0.
        return l.LLI_MODULE.ToInt32(0) == this.protectKey.OldID;
      }
    }

    /// <summary>
    /// Carries the manager and an error text for callbacks that update btnSolrozoCam or report an
    /// execution error.
    /// </summary>
    private sealed class bb
    {
      public SpFormRibbonDroitManager ath;
      public string errorMesssage;

      /// <summary>
      /// Shows the load error in the tooltip, refreshes the item so the new tooltip applies, then
      /// re-enables the button.
      /// </summary>
      internal void ati()
      {
        ((BaseItem) this.ath.Form.btnSolrozoCam).Tooltip = Traduction.TradWord("Erreur lors du chargement");
        ((BaseItem) this.ath.Form.btnSolrozoCam).Refresh();
        ((BaseItem) this.ath.Form.btnSolrozoCam).Enabled = true;
      }

      internal void atj()
      {
        ((BaseItem) this.ath.Form.btnSolrozoCam).Tooltip = "Cliquez pour plus d'informations";
      }

      internal void atk()
      {
        // The caption puts the translated product label and the translated execution-error text on
        // separate lines.
        ElnoRa.MessageBox.Show(this.errorMesssage, Traduction.TradWord("Solrozo-CAM") + "\r\n" + Traduction.TradWord("Erreur lors de l'exécution"), SP_Message_Image.Error);
      }
    }

    private sealed partial class bc
    {
      /// <summary>
      /// Keeps the manager together with the PLM server name, user name and password for use by the
      /// members declared in the class's other parts.
      /// </summary>
      public SpFormRibbonDroitManager atl;
      public string plmServerName;
      public string plmUserName;
      public string plmPassWord;
    }
  }
}
