using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Base.Lock;
using NormeLin.Base.Messagerie;
using NormeLin.Base.Users;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    /// <summary>
    /// manager de la fiche standard de message.
    /// </summary>
    public partial class FormMessageStandardManager : FormStandardManager<FormMessageStandard>
    {
        /// <summary>
        /// message affiché lorsqu'aucun type de message n'est disponible.
        /// </summary>
        private const String MessageTypeMissingError = "Aucun type de message n'est disponible.";

        private bool gsOpen = true;

        private int gsMsgStdId = -1;

        /// <summary>
        /// table de message standard.
        /// </summary>
        private MessageStandard_Table gsDefaultTable = null;

        /// <summary>
        /// ligne du message standard.
        /// </summary>
        private MessageStandard_Row gsRow = null;

        /// <summary>
        /// liste des postes de travail.
        /// </summary>
        private List<MessageWS_Item> gsWorkstations = null;

        #region properties

        /// <summary>
        /// Gets or sets the table des messages standards.
        /// </summary>
        /// <value>
        /// The ori table des messages standards.
        /// </value>
        public MessageStandard_Table OriMessageStandardTable { get; internal set; } = null;

        /// <summary>
        /// Gets or sets the message groups table.
        /// </summary>
        /// <value>
        /// The message groups table.
        /// </value>
        public MessageGroup_Table MessageGroupsTable { get; internal set; } = null;

        /// <summary>
        /// Gets or sets the message types table.
        /// </summary>
        /// <value>
        /// The message types table.
        /// </value>
        public MessageType_Table MessageTypesTable { get; internal set; } = null;

        /// <summary>
        /// Gets or sets the table des employees.
        /// </summary>
        /// <value>
        /// The table des employees.
        /// </value>
        public Employee_Table Employees { get; internal set; } = null;

        /// <summary>
        /// Gets or sets the users.
        /// </summary>
        /// <value>
        /// The users.
        /// </value>
        public Users_Table Users { get; internal set; } = null;        
        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="FormMessageStandardManager"/> class.
        /// </summary>
        public FormMessageStandardManager()
            : base()
        {
            gsOpen = true;

            LockStandard = new LockStandard(Name, "MSG");

            ChampObligatoire(Form.txNom);
        }

        /// <summary>
        /// Handles the events.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.txNom.TextChanged += txNom_TextChanged;

            Form.messageStandard.SelectMessageType += messageStandard_SelectMessageType;
            Form.messageStandard.SelectMessageGroup += messageStandard_SelectMessageGroup;
            Form.messageStandard.MessageChanged += messageStandard_MessageChanged;

        }

        /// <summary>
        /// Unhandles the events.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.txNom.TextChanged -= txNom_TextChanged;

            Form.messageStandard.SelectMessageGroup -= messageStandard_SelectMessageGroup;
            Form.messageStandard.MessageChanged -= messageStandard_MessageChanged;
            Form.messageStandard.SelectMessageType -= messageStandard_SelectMessageType;
        }

        /// <summary>
        /// appel l'ouverture de l'enregistrement.
        /// </summary>
        /// <param name="Key"></param>
        protected override void Open(String Key)
        {
            // A key that does not convert to a number gives -1, which FillMessageEditingControl
            // treats as a new record and skips.
            gsMsgStdId = Key.ToInt32(-1);
            //recupere le message standard
            if (OriMessageStandardTable == null)
            {
                // When no table is handed in, the record is looked up in the loaded table; if it
                // is not found gsRow stays null and the record is opened in creation mode.
                OriMessageStandardTable = MessageStandard_Factory.GetById(gsMsgStdId);
                gsDefaultTable = OriMessageStandardTable;
                gsRow = OriMessageStandardTable.FindPrimaryKey(gsMsgStdId);
            }
            else
            {
                // A table handed in by the caller is both the working table and the source of the
                // row, so edits and new rows land in the caller's table.
                gsDefaultTable = OriMessageStandardTable;
                gsRow = OriMessageStandardTable.FindPrimaryKey(gsMsgStdId);
            }

            if (gsRow == null)
            {
                // on cree le message standard
                SetEnCreation();

                // The new row is built on the working table's schema but only attached by NewRow
                // below, after a message type is known.
                gsRow = new MessageStandard_Row(gsDefaultTable.GetTable());

                gsRow.MGS_NAM = String.Empty;

                gsRow.CPY_ID = CurrentCompany.ID;

                // Types whose MTP_DEL converts to false sort first, since false orders before
                // true, so a non-deleted type is preferred; with no type at all the id is -1.
                gsRow.MTP_ID = MessageTypesTable?.OrderBy(item => item.MTP_DEL.ToBoolean(false)).FirstOrDefault()?.MTP_ID ?? -1;

                gsRow.MGS_MESSAGE = String.Empty;                     

                // Without a message type the row is never added to the table and editing is turned
                // off, so an incomplete record cannot be saved.
                if (gsRow.MTP_ID.ToInt32(-1) == -1)
                {
                    bDroitModification = false;

                    SetError(Form.txNom, MessageTypeMissingError, true);
                    SetError(Form.messageStandard.dgvTypes, MessageTypeMissingError, false);
                }
                else
                    gsDefaultTable.NewRow(gsRow);
            }
            else
            {
                // Setting the text fires txNom_TextChanged, which writes the same name back into
                // gsRow, so gsRow must be set before this line.
                Form.txNom.Text = gsRow.MGS_NAM.ToString();

                // Only an existing record is locked at open time; a new record gets its lock key
                // after its first save, once MGS_ID exists.
                LockStandard.Key = LockKey.Key(Key);
            }

            SpDatabase.Add(gsDefaultTable);

            DisableBtnDelete = true;
        }

        /// <summary>
        /// apres ouverture de l'enregistrement.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The row is bound only after Open, so the form always shows the row that Open
            // selected or created.
            Form.bsMessageStandard.DataSource = gsRow;

            gsWorkstations = MessageWS_Factory.GetByEmployeeIdAndCompanyId(-1, CurrentCompany.ID, true, null, false, false);

            // The type list is given to the control before FillMessageEditingControl, which
            // selects the row's type inside that list.
            Form.messageStandard.MessageType = MessageTypesTable;

            FillMessageEditingControl();

            Form.messageStandard.Workstations = gsWorkstations;
            Form.messageStandard.MessageGroup = MessageGroupsTable;
            Form.messageStandard.Employees = Employees;
            Form.messageStandard.Users = Users;
        }

        /// <summary>
        /// fonction existant pour la fiche ouverte standard
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            // Until the form is visible, the control events fire while the editor is being filled;
            // gsOpen keeps them from writing those values back into the row.
            gsOpen = false;
        }
        
        protected override void BeforeCancelNew()
        {
            // The row added during creation is taken back out of the caller's table, so a
            // cancelled creation leaves no empty row behind.
            if (OriMessageStandardTable != null)                
                OriMessageStandardTable.Remove(gsRow);

            base.BeforeCancelNew();
        }

        /// <summary>
        /// fonction appelée avant la fermeture de la fiche
        /// </summary>
        protected override void BeforeClose()
        {
            Form.bsMessageStandard.DataSource = typeof(MessageStandard_Row);

            OriMessageStandardTable = null;

            gsDefaultTable = null;

            gsRow = null;

            base.BeforeClose();
        }

        /// <summary>
        /// appelée depuis la supression.
        /// </summary>
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            gsMsgStdId = -1;

            // The row is removed through the table; gsRow is then set to null so that Cancel
            // builds a new row instead of reusing the deleted one.
            gsDefaultTable.DeleteRowCourant();

            gsRow = null;
        }


        /// <summary>
        /// annule.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();

            // When there is no row, or the row has been detached by the base cancel, a blank row
            // is created again so the form always has a row to edit.
            if (gsRow == null || gsRow.State == System.Data.DataRowState.Detached)
            {
                gsRow = new MessageStandard_Row(gsDefaultTable.GetTable());
                gsRow.MGS_NAM = Tools.TEXT;
                gsRow.CPY_ID = CurrentCompany.ID;
                gsRow.MTP_ID = MessageTypesTable?.OrderBy(item => item.MTP_DEL.ToBoolean(false)).FirstOrDefault()?.MTP_ID ?? -1;
                gsRow.MGS_MESSAGE = String.Empty;
                gsDefaultTable.NewRow(gsRow);
            }

            Form.messageStandard.ClearValues();

            FillMessageEditingControl();

            // apres le controle  de l'ouverture standard.             
            Form.messageStandard.RefreshPanels();
        }

        /// <summary>
        /// avant la sauvegarde.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            // The text is copied once more here because MessageChanged is ignored while gsOpen is
            // true, so the row could otherwise hold older text.
            gsRow.MGS_MESSAGE = Form.messageStandard.Message;

            if (!ForceCheckChampObligatoire())
                e.Cancel = true;
        }

        /// <summary>
        /// apres sauvegarde.
        /// </summary>
        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                // MGS_ID is only known after the first save, so the lock key is set here instead
                // of in Open.
                LockStandard.Key = LockKey.Key(gsRow.MGS_ID.ToString());
            }

            base.AfterSave();
        }

        #region events
        /// <summary>
        /// evenement lors de la modification de la zone message.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void messageStandard_MessageChanged(object a, EventArgs b)
        {
            if (!gsOpen)
            {
                gsRow.MGS_MESSAGE = Form.messageStandard.Message;
            }
        }

        /// <summary>
        /// evenement lors de la modification du type de message.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void messageStandard_SelectMessageType(object a, EventArgs b)
        {
            if (!gsOpen)
            {
                gsRow.MTP_ID = Form.messageStandard.SelectedMessageType?.MTP_ID ?? DBNull.Value;
            }
        }

        /// <summary>
        /// evenement lors de la modification du groupe du message.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void messageStandard_SelectMessageGroup(object a, EventArgs b)
        {
            if (!gsOpen)
            {
                // All four recipient columns are cleared first so that the row keeps at most one
                // recipient kind, the one chosen below.
                gsRow.MGP_ID = DBNull.Value;
                gsRow.USR_ID = DBNull.Value;
                gsRow.EMP_ID = DBNull.Value;
                gsRow.WS_ID = DBNull.Value;

                switch (Form.messageStandard.SelectedGroupType)
                {
                    case MessageTypeEx.MessageGroupe:
                        gsRow.MGP_ID = Form.messageStandard.SelectedMessageGroupId;
                        break;
                    case MessageTypeEx.User:
                        gsRow.USR_ID = Form.messageStandard.SelectedUserId;
                        break;
                    case MessageTypeEx.Employee:
                        gsRow.EMP_ID = Form.messageStandard.SelectedEmployeeId;
                        break;
                    // The three workstation kinds all store their id in WS_ID.
                    case MessageTypeEx.PPM:
                    case MessageTypeEx.WSREAL:
                    case MessageTypeEx.WSMASTERY:
                        gsRow.WS_ID = Form.messageStandard.SelectedWsId;
                        break;
                }
            }
        }

        /// <summary>
        /// Change la valeur du txtNom.
        /// </summary>
        /// <param name="a">émetteur.</param>
        /// <param name="b">arguments.</param>
        private void txNom_TextChanged(object a, EventArgs b)
        {
            gsRow.MGS_NAM = Form.txNom.Text;
        }

        /// <summary>
        /// calcul les valeurs des contrôle de saisi du message.
        /// </summary>
        private void FillMessageEditingControl()
        {
            // A new record has nothing saved to show, so the editor keeps its defaults.
            if (gsMsgStdId != -1)
            {
                String email = null;
                // When the stored group has a parent, the parent id is passed to the editor; a
                // group with no parent passes its own id.
                Int32 groupId = MessageGroupsTable.FindPrimaryKey(gsRow.MGP_ID.ToInt32(-1))?.MGP_PID.ToInt32(-1) ?? -1;
                if (groupId == -1 && gsRow.MGP_ID.ToInt32(-1) != -1)
                {
                    groupId = MessageGroupsTable.FindPrimaryKey(gsRow.MGP_ID.ToInt32(-1))?.MGP_ID.ToInt32(-1) ?? -1;
                }
                MessageTypeEx groupType = MessageTypeEx.MessageGroupe;

                Int32 targetId = gsRow.WS_ID.ToInt32(-1);

                // The recipient kind is found in a fixed order: workstation, then user, then
                // employee; when none is set it stays Group. A saved workstation is always shown
                // as WSMASTERY, whichever workstation kind was chosen.
                if (targetId != -1)
                {
                    groupType = MessageTypeEx.WSMASTERY;

                    email = gsWorkstations.FirstOrDefault(item => item.WsId == targetId)?.WsName;
                }
                else
                {
                    targetId = gsRow.USR_ID.ToInt32(-1);

                    if (targetId != -1)
                    {
                        groupType = MessageTypeEx.User;
                        // The user's login, or the employee's badge number below, is shown as the
                        // recipient label; an id that is not found in the list gives null.
                        email = Users.FirstOrDefault(item => item.USR_ID.ToInt32(0) == targetId)?.USR_LOG.ToString();
                    }
                    else
                    {
                        targetId = gsRow.EMP_ID.ToInt32(-1);
                        if (targetId != -1)
                        {
                            groupType = MessageTypeEx.Employee;
                            email = Employees.FirstOrDefault(item => item.EMP_ID.ToInt32(0) == targetId)?.EMP_BADGE_NUM.ToString();
                        }
                    }
                }


                Form.messageStandard.InitStandardMessageActionControlValues(gsRow.MTP_ID.ToInt32(-1), groupId, gsRow.MGS_MESSAGE.ToString(), groupType, email);
            }
        }
        #endregion
    }

}
