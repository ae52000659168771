/*
 * Turns each ActorRole enum constant into a combo list item whose Value is the constant's integer
 * and whose Text comes from Traduction.GetTradEnumKeyWord. GetAll builds the list from every
 * constant. For each one it creates a temporary item only to work out Value and Text, passes those
 * to AddNewItem, and then stores the constant on the item that AddNewItem returns.
 */
using System;
using ValvoNia.Base;

namespace ValvoNia.Cad.Ifc
{
    public class ActorRoleItem : TradComboListItem
    {
        #region Properties

        private ActorRole _ActorRole;
        public ActorRole ActorRole
        {
            get { return this._ActorRole; }
            set { this._ActorRole = value; }
        }

        #endregion
        #region Constructors

        public ActorRoleItem()
        {

        }

        internal ActorRoleItem(ActorRole actorRole)
            : this()
        {
            this._ActorRole = actorRole;
            this.Value = (int)actorRole;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(ActorRole), actorRole);
        }

        #endregion
    }
    public class ActorRoleCollection : TradComboList<ActorRoleItem>
    {
        #region Functions

        public static ActorRoleCollection GetAll()
        {
            ActorRoleCollection actorRoleCollection = new ActorRoleCollection();
            {
                foreach (ActorRole actorRole in Enum.GetValues(typeof(ActorRole)))
                {
                    ActorRoleItem actorRoleItem = new ActorRoleItem(actorRole);
                    actorRoleItem = actorRoleCollection.AddNewItem(actorRoleItem.Value, actorRoleItem.Text);
                    // AddNewItem receives only an int and a string, so nothing in its arguments
                    // carries the enum itself; ActorRole has to be copied onto the returned item
                    // here.
                    actorRoleItem.ActorRole = actorRole;
                }
            }
            return actorRoleCollection;

        }

        #endregion
    }
}
