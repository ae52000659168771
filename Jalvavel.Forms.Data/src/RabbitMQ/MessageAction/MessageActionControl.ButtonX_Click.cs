/*
 * Part of MessageActionControl that runs the save button, chains the refresh steps and keeps a
 * 30-second cache of the RabbitMQ user/topic bindings. It also answers whether an endpoint,
 * binding or route already exists by searching lists held elsewhere in the class. The refresh
 * wrappers clear a section first and then reload it, so each reload starts from an empty state.
 */
using DevComponents.DotNetBar;
using NormeLin.Base.Messagerie;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Jalvavel.RabbitMQ.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    public partial class MessageActionControl : SpUserControl
    {
        private BaseItem m_context;

        /// <summary>
        /// Declared async void because event handlers must return void; nothing here catches an
        /// exception thrown by SaveAsync.
        /// </summary>
        private async void ButtonX_Click(object sender, EventArgs e)
        {
            await SaveAsync();
        }

        private Task RefreshAsync()
        {
            return RefreshItemsAsync();
        }

        /// <summary>
        /// Resets everything first, then awaits each reload in turn, so each section loads only
        /// after the previous one has finished; callers cannot await this method.
        /// </summary>
        private async void RefreshAll()
        {
            ResetAll();
            await RefreshGroupsAsync();
            await RefreshDirectEndpointAsync();
            await RefreshUserDestAsync();
            await RefreshPlmItemListAsync();
        }

        internal class CurrentUserItem
        {
            /// <summary>
            /// Starts as an empty string, so Name is not null unless null is assigned later.
            /// </summary>
            public string Name = string.Empty;
            public int Id;
            public MessageTypeEx Type;
        }

        /// <summary>
        /// Récupérer la liste des Users et uresObjects connectés par topic (Différence de rafraichissement avec celle in-app)
        /// </summary>
        /// <returns></returns>
        private async Task<List<MessageHelper.Bindings>> RefreshUserListAsync()
        {
            // Returns null rather than an empty list when the URL or API suffix is missing, so
            // callers must handle null.
            if (string.IsNullOrEmpty(RabbitMqUrl) || string.IsNullOrEmpty(RabbitMqApiSuffix))
            {
                return null;
            }

            if (m_usersTopicList != null && m_usersTopicList.Count > 0)
            {
                var now = DateTime.Now;
                // Expires the cache after 30 seconds: if it was loaded at t, a call at t+20 s
                // returns the cached list, while a call at t+31 s clears it and fetches again
                // below.
                if (now.Subtract(m_usersTopicListLastUpdate).TotalSeconds > 30)
                    m_usersTopicList.Clear();
            }

            // An empty list counts as "not loaded", so an empty result from the server causes a
            // new fetch on every call.
            if (m_usersTopicList == null || m_usersTopicList.Count == 0)
            {
                m_usersTopicList = await MessageHelper.GetItemList(RabbitMqUrl, RabbitMqApiSuffix);
                m_usersTopicListLastUpdate = DateTime.Now;
            }

            return m_usersTopicList;
        }

        private async void RefreshUserDest()
        {
            ResetUserDest();
            await RefreshUserDestAsync();
        }

        private async void RefreshDirectEndpoint()
        {
            ResetDirectEndpoint();
            await RefreshDirectEndpointAsync();
        }

        private async void RefreshPlmItemList()
        {
            ResetPlmItemList();
            await RefreshPlmItemListAsync();
        }

        /// <summary>
        /// Recuperer la liste des groupes pour le workspace actuel
        /// </summary>
        /// <param name="msgGrpRow"></param>
        /// <returns></returns>
        private List<MessageWS_Item> GetMessageGroupForWsId(MessageGroup_Row msgGrpRow)
        {
            // Builds a new list of the groups whose WsId equals the row's workspace id.
            return
                MessageGroupList
                .Where(item => item.WsId == msgGrpRow.WS_ID.ToInt32(0))
                .ToList();
        }

        /// <summary>
        /// Faut-il crée les enpoints et bindings ?
        /// </summary>
        /// <param name="endPointPlmId"></param>
        /// <param name="endPointType"></param>
        /// <returns></returns>
        private bool EndPointExist(int endPointPlmId, int endPointType)
        {
            // True only when one endpoint matches both the item id and the endpoint type.
            return MessageEndpoints.Any(item => item.MEP_ID_ITEM.ToInt32(-1) == endPointPlmId &&
                                            item.MEP_TYPE.ToInt32(0) == endPointType);
        }

        /// <summary>
        /// Faut-il créer les bindings?
        /// </summary>
        /// <param name="baseItem"></param>
        /// <param name="editorGroupFullName"></param>
        /// <returns></returns>
        private bool BindingExist(BaseItem baseItem, string editorGroupFullName)
        {
            // Compares the item name case-insensitively but the item type with an exact match
            // against ItemType.ToString().
            return CurrentUserBindings15Minutes
                .Any(item => item.ItemName.Equals(baseItem.Text, StringComparison.InvariantCultureIgnoreCase) &&
                                item.ItemType.Equals(baseItem.ItemType.ToString()));
        }

        private bool RouteExist(MessageGroupItem groupItem)
        {
            if (CurrentUserBindings15Minutes == null)
                return false;

            // A route matches on the item name alone, compared case-insensitively.
            return CurrentUserBindings15Minutes.Any(item => item.ItemName.Equals(groupItem.Text, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
