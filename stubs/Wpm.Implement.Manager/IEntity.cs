// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Implement.Manager
{
    public interface IEntity
    {
        long Id { get; }
        int Id32 { get; }
        string EntityTypeKey { get; }
        string DefaultValue { get; }
        Wpm.Schema.Kernel.IEntityType EntityType { get; }
        IEntity ImplementedEntity { get; }
        Wpm.Schema.Kernel.IEntityType ImplementedEntityType { get; }
        IContext Context { get; }
        bool Complete { get; set; }
        object GetFieldValue(string fieldKey);
        /// <summary>A field's stored value (the 4.1.2 wrapper's form).</summary>
        object GetInternalValue(string fieldKey);
        string GetFieldValueAsString(string fieldKey);
        int GetFieldValueAsInt(string fieldKey);
        long GetFieldValueAsLong(string fieldKey);
        double GetFieldValueAsDouble(string fieldKey);
        bool GetFieldValueAsBoolean(string fieldKey);
        IEntity GetFieldValueAsEntity(string fieldKey);
        void SetFieldValue(string fieldKey, object value);
        bool Save();
        bool Save(ITransaction transaction);
        bool Delete();
        /// <summary>The 4.1.3 wrapper's (042) members.</summary>
        long ImplementedEntityId { get; }
        System.Guid Guid { get; }
        void Refresh();
        bool DeleteCascaded();
        bool GetFieldValueInFile(string fieldKey, ref string fileName);
        /// <summary>A file field's content as text (the 4.1.3 tube manager's (042) form).</summary>
        string GetFieldValueInFile(string fieldKey);
        void SetFieldValueFromFile(string fieldKey, string fileName);
        /// <summary>The 4.0.3 wrapper's (080) reads of a cut cell's object type and machine: held as fields of those names.</summary>
        int PInteger0 { get; }
        long PEntityId { get; }
    }
}
