/*
 * Drives the message-group edit form. Open loads or creates one MessageGroup_Row, either from the
 * database by id or from a table handed in through OriMessageGroupsTable, and registers that table
 * with SpDatabase. AfterOpenAndNew binds the row to the form's binding source. The binding
 * source's CurrentChanged handler then picks the picture for the group's message type. Cancelling
 * a new row, or closing with an empty name, removes the row from a handed-in table. The lock key
 * comes from the key on open for an existing row, or from the new MGP_ID after the first save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Messagerie;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WorkstationType;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    public class FormGroupMessageManager : FormStandardManager<FormGroupMessage>
    {
        private MessageGroup_Table _MessageGroupTable;
        private MessageGroup_Row _MessageGroup_Row;

        private WorkstationTypeCollection wsCol;
        
        /// <summary>
        /// Key.ToInt32(-1) falls back to -1, so a key that does not parse, such as "ABC", is looked
        /// up as id -1 and normally ends in the create branch.
        /// </summary>
        private int _idMessageGroup            = -1;

        //#############################################
        //proprietes
        //#############################################

        private MessageGroup_Table _OriMessageGroupsTable;

        /// <summary>
        /// When this is set before Open, the row is looked up in and added to this table instead of
        /// a freshly loaded one. BeforeClose resets it to null, so a caller must set it again
        /// before each open.
        /// </summary>
        public MessageGroup_Table OriMessageGroupsTable
        {
            get { return _OriMessageGroupsTable; }
            internal set { _OriMessageGroupsTable = value; }
        }

        //---------------------------------------------
        public FormGroupMessageManager()
        {
            ChampObligatoire(new Control[] { Form.tbGroupName });

            // Workstation types are loaded once per manager and reused by every icon lookup in the
            // CurrentChanged handler.
            wsCol = WorkstationTypeCollection.GetAll();

            LockStandard = new LockStandard(Name, typeof(MessageGroup_Table).Name);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // This subscription pairs with the removal in UnhandleEvents. Keep both in step, or
            // the handler stays attached or fires more than once.
            Form.bsMessageGroup.CurrentChanged += this.Bs_MessageGroup_Row_CurrentChanged;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.bsMessageGroup.CurrentChanged -= this.Bs_MessageGroup_Row_CurrentChanged;
        }

        //#############################################
        //evenements
        //#############################################
        protected override void Open(string Key)
        {
            //si messageTable == null alors on charge
            //sinon on chage le table passe en parametre
            _idMessageGroup = Key.ToInt32(-1);

            // With no table handed in, _MessageGroup_Row is looked up in the loaded table; if it is
            // not found it stays null, so the create branch below runs.
            if (OriMessageGroupsTable == null)
            {
                _MessageGroupTable = MessageGroup_Factory.GetById(_idMessageGroup);
                _MessageGroup_Row = _MessageGroupTable.FindPrimaryKey(_idMessageGroup);
            }
            else
            {
                _MessageGroupTable = OriMessageGroupsTable;
                _MessageGroup_Row = OriMessageGroupsTable.FindPrimaryKey(_idMessageGroup);
            }

            //si la row est null alors on fait un nouveau
            if (_MessageGroup_Row == null)
            {
                SetEnCreation();

                // The new row is built against the table's own schema. MGP_NAM receives the raw
                // Key, so the text used to open the form becomes the initial group name.
                _MessageGroup_Row = new MessageGroup_Row(_MessageGroupTable.GetTable());

                //company_id
                _MessageGroup_Row.CPY_ID = CurrentCompany.ID;
                //clé
                _MessageGroup_Row.MGP_NAM = Key;

                _MessageGroup_Row.MGP_TYP = 0;

                _MessageGroupTable.NewRow(_MessageGroup_Row);
            }
            else
            {
                // Only existing rows take their lock key from Key here; new rows get theirs in
                // AfterSave, once MGP_ID exists.
                LockStandard.Key = LockKey.Key(Key);
            }

          

            SpDatabase.Add(_MessageGroupTable);
        }


        protected override void BeforeCancelNew()
        {
            if (OriMessageGroupsTable != null)
            {
                OriMessageGroupsTable.Remove(_MessageGroup_Row);
            }
            base.BeforeCancelNew();
        }


        protected override void BeforeClose()
        {
            // A handed-in row that still has a name stays in the caller's table. Only a nameless
            // one is dropped.
            if (OriMessageGroupsTable != null && string.IsNullOrEmpty(_MessageGroup_Row.MGP_NAM.ToString()))
            {
                OriMessageGroupsTable.Remove(_MessageGroup_Row);
            }
            // Pointing the binding source back at the type detaches the row before the fields
            // below are nulled. The CurrentChanged handler also returns early once
            // _MessageGroup_Row is null.
            Form.bsMessageGroup.DataSource = typeof(MessageGroup_Row);
            
            OriMessageGroupsTable = null;

            _MessageGroupTable = null;
            _MessageGroup_Row  = null;

            base.BeforeClose();
        }
        
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            // Binding the row here gives the CurrentChanged handler a row to read for the icon.
            Form.bsMessageGroup.DataSource = _MessageGroup_Row;
        }

        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                // bEnCreation is still set at this point, so the MGP_ID produced by the save
                // becomes the lock key for the new group.
                LockStandard.Key = LockKey.Key(_MessageGroup_Row.MGP_ID.ToString());
            }

            base.AfterSave();
        }


        private void Bs_MessageGroup_Row_CurrentChanged(object sender, EventArgs e)
        {
            if (_MessageGroup_Row == null) { return; }
            // MGP_TYP falls back to 0 when it cannot be converted. For workstations, MGP_SUB_TYP
            // falls back to WsType.None, and a type with no match in wsCol clears the image.
            MessageTypeEx typeMessage = (MessageTypeEx) _MessageGroup_Row.MGP_TYP.ToInt32(0);
            switch (typeMessage)
            {
                case MessageTypeEx.Workstation:

                    WorkstationType ty = wsCol.GetByWsType((WsType) _MessageGroup_Row.MGP_SUB_TYP.ToEnumType(typeof(WsType), WsType.None));

                    if (ty != null)
                    {
                        Form.pictureBox1.Image = ty.Icon32.ToBitmap();
                    }
                    else
                    {
                        Form.pictureBox1.Image = null;
                    }
                    break;

                case MessageTypeEx.Employee:
                    Form.pictureBox1.Image = Jalvavel.Forms.Plm.Properties.Resources.Employee.ToBitmap();
                    break;

                case MessageTypeEx.Reference:
                    Form.pictureBox1.Image = ElnoRa.Data.Properties.Resources.User.ToBitmap();
                    break;
                
                default:
                    // Any type value not matched above, including unknown numbers, shows the
                    // generic group picture.
                    Form.pictureBox1.Image = Properties.Resources.Groupe_Ressources.ToBitmap();
                    break;
            }
            
        }
    }
}
