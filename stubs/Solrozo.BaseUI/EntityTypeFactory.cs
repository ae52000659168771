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
    public class EntityTypeFactory : IEntityTypeFactory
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

        /// <summary>The 4.0.3 wrapper's (080) form: the same editor, validated.</summary>
        public EntityTypeFactory(IContext context, EntityTypeValidationMode mode, IEntityType entityType, object parent, string entityTypeKey, object extension)
            : this(context, TypeFactory.ModificationEnum.modify, entityType, parent, entityTypeKey, extension) { }

        /// <summary>The 4.1.2 R2 wrapper's (102) form: the operation given as its number, no extension.</summary>
        public EntityTypeFactory(IContext context, int operation, IEntityType entityType, object parent, string entityTypeKey)
            : this(context, (TypeFactory.ModificationEnum)operation, entityType, parent, entityTypeKey, null) { }

        /// <summary>The 4.1.2 R1 wrapper's (178) form: the same editor opened with edit rights.</summary>
        public EntityTypeFactory(IContext context, WpmEntityRights rights, IEntityType entityType, object parent, string entityTypeKey, object extension)
            : this(context, TypeFactory.ModificationEnum.modify, entityType, parent, entityTypeKey, extension) { }

        /// <summary>The 4.1.0 wrapper's (067) form: the same editor opened in edit mode.</summary>
        public EntityTypeFactory(IContext context, ModelMode mode, IEntityType entityType, object parent, string entityTypeKey, object extension)
            : this(context, TypeFactory.ModificationEnum.modify, entityType, parent, entityTypeKey, extension) { }

        /// <summary>The 4.1.3 wrapper's (042) form: the operation given as its number.</summary>
        public EntityTypeFactory(IContext context, int operation, IEntityType entityType, object parent, string entityTypeKey, object extension)
            : this(context, (TypeFactory.ModificationEnum)operation, entityType, parent, entityTypeKey, extension) { }

        public List<IFieldDescription> EntityTypeAttributList { get; }

        public void UpdateModel()
        {
            lock (fields) { fields[key] = new List<IFieldDescription>(EntityTypeAttributList); }
        }
    }
}
