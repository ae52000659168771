/*
 * Describes a storage location with a name, a default flag and both a storage id and a storage
 * object.
 */
using ZalneBex.Enums.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Location : ILocation, ILogicObject
    {
        private int _id;
        private string _name;
        private int _storageId;
        private IStorage _storage;
        private bool _isDefault;

        public int Id { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public int StorageId { get => _storageId; set => _storageId = value; }
        public IStorage Storage { get => _storage; set => _storage = value; }
        public bool IsDefault { get => _isDefault; set => _isDefault = value; }

        /// <summary>
        /// Storage starts as an empty Storage so it is not null after construction, but StorageId
        /// stays 0, and setting either member never updates the other.
        /// </summary>
        public Location()
        {
            Storage = new Storage();
        }
    }
}
