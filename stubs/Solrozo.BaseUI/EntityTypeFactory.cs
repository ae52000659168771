// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Solrozo.BaseUI.DescriptionEditor
{
    /// <summary>
    /// Edits an entity type's fields: the list holds the fields the model has for the type; UpdateModel keeps the edited
    /// list as the type's fields (per model and type).
    /// </summary>
    public class EntityTypeFactory
    {
        private static readonly Dictionary<string, List<IFieldDescription>> fields = new Dictionary<string, List<IFieldDescription>>();
        private readonly string key;

        public EntityTypeFactory(IContext context, TypeFactory.ModificationEnum modification, IEntityType entityType, object parent, string entityTypeKey, object extension)
        {
            key = context.Model.DatabaseName + "|" + entityTypeKey;
            lock (fields) { EntityTypeAttributList = fields.TryGetValue(key, out var list) ? new List<IFieldDescription>(list) : new List<IFieldDescription>(); }
        }

        /// <summary>The 4.0.2 wrapper's (135) form: the same editor opened to add fields.</summary>
        public EntityTypeFactory(IContext context, EntityTypeOperationMode mode, IEntityType entityType, object parent, string entityTypeKey, object extension)
            : this(context, TypeFactory.ModificationEnum.modify, entityType, parent, entityTypeKey, extension) { }

        public List<IFieldDescription> EntityTypeAttributList { get; }

        public void UpdateModel()
        {
            lock (fields) { fields[key] = new List<IFieldDescription>(EntityTypeAttributList); }
        }
    }
}
