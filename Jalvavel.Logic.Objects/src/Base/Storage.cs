/*
 * Holds a storage area's id, owning company id, name and maximum length, with no checks; MaxLength
 * defaults to 0 and accepts any double.
 */
using ZalneBex.Enums.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Storage : IStorage, ILogicObject
    {
        private int _id;
        private int _companyId;
        private string _name;
        private double _maxLength;

        public int Id { get => _id; set => _id = value; }
        public int CompanyId { get => _companyId; set => _companyId = value; }
        public string Name { get => _name; set => _name = value; }
        public double MaxLength { get => _maxLength; set => _maxLength = value; }
    }
}
