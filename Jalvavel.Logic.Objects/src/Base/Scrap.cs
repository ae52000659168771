/*
 * Holds a scrap entry for one company and profile category: a prefix, paired nullable values
 * (H1/H2, B1/B2, A1/A2, E1/E2) and a scrap length, with no logic of its own.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Only Id and Category appear in the debugger display.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Category={this.Category}")]
    public class Scrap : IScrap, ILogicObject
    {
        private int _id;
        private int _companyId;
        private Profile_Category _category;
        private string _prefix;
        /// <summary>
        /// Every numeric field here is nullable, so each can be left unset (null) instead of 0;
        /// nothing requires both values of a pair to be set or compares them.
        /// </summary>
        private double? _H1;
        private double? _H2;
        private double? _B1;
        private double? _B2;
        private double? _A1;
        private double? _A2;
        private double? _E1;
        private double? _E2;
        private double? _scrapLength;

        public int Id { get => _id; set => _id = value; }
        public int CompanyId { get => _companyId; set => _companyId = value; }
        public Profile_Category Category { get => _category; set => _category = value; }
        public string Prefix { get => _prefix; set => _prefix = value; }
        public double? H1 { get => _H1; set => _H1 = value; }
        public double? H2 { get => _H2; set => _H2 = value; }
        public double? B1 { get => _B1; set => _B1 = value; }
        public double? B2 { get => _B2; set => _B2 = value; }
        public double? A1 { get => _A1; set => _A1 = value; }
        public double? A2 { get => _A2; set => _A2 = value; }
        public double? E1 { get => _E1; set => _E1 = value; }
        public double? E2 { get => _E2; set => _E2 = value; }
        public double? ScrapLength { get => _scrapLength; set => _scrapLength = value; }
    }
}
