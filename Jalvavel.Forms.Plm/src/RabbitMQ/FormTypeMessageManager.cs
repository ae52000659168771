/*
 * Drives the editor form for one message-type record. Open either reuses a table handed in through
 * OriMessageTypeTable or fetches one by id, then takes the matching row or adds a new row with
 * default values. AfterOpenAndNew fills the combo lists and binds the form to that row. The save,
 * cancel, close and delete hooks keep the row, its table and the lock key in step with each other.
 * The preview button shows the current row as a desktop alert through Helper.ShowMessageAlert.
 */
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Lock;
using NormeLin.Base.Messagerie;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    public class FormTypeMessageManager : FormStandardManager<FormTypeMessage>
    {
        #region OriDataRowView
        /// <summary>
        /// Holds -1 when no record is open; Open sets it from the key, with -1 as the default given
        /// for the conversion, and Delete resets it.
        /// </summary>
        int _messageTypeId = -1;
        MessageType_Table messageTypeTable;
        MessageType_Row messageTypeRow;
        MessageType_Table oriMessageTypeTable;

        /// <summary>
        /// When this is set before Open, that table is reused instead of being fetched by id, and
        /// BeforeCancelNew removes an unsaved new row from it. BeforeClose clears it, so the next
        /// Open fetches unless it is set again.
        /// </summary>
        public MessageType_Table OriMessageTypeTable
        {
            get { return oriMessageTypeTable; }
            internal set { oriMessageTypeTable = value; }
        }
        #endregion
        #region Constructeurs
        public FormTypeMessageManager()
        {
            ChampObligatoire(Form.tbTitle);

            // The lock gets no key here: Open assigns one for an existing record, and AfterSave
            // assigns one for a new record once it has an id.
            LockStandard = new LockStandard(base.Name, Tsl.aicm(96));
            Form.btnPreview.Image = Properties.Resources.Find.ToBitmap();
        }
        #endregion

        #region Form Event
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnPreview.Click += BtnPreview_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // This mirrors the subscription in HandleEvents, so repeated open and close cycles do
            // not stack preview handlers.
            Form.btnPreview.Click -= BtnPreview_Click;
        }
        #endregion
        #region Internal Event
        protected override void Open(string Key)
        {
            _messageTypeId = Key.ToInt32(-1);

            // When no table is handed in, messageTypeRow is looked up in the loaded table; if it is
            // not found it stays null and the record is opened in creation mode.
            if (OriMessageTypeTable == null)
            {
                messageTypeTable = MessageType_Factory.GetById(_messageTypeId);
                messageTypeRow = messageTypeTable.FindPrimaryKey(_messageTypeId);
            }
            else
            {
                messageTypeTable = OriMessageTypeTable;
                messageTypeRow = OriMessageTypeTable.FindPrimaryKey(_messageTypeId);
            }
            if (messageTypeRow == null)
            {
                SetEnCreation();
                // In creation mode MTP_NAM takes the raw key text, so a key "abc" gives
                // _messageTypeId -1 and a name of "abc".
                messageTypeRow = new MessageType_Row(messageTypeTable.GetTable());
                messageTypeRow.MTP_COL = 0;
                messageTypeRow.MTP_PRI = 1;
                messageTypeRow.MTP_NAM = Key;
                messageTypeRow.MTP_DEL = true;
                messageTypeRow.MTP_TYP = 2;
                messageTypeRow.MTP_DUR = 5; // 5 secondes
                // The new row is added to the same table that is registered with SpDatabase below,
                // so it is saved together with that table.
                messageTypeTable.NewRow(messageTypeRow);
            }
            else
            {
                // Only an existing record gets a lock key here, because a new row has no id until
                // it is saved.
                LockStandard.Key = LockKey.Key(Key);
            }

            SpDatabase.Add(messageTypeTable);
            // The delete button is disabled for every record that is opened, whether it is new or
            // existing.
            DisableBtnDelete = true;
        }

        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                // After the first save the row carries its database id, so the lock moves from no
                // key to that id.
                LockStandard.Key = LockKey.Key(messageTypeRow.MTP_ID.ToString());
            }
            base.AfterSave();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            Form.cbSelectColor.DataSource = TradComboListHelper.GetAllWithTrad(typeof(MessageColor));
            Form.cbSelectType.DataSource = TradComboListHelper.GetAllWithTrad(typeof(MessageType));
            Form.cbSelectPriority.DataSource = TradComboListHelper.GetAllWithTrad(typeof(MessagePriority));
            Form.bsMessageType.DataSource = messageTypeRow;
        }

        protected override void BeforeCancelNew()
        {
            if (OriMessageTypeTable != null)
            {
                OriMessageTypeTable.Remove(messageTypeRow);
            }

            base.BeforeCancelNew();
        }

        protected override void BeforeClose()
        {
            // Setting the DataSource to the row type keeps the binding schema but drops the row
            // before the references are nulled.
            Form.bsMessageType.DataSource = typeof(MessageType_Row);
            OriMessageTypeTable = null;
            messageTypeTable = null;
            messageTypeRow = null;
            base.BeforeClose();
        }

        protected override void Delete(CancelEventArgs e)
        {
            _messageTypeId = -1;
            // This removes the table's current row and clears messageTypeRow, so a later preview
            // click does nothing.
            messageTypeTable.DeleteRowCourant();
            messageTypeRow = null;
        }
        #endregion

        private void BtnPreview_Click(object sender, EventArgs e)
        {
            if (messageTypeRow != null)
            {
                // MTP_TYP and MTP_COL are cast numerically to the enums, and the duration defaults
                // to 5 when MTP_DUR does not convert.
                Helper.ShowMessageAlert(messageTypeRow.MTP_NAM.ToStringValue(), Traduction.TradWord(Tsl.aicm(96)), (MessageType)messageTypeRow.MTP_TYP.ToInt32(), (MessageColor)messageTypeRow.MTP_COL.ToInt32(), messageTypeRow.MTP_DUR.ToInt32(5));
            }
        }
    }
}
