using System.Data;
using System.Linq;

namespace Jalvavel.Forms.Data.FileData
{
    /// <summary>
    /// Base of the items of a configuration file (materials, profiles): each column of the item's
    /// table is a property, with its position in the file line or none (-1).
    /// </summary>
    public abstract partial class FileConfigItem : IFileConfigItem
    {
        private readonly FileItemPropertyList properties = new FileItemPropertyList();

        public abstract string Name { get; }

        public abstract string TableName { get; }

        protected FileConfigItem()
        {
        }

        protected void AddPropertyIndex(string name, int index, DbType type)
        {
            properties.Add(new FileItemProperty(name, index, type));
        }

        protected void AddPropertyIndex(string name, DbType type)
        {
            properties.Add(new FileItemProperty(name, type, null));
        }

        public FileItemProperty[] GetProperties()
        {
            return properties.ToArray();
        }

        public void SetPropertyValue(string name, string value)
        {
            properties[name].Value = value;
        }

        public string GetPropertyValue(string name)
        {
            return properties[name].Value;
        }
    }
}
