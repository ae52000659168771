/*
 * Wraps each EntityType member as a combo list item whose Value is the member's integer and whose
 * Text comes from Traduction.GetTradEnumKeyWord. GetAll builds a list with one such item per
 * member, in the order Enum.GetValues returns them.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Step
{
    #region EntityTypeItem
    public class EntityTypeItem : TradComboListItem
    {
        #region Member
        private EntityType entityType;
        #endregion


        #region Constructor
        public EntityTypeItem() : base()
        {
           
        }

        /// <summary>
        /// Internal, so outside code gets filled items only from GetAll; the public constructor
        /// sets nothing beyond what the base does.
        /// </summary>
        internal EntityTypeItem(EntityType entityType) : this()
        {
            this.entityType = entityType;
            
            this.Value = (int)entityType;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(EntityType), entityType);
        }
        #endregion


        #region Properties
        public EntityType EntityType
        {
            get { return this.entityType; }
            set { this.entityType = value; }
        }
        #endregion
    }

    public class EntityTypeCollection : TradComboList<EntityTypeItem>
    {
        #region Static methods
        public static EntityTypeCollection GetAll()
        {
            var newCollection = new EntityTypeCollection(); 
            EntityTypeItem item = default;
            foreach (EntityType et in Enum.GetValues(typeof(EntityType)))
            {
                item = new EntityTypeItem(et);
                // Only Value and Text reach AddNewItem, so the returned item gets its EntityType
                // set on the next line; the temporary item exists only to supply those two values.
                item = newCollection.AddNewItem(item.Value, item.Text);

                item.EntityType = et;
            }
            return newCollection;
        }
        #endregion
    }
    #endregion
}
