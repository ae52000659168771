// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Wpm.Implement.Manager
{
    /// <summary>
    /// One record of the model: its type key and field values. It joins the model when saved; an entity set into a field
    /// is kept by its id, and read back through the model.
    /// </summary>
    public class Entity : IEntity
    {
        private readonly Model model;
        internal readonly Dictionary<string, object> Fields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal Entity(Context context, Model model, string entityTypeKey)
        {
            Context = context;
            this.model = model;
            EntityTypeKey = Key(entityTypeKey);
            Id = model.NewId();
        }

        public long Id { get; }
        public int Id32 => (int)Id;
        public string EntityTypeKey { get; }
        /// <summary>The entity's name, which the engine shows for it.</summary>
        public string DefaultValue => GetFieldValueAsString("name");
        public IContext Context { get; }
        public Wpm.Schema.Kernel.IEntityType EntityType => new EntityType(EntityTypeKey);
        /// <summary>The entity this one stands for (a master record's implementation); the stand-in's entities stand for themselves.</summary>
        public IEntity ImplementedEntity => this;
        public Wpm.Schema.Kernel.IEntityType ImplementedEntityType => EntityType;
        public bool Complete { get; set; }

        /// <summary>The engine names a field by its key, written bare or in brackets ("[_NAME]" is _NAME).</summary>
        internal static string Key(string key) => key?.Trim().Trim('[', ']').Trim();

        public object GetInternalValue(string fieldKey) => GetFieldValue(fieldKey);

        public object GetFieldValue(string fieldKey)
        {
            fieldKey = Key(fieldKey);
            if (string.Equals(fieldKey, "ID", StringComparison.OrdinalIgnoreCase)) return Id;
            return Fields.TryGetValue(fieldKey, out var value) ? value : null;
        }

        public string GetFieldValueAsString(string fieldKey) => Convert.ToString(GetFieldValue(fieldKey), CultureInfo.InvariantCulture) ?? string.Empty;

        public int GetFieldValueAsInt(string fieldKey) => (int)GetFieldValueAsLong(fieldKey);

        public long GetFieldValueAsLong(string fieldKey)
        {
            var value = GetFieldValue(fieldKey);
            if (value == null) return 0;
            if (value is IEntity entity) return entity.Id;
            long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out var result);
            return result;
        }

        public double GetFieldValueAsDouble(string fieldKey)
        {
            var value = GetFieldValue(fieldKey);
            if (value == null) return 0;
            double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out var result);
            return result;
        }

        public bool GetFieldValueAsBoolean(string fieldKey)
        {
            var value = GetFieldValue(fieldKey);
            if (value is bool b) return b;
            return GetFieldValueAsLong(fieldKey) != 0;
        }

        public IEntity GetFieldValueAsEntity(string fieldKey)
        {
            var value = GetFieldValue(fieldKey);
            if (value is IEntity entity) return entity;
            var id = GetFieldValueAsLong(fieldKey);
            lock (model.Entities) { return model.Entities.TryGetValue(id, out var found) ? found : null; }
        }

        public void SetFieldValue(string fieldKey, object value)
        {
            // A linked entity is kept by its id, as the engine stores links.
            Fields[Key(fieldKey)] = value is IEntity entity ? (object)entity.Id : value;
        }

        public bool Save()
        {
            lock (model.Entities) { model.Entities[Id] = this; }
            return true;
        }

        public bool Save(ITransaction transaction) => Save();

        public bool Delete()
        {
            lock (model.Entities) { return model.Entities.Remove(Id); }
        }

        public long ImplementedEntityId => ImplementedEntity.Id;
        public int PInteger0 => GetFieldValueAsInt(nameof(PInteger0));
        public long PEntityId => GetFieldValueAsLong(nameof(PEntityId));

        /// <summary>The record's guid: its _GUID field when it holds one, else one drawn for the record.</summary>
        public Guid Guid => System.Guid.TryParse(GetFieldValueAsString("_GUID"), out var guid) ? guid : ownGuid;
        private readonly Guid ownGuid = System.Guid.NewGuid();

        /// <summary>The stand-in's record is the stored one: there is nothing to read again.</summary>
        public void Refresh() { }

        /// <summary>Deletes the record; the stand-in's records own no others.</summary>
        public bool DeleteCascaded() => Delete();

        /// <summary>Writes a file field's content (kept as bytes) to a file: the given one, or a new temporary one.</summary>
        public bool GetFieldValueInFile(string fieldKey, ref string fileName)
        {
            if (!(GetFieldValue(fieldKey) is byte[] content)) return false;
            if (string.IsNullOrEmpty(fileName)) fileName = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(fileName, content);
            return true;
        }

        /// <summary>A file field's content as text; a field that holds text gives that text.</summary>
        public string GetFieldValueInFile(string fieldKey)
        {
            object value = GetFieldValue(fieldKey);
            return value is byte[] content ? System.Text.Encoding.UTF8.GetString(content) : value?.ToString();
        }

        /// <summary>Keeps a file's content in a file field.</summary>
        public void SetFieldValueFromFile(string fieldKey, string fileName) => SetFieldValue(fieldKey, System.IO.File.ReadAllBytes(fileName));
    }
}
