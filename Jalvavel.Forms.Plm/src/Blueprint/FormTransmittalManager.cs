/*
 * Drives the edit form for one transmittal: it creates a new one for a project, opens an existing
 * one by id, and shows its status in the sent and response tabs. New or Open fills the shared
 * fields transmittals, transmittalRow and recipients. AfterOpenAndNew then binds transmittalRow to
 * the form and registers the table with SpDatabase. A caller can set TransmittalTableEnter so that
 * the row lives in that table instead of a freshly loaded one. Picking a project in ecCle0 fetches
 * the next number and stores projectIndex, which New writes onto the row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Contact;
using NormeLin.Base.Project;
using NormeLin.Plm.BlueprintTier;
using NormeLin.Plm.Transmittal;
using NormeLin.Plm.TransmittalRecipient;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar.Controls;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Blueprint
{
  public sealed class FormTransmittalManager : FormStandardManager<FormTransmittal>
  {
    private BlueprintTier_Table blueprintTiers;
    private Contact_Table contacts;
    private Transmittal_Table transmittals;
    /// <summary>
    /// The row being edited. Every override reads or replaces it, so it must be set by New or Open
    /// before the other steps run.
    /// </summary>
    private Transmittal_Row transmittalRow;
    /// <summary>
    /// When a caller sets this, New adds its row to this table and Open looks its row up here,
    /// instead of loading a table of their own.
    /// </summary>
    private Transmittal_Table transmittalTableEnter;
    private TransmittalRecipient_Table recipients;

    public Transmittal_Table TransmittalTableEnter
    {
      get => this.transmittalTableEnter;
      set => this.transmittalTableEnter = value;
    }

    /// <summary>
    /// Stays -1 until EcCle0_KeySelected fills it through the out parameter of GetNextNum. New
    /// copies whatever value it holds at that moment into TTL_PRJ_IDX.
    /// </summary>
    private int projectIndex = -1;

    public FormTransmittalManager()
      : base()
    {
      this.ChampObligatoire(this.Form.tbNum);
      this.SetTradControlException(this.Form.stiResponse, this.Form.stiSent);
      // The lock is named after the form and the transmittal table. Its key is set later: in Open
      // for an existing row, or in AfterSave once a new row has an id.
      this.LockStandard = new NormeLin.Base.Lock.LockStandard(Form.Name, "PLM_TRANSMITTAL");
      this.Form.cbStatus.DisplayMember = "Text";
      this.Form.cbStatus.ValueMember = "ID";
      // The status combo lists every TransmittalStatus value, translated, and binds Text for
      // display and ID for the value.
      TradComboList<TradComboListItem> all = ValvoNia.Base.Tools.TradComboListHelper.GetAll<TransmittalStatus>();
      all.DoTrad();
      this.Form.cbStatus.DataSource = (object) all;
      this.Form.ecCle1.MaxLength = 48;
    }

    protected override void New(string Key1, string Nom)
    {
      Project_Row project_Row = (Project_Row) null;
      // Uses the table the caller supplied, or else an empty transmittal table.
      this.transmittals = this.transmittalTableEnter != null ? this.transmittalTableEnter : Transmittal_Factory.GetEmpty();
      this.transmittalRow = new Transmittal_Row(this.transmittals.GetTable());
      this.transmittalRow.TTL_PRJ_IDX = (object) this.projectIndex;
      this.transmittalRow.COM_ID = (object) Key1;
      // A new row has no TTL_ID yet, so recipients are fetched for id -1.
      this.recipients = TransmittalRecipient_Factory.GetByTtlId(-1);
      // Nom is passed through SP_Substring from index 0 with 31 as the length before being stored
      // as the number.
      this.transmittalRow.TTL_NUM = (object) ValvoNia.Base.Tools.StringFunctions.SP_Substring(Nom, 0, 31);
      this.transmittals.NewRow(this.transmittalRow);
      // Key1 is parsed as the project id (0 if it is not numeric). The project's company is copied
      // after the row has already been added to the table.
      project_Row = (Project_Row) Project_Factory.GetById(Key1.ToInt32(0), (ConnectionFlavorBase) null, false, false).GetFirst();
      this.transmittalRow.CPY_ID = project_Row.CPY_ID;
    }

    protected override void Open(string Key1, string Key2)
    {
      // Key2 is the transmittal id. It is used both to load the table and to find the row by
      // primary key.
      this.transmittals = this.transmittalTableEnter != null ? this.transmittalTableEnter : Transmittal_Factory.GetById(Key2.ToInt32(0));
      this.transmittalRow = this.transmittals.FindPrimaryKey(Key2);
      // Keys the lock on TTL_ID, so the same record opened elsewhere hits the same lock.
      this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.transmittalRow.TTL_ID.ToString());
      this.recipients = TransmittalRecipient_Factory.GetByTtlId(this.transmittalRow.TTL_ID.ToInt32(0));
    }

    protected override void Delete(CancelEventArgs e)
    {
      base.Delete(e);
      // Both fields are null if New or Open never ran, hence the guard before removing the row
      // from the in-memory table.
      if (this.transmittals != null && this.transmittalRow != null)
        this.transmittals.Remove(this.transmittalRow);
    }

    protected override void AfterCancelNew()
    {
      base.AfterCancelNew();
      if (this.transmittals != null && this.transmittalRow != null)
        this.transmittals.Remove(this.transmittalRow);
    }

    protected override void Cancel()
    {
      // The row is replaced only when it is Detached, meaning it belongs to no table. It is
      // replaced by the table's first row, which is then rebound to the form.
      bool flag = this.transmittalRow.State == DataRowState.Detached;
      if (!flag)
        return;
      this.transmittalRow = this.transmittals.GetFirst();
      this.Form.bsTransmittalRow.DataSource = (object) this.transmittalRow;
    }

    protected override void FormVisible()
    {
      base.FormVisible();
      // Focus returns false when tbNum cannot take focus yet. Setting ActiveControl makes it the
      // focused control once the form can give focus.
      if (this.Form.tbNum.Focus())
        return;
      this.Form.ActiveControl = (Control) this.Form.tbNum;
    }

    protected override void BeforeSave(CancelEventArgs e)
    {
      base.BeforeSave(e);
      if (this.transmittalRow == null)
        return;
      // Runs after the base checks and refreshes the project-derived data on the row before it is
      // written.
      this.transmittalRow.UpdateProjectData();
    }

    protected override void AfterSave()
    {
      base.AfterSave();
      // Only a newly created row needs this, because its TTL_ID exists only after the save. Rows
      // that were opened got their key in Open.
      if (!this.bEnCreation)
        return;
      this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.transmittalRow.TTL_ID.ToString());
    }

    protected override void BeforeClose()
    {
      // A return value is produced only for a row that exists in the database. Added (unsaved new)
      // and Detached rows are skipped. It is set before base.BeforeClose so the base sees it.
      if (this.transmittalRow != null && this.transmittalRow.State != DataRowState.Added && this.transmittalRow.State != DataRowState.Detached)
        this.Retour = new FormRetour(this.transmittalRow.TTL_ID.ToString(), this.transmittalRow.TTL_NUM.ToString());
      base.BeforeClose();
    }

    protected override void AfterOpenAndNew()
    {
      this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;
      // Registers the table so the form's save includes it.
      this.SpDatabase.Add((SOLVEVAN_Table) this.transmittals);
      this.Form.bsTransmittalRow.DataSource = (object) this.transmittalRow;
      IReadOnlyPropertyObject readOnlyPropertyObject = (IReadOnlyPropertyObject) this.transmittalRow;
      // The delete button is disabled when the row reports that it cannot be deleted.
      this.DisableBtnDelete = readOnlyPropertyObject != null && !readOnlyPropertyObject.CanDeleteObject();
      TransmittalStatus enumType = this.transmittalRow.TTL_STA.ToEnumType<TransmittalStatus>(TransmittalStatus.Edit);
      // The sent tab shows when the status is Sent, or when the status is not Edit and a sent date
      // exists. For example, ReturnedOk with a sent date shows both tabs.
      if ((enumType != TransmittalStatus.Edit && !this.transmittalRow.TTL_SENT_DATE.IsNullOrDbNull()) || enumType == TransmittalStatus.Sent)
      {
        this.Form.stiSent.Visible = true;
        this.Form.stiSent.Text = "[" + Traduction.TradWord("Sent") + "] " + this.transmittalRow.TTL_SENT_DATE.ToDateTime(true).ToShortDateString() + "";
        this.Form.stcStatus.SelectedTab = this.Form.stiSent;
        // Recipients are loaded only when the sent tab is shown.
        this.LoadRecipients();
      }
      else
      {
        this.Form.stiSent.Text = Traduction.TradWord("Transmittal envoyé");
        this.Form.stiSent.Visible = false;
      }
      // The response tab shows when the status is not Edit and a response date exists, or when the
      // status is ReturnedOk or ReceivedWithRemarks whatever the date. ReturnedKo therefore
      // reaches image 4 only through a response date.
      if ((enumType != TransmittalStatus.Edit && !this.transmittalRow.TTL_RESP_DATE.IsNullOrDbNull()) || enumType == TransmittalStatus.ReturnedOk || enumType == TransmittalStatus.ReceivedWithRemarks)
      {
        this.Form.stiResponse.Visible = true;
        this.Form.stiResponse.Text = "[" + Traduction.TradWord("Response") + "] " + this.transmittalRow.TTL_RESP_DATE.ToDateTime(true).ToShortDateString() + "";
        switch (enumType)
        {
          case TransmittalStatus.ReturnedOk:
            this.Form.stiResponse.ImageIndex = 2;
            break;
          case TransmittalStatus.ReceivedWithRemarks:
            this.Form.stiResponse.ImageIndex = 3;
            break;
          case TransmittalStatus.ReturnedKo:
            this.Form.stiResponse.ImageIndex = 4;
            break;
          default:
            this.Form.stiResponse.ImageIndex = -1;
            break;
        }
        // This runs after the sent tab was selected, so the response tab wins when both are
        // visible.
        this.Form.stcStatus.SelectedTab = this.Form.stiResponse;
      }
      else
      {
        this.Form.stiResponse.Text = Traduction.TradWord("Response");
        this.Form.stiResponse.Visible = false;
      }
      // The tab strip is hidden entirely when neither status tab applies.
      this.Form.stcStatus.Visible = this.Form.stiResponse.Visible || this.Form.stiSent.Visible;
    }

    protected override void HandleEvents()
    {
      base.HandleEvents();
      this.Form.ecCle0.Enter += new EventHandler(this.EcCle0_Enter);
      this.Form.ecCle1.Enter += new EventHandler(this.EcCle1_Enter);
      this.Form.ecCle0.KeySelected += new DBSearchTextBox.KeySelectedEventHandler(this.EcCle0_KeySelected);
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      // Removing a newly created delegate works because delegates compare equal by target and
      // method.
      this.Form.ecCle0.Enter -= new EventHandler(this.EcCle0_Enter);
      this.Form.ecCle1.Enter -= new EventHandler(this.EcCle1_Enter);
      this.Form.ecCle0.KeySelected -= new DBSearchTextBox.KeySelectedEventHandler(this.EcCle0_KeySelected);
    }

    private void EcCle0_Enter(object sender, EventArgs e)
    {
      this.Form.ecCle0.ModeRequete = true;
      // Limits the project search to the current company's projects.
      this.Form.ecCle0.Requete = Project_Factory.RequestGetByCpyId(ValvoNia.Base.CurrentCompany.ID, true);
    }

    private void EcCle0_KeySelected(object sender, KeySelectedEventArgs e)
    {
      // A new key yields project id -1 for the number lookup.
      int comId = e.IsNewKey ? -1 : e.ValeurRetourCle.ToInt32(-1);
      string nextNum = Transmittal_Factory.GetNextNum(ValvoNia.Base.CurrentCompany.ID, comId, out this.projectIndex);
      // A blank number leaves the fields and their read-only state untouched.
      if (string.IsNullOrWhiteSpace(nextNum))
        return;
      this.Form.ecCle1.Text = nextNum;
      // When the parameter locks numbering, both number fields become read-only, so the generated
      // number cannot be edited.
      if (!ValvoNia.Base.Param.TransmittalLockNumber)
        return;
      this.Form.ecCle1.ReadOnly = true;
      this.Form.tbNum.ReadOnly = true;
    }

    private void EcCle1_Enter(object sender, EventArgs e)
    {
      this.Form.ecCle1.ModeRequete = true;
      // Searches only the transmittals of the project picked in ecCle0, or of project 0 when none
      // is picked.
      this.Form.ecCle1.Requete = Transmittal_Factory.QueryGetByComId(this.Form.ecCle0.ValeurCleInt.ToInt32(0));
    }

    private void LoadRecipients()
    {
      // The three editors are cleared first, so that reloading does not add the same tokens twice.
      this.Form.teTo.SelectedTokens.Clear();
      this.Form.teCc.SelectedTokens.Clear();
      this.Form.teCci.SelectedTokens.Clear();
      // Contacts and blueprint tiers are loaded on the first call and reused by later calls.
      if (this.contacts == null)
        this.contacts = Contact_Factory.GetAllBlueprintTier();
      if (this.blueprintTiers == null)
        this.blueprintTiers = BlueprintTier_Factory.GetAll((ConnectionFlavorBase) null);
      string l = null;
      foreach (TransmittalRecipient_Row transmittalRecipientRow in this.recipients)
      {
        Contact_Row byPrimaryKey = this.contacts.FindPrimaryKey((object) transmittalRecipientRow.CON_ID);
        // A recipient is skipped when its contact is not found, its type is empty, or no token can
        // be built for it.
        if (byPrimaryKey == null)
          continue;
        BlueprintTier_Row row1 = this.blueprintTiers.FindPrimaryKey((object) byPrimaryKey.BPT_ID);
        EmailContactType? nullable = transmittalRecipientRow.TRC_TYP.ToEnumType<EmailContactType?>(new EmailContactType?());
        SpTokenEditor editor = nullable.HasValue ? this.GetTokenEditor(nullable.Value) : (SpTokenEditor) null;
        if (editor == null)
          continue;
        EditToken token = FormSendTransmittalManager.GetToken(byPrimaryKey, row1);
        if (token == null)
          continue;
        // Builds the summary by joining token texts with ", ": "A", then "A, B". With no tokens, l
        // stays null and the title ends after the colon.
        if (l != null)
          l += ", ";
        l = l + "" + token.Text + "";
        editor.SelectedTokens.Add(token);
      }
      this.Form.epDest.TitleText = Traduction.TradWord("Envoyé à") + ": " + l;
      this.Form.epDest.Expanded = false;
    }

    /// <summary>
    /// Maps each recipient type to its editor. Any other value throws, and LoadRecipients passes
    /// every parsed type straight here.
    /// </summary>
    private SpTokenEditor GetTokenEditor(EmailContactType type) => type switch
    {
      EmailContactType.To => this.Form.teTo,
      EmailContactType.Cc => this.Form.teCc,
      EmailContactType.Cci => this.Form.teCci,
      _ => throw new ArgumentOutOfRangeException(nameof (type)),
    };
  }
}
