/*
 * Wraps an entity id and name as a node for the DevComponents AdvTree control, storing the id's
 * text in Name and the trimmed name in Text. Copy builds a fresh node of the same concrete type
 * from those two values.
 */
using DevComponents.AdvTree;
using ValvoNia.Base.Tools;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex
{
    internal abstract class BaseNode : Node
    {
        #region Properties

        public int EntityId => entityId;
        public string EntityName => entityName;

        #endregion // Properties

        int entityId = -1;
        string entityName = string.Empty;



        public BaseNode(int id, string name)
        {
            entityId = id;
            entityName = name;
            Name = entityId.ToString();
            Text = StringFunctions.ToTrimmedString(entityName);

            if (Variables.IsModeDebugTech)
                Tooltip = string.Format("Identifiant : {0}", id);
        }

        public override Node Copy()
        {
            // Reflection needs each subclass to keep a public (int, string) constructor; only
            // Image is copied, so other settings come from that constructor again.
            var n = (BaseNode)System.Activator.CreateInstance(GetType(), entityId, entityName);
            n.Image = Image;
            return n;
        }
    }
}
