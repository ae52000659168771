using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvoNia.UI;
using Jalvavel.RabbitMQ.Helper;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Base.Messagerie;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    public partial class MessageActionControl : SpUserControl
    {
        #region Methods

        #region Public Methods

        public async void LoadMessageGroup(bool onlyPublic)
        {
            //Si c'est un update, on supprime les anciens onglets
            ClearTabs();

            await LoadItemsAsync();
        }

        #endregion Public Methods

        #region Private Methods
        
        /// <summary>
        /// Reapplies active markers to the sub-groups of each top-level group already in sbpiMessageGroup,
        /// so it changes nothing if the group list has not been built yet or no bindings are
        /// returned.
        /// </summary>
        private async Task LoadMessageGroup()
        {
            var bindings = await GetActiveItems();
            if (bindings == null || bindings.Count <= 0)
                return;

            foreach (MessageGroupItem groupitem in sbpiMessageGroup.SubItems)
                FillGroupBindings(groupitem, bindings);
        }

        private async Task InitControlAsync()
        {
            // The bar is shown only for a non-empty list, but an empty list still falls through
            // and loads nothing.
            sbpiMessageGroup.Visible = MessageGroup is { Count: > 0 };
            if (MessageGroup == null)
                return;

            var bindings = await GetActiveItems();

            List<MessageGroupItem> grpItems = [];
            foreach (MessageGroup_Row msgGrpRow in MessageGroup)
            {
                // Rows without MGP_ID are skipped, so they are never added and never serve as a
                // parent.
                if (msgGrpRow.MGP_ID == DBNull.Value)
                    continue;

                //On recherche les groupes qui ont pas un pid et on les ajoute
                if (msgGrpRow.MGP_PID == DBNull.Value)
                {
                    int conversationid = GetMessageGroupConversationId(msgGrpRow);
                    var groupitem = new MessageGroupItem(msgGrpRow.MGP_ID.ToInt32(0), msgGrpRow.MGP_NAM.ToString(), msgGrpRow.MGP_TYP.ToEnumType(MessageTypeEx.Undef), conversationid);
                    sbpiMessageGroup.SubItems.Add(groupitem);
                    groupitem.Available = true;
                    groupitem.Click += GroupItem_Click;
                    grpItems.Add(groupitem);

                    // Auto-opens a top-level group only when its id equals LimitRolePlmId and no
                    // ItemType is requested, then expands the group bar so the opened item shows.
                    if (LimitRolePlmId != groupitem.PlmId)
                        continue;
                    if (ItemType != MessageTypeEx.Undef)
                        continue;
                    groupitem.RaiseClick();
                    sbpiMessageGroup.Expanded = true;
                    continue;
                }

                //On recherche les parents des sous-groupes pour les ajouter au slot
                MessageGroupItem? parent = null;
                // The parent is searched only among rows already handled, so a sub-group listed
                // before its parent falls through and is added at the top level.
                foreach (MessageGroupItem item in grpItems)
                {
                    if (item.PlmId != msgGrpRow.MGP_PID.ToInt32(0))
                        continue;
                    parent = item;
                    break;
                }

                if (parent != null)
                {
                    // A sub-group takes its parent's ConversationId rather than computing its own.
                    MessageGroupItem groupitem = new(msgGrpRow.MGP_ID.ToInt32(0), msgGrpRow.MGP_NAM.ToString(),
                        msgGrpRow.MGP_TYP.ToEnumType(MessageTypeEx.Undef), parent.ConversationId);

                    //Ajoutons l'image au groupe
                    if (groupitem.ItemType == MessageTypeEx.Workstation &&
                        Workstations is { Count: > 0 })
                    {
                        // Only a workstation whose CpyId matches this group id gives its image;
                        // with no match the item keeps its default image.
                        MessageWS_Item? ws = Workstations.FirstOrDefault(x => x != null && x.CpyId == msgGrpRow.MGP_ID.ToInt32(0));
                        if (ws != null)
                            groupitem.SetImage(ws.WsImage);
                    }

                    parent.SubItems.Add(groupitem);
                    grpItems.Add(groupitem);
                    FillBindings(bindings, groupitem);
                    groupitem.Click += GroupItem_Click;
                    groupitem.ItemAlignment = eItemAlignment.Far;

                    //Ajoutons la taille requise pour afficher les onglets ouvert
                    if (IsGroupShowContainsMe)
                        parent.SubItemsExpandWidth = 36;
                    continue;
                }

                //Si on a pas trouver le groupe parent en fait sa rien, car on va ajouter le groupe en premier niveau
                int pitConversationId = GetMessageGroupConversationId(msgGrpRow);
                var pitGroupItem = new MessageGroupItem(msgGrpRow.MGP_ID.ToInt32(0), msgGrpRow.MGP_NAM.ToString(),msgGrpRow.MGP_TYP.ToEnumType(MessageTypeEx.Undef), pitConversationId);
                sbpiMessageGroup.SubItems.Add(pitGroupItem);
                FillBindings(bindings, pitGroupItem);
                grpItems.Add(pitGroupItem);
                pitGroupItem.Click += GroupItem_Click;
            }

            sbpiMessageGroup.Refresh();
        }

        private async Task LoadEmployee()
        {
            // The employee bar stays hidden for an empty list while the loop below simply adds
            // nothing.
            sbpiEmploye.Visible = Employees is { Count: > 0 };
            if (Employees == null)
                return;

            var bindings = await GetActiveItems();
            foreach (Employee_Row item in Employees)
            {
                var empItem = new EmployeeItem(item.EMP_ID.ToInt32(0), item.FULL_NAME, GetEmployeeTarget(item));

                sbpiEmploye.SubItems.Add(empItem);
                empItem.Click += GroupItem_Click;

                FillBindings(bindings, empItem);

                // The private chat is opened by matching the displayed full name, so two employees
                // with the same name both raise a click.
                if(ItemType == MessageTypeEx.PRIVATE_CHAT && empItem.Text.Equals(userFullName))
                {
                    empItem.RaiseClick();
                    sbpiEmploye.Expanded = true;
                }
            }

            sbpiEmploye.Refresh();
        }
        #endregion Private Methods

        #endregion Methods
    }
}
