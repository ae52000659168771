// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    public class EntityType : IEntityType, IExtendedEntityType
    {
        public EntityType(string key) { Key = key; Name = key; }
        public string Key { get; }
        public string Name { get; }
        public IExtendedEntityType ExtendedEntityType => this;
        public IExtendedField GetExtendedField(string key) => new ExtendedField(key.Trim('[', ']'));

        private class ExtendedField : IExtendedField
        {
            public ExtendedField(string key) { Key = key; }
            public string Key { get; }
        }
    }
}
