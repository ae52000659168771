/*
 * Fills and shows the message creation dialog, then posts the message when OK is clicked. Display
 * stores the requested type, group, conversation, source message, contents and reply route in
 * fields. DisplayGetCompany then loads the lookup lists for the current company and user, and
 * seeds the control from those fields. OnLoaded reads RabbitMQ server and exchange-prefix settings
 * and passes them to the control's SetLogin. DisplayFromCopy opens a new dialog with another
 * dialog's position, size and current selections.
 */
namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.Messagerie;
    using NormeLin.Base.Users;
    using Jalvavel.RabbitMQ.Helper;


    public partial class FormMessageCreationManager : FormManager<FormMessageCreation>
    {
        #region *** Variables
        /// <summary>
        /// Group hierarchy for the current company and user, loaded in DisplayGetCompany and also
        /// used there to look up the selected group by key.
        /// </summary>
        MessageGroup_Table _messageGroups;
        private int _selectedMessageTypeId;
        private int _selectedMessageGroupId;
        private int _conversationId;
        private string _sourceMessage;
        private string _replyToRoute;
        private List<MessageContent> _messageContents;
        #endregion
        public FormMessageCreationManager() : base()
        {

        }
        /// <summary>
        /// The ids use -1 for "none". The fields must be set before DisplayGetCompany runs, because
        /// it reads all of them. showModal picks between ShowDialog and Show.
        /// </summary>
        public void Display(int mtpId, int mgpId, int conversationID, string message, List<MessageContent> messageContents, string routeReply = null, bool showModal = false)
        {
            _selectedMessageTypeId = mtpId;
            _selectedMessageGroupId = mgpId;
            _conversationId = conversationID;
            _sourceMessage = message;
            _messageContents = messageContents;
            _replyToRoute = routeReply;
            DisplayGetCompany();

            if (showModal)
                this.ShowDialog();
            else
                this.Show();
        }

        /// <summary>
        /// Copies the source dialog's window bounds, its currently selected type and group, and its
        /// stored source message, contents and reply route. The conversation id is reset to -1
        /// rather than copied. A null source opens a blank, centred 780x500 dialog with every id
        /// set to -1.
        /// </summary>
        internal void DisplayFromCopy(FormMessageCreationManager frmMessage)
        {
            if (frmMessage != null)
            {
                Form.Location = frmMessage.Form.Location;
                Form.Size = frmMessage.Form.Size;

                this.Display(frmMessage.Form.msgAction.SelectedMessageType.MTP_ID.ToInt32(0), frmMessage.Form.msgAction.SelectedMessageGroupId, -1, frmMessage._sourceMessage, messageContents: frmMessage._messageContents, routeReply : frmMessage._replyToRoute);
                Form.msgAction.DisplayFromCopy(frmMessage.Form.msgAction);
            }
            else
            {
                Form.StartPosition = FormStartPosition.CenterScreen;
                Form.Size = new System.Drawing.Size(780, 500);
                this.Display(-1, -1, -1, null, null);
            }
        }



        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += new EventHandler(Form_Ok_Click);
            this.Form.btnCancel.Click += new EventHandler(Form_Cancel_Click);
        }
        /// <summary>
        /// Removing freshly created delegates still detaches the handlers, because delegate
        /// equality compares target and method.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnOk.Click -= new EventHandler(Form_Ok_Click);
            this.Form.btnCancel.Click -= new EventHandler(Form_Cancel_Click);
        }
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }
        /// <summary>
        /// The keys start with null values, so a key that is still present does not by itself mean
        /// the helper supplied a value. SetLogin runs only when the load returns true and both keys
        /// remain.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            Dictionary<string, string> settings = new Dictionary<string, string>()
            {
                { "rmqServer", null },
                { "rmqExchangePrefix", null }
            };
            if (ConfigurationHelper.LoadServiceDatabaseConfiguration("ConfigurationConsoleManager", settings))
            {
                string host = string.Empty;
                string prefix = string.Empty;
                bool isSettingsGood = true;
                string value;
                if (settings.TryGetValue("rmqServer", out value))
                    host = value;
                else
                    isSettingsGood = false;
                if (settings.TryGetValue("rmqExchangePrefix", out value))
                    prefix = value;
                else
                    isSettingsGood = false;
                if (isSettingsGood)
                    Form.msgAction.SetLogin(host, prefix);
            }
        }

        private void DisplayGetCompany()
        {
            base.Load();
            _messageGroups = NormeLin.Base.Messagerie.MessageGroup_Factory.GetHierarchy(CurrentCompany.ID, MessageTypeEx.MessageGroup_OWNER, CurrentUser.ID);
            Form.msgAction.Employees = NormeLin.Base.Employee.Employee_Factory.GetByCpyId(CurrentCompany.ID);
            Form.msgAction.Workstations = NormeLin.Base.Messagerie.MessageWS_Factory.GetByEmployeeIdAndCompanyId(-1, CurrentCompany.ID);
            Form.msgAction.Users = NormeLin.Base.Users.Users_Factory.GetAllVisibleUser();
            Form.msgAction.MessageEndpoints = NormeLin.Base.Messagerie.MessageEndpoint_Factory.GetAll();
            Form.msgAction.MessageType = NormeLin.Base.Messagerie.MessageType_Factory.GetAll();
            Form.msgAction.ClearValues();
            Form.msgAction.MessageGroup = _messageGroups;

            // Passes the parent of the selected group when it has one, otherwise the group itself.
            // For example, group 12 with parent 5 gives 5. Group 12 whose MGP_PID converts to -1
            // gives 12. A requested id of -1 gives -1.
            var selectedMessageGroup = _messageGroups.FindPrimaryKey(_selectedMessageGroupId);
            int tmpGroupId = (selectedMessageGroup != null ? selectedMessageGroup.MGP_PID.ToInt32(-1) : -1);
            if (tmpGroupId == -1 && _selectedMessageGroupId != -1)
                tmpGroupId = (selectedMessageGroup != null ? selectedMessageGroup.MGP_ID.ToInt32(-1) : -1);

            Form.msgAction.InitMessageActionControlValues(_selectedMessageTypeId, tmpGroupId, _conversationId, _sourceMessage, _replyToRoute, _messageContents);
        }


        #region Events 
        /// <summary>
        /// On success the dialog result becomes OK. On failure the form stays open, and an error
        /// box is shown only if the control set a non-empty ErrorMessage.
        /// </summary>
        private void Form_Ok_Click(object sender, EventArgs e)
        {
            if (Form.msgAction.PostMessage(true))
                Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            else
            {
                if (!string.IsNullOrEmpty(Form.msgAction.ErrorMessage))
                    ElnoRa.MessageBox.Show(Form.msgAction.ErrorMessage, Form.Text, ValvoNia.Base.Enums.SP_Message_Image.Error);
            }
        }

        /// <summary>
        /// Close is called explicitly so the form also closes when shown with Show, where setting
        /// DialogResult alone does not close it.
        /// </summary>
        private void Form_Cancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Form.Close();
        }
        #endregion
    }
}
