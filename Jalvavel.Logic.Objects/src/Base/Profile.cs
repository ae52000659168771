/*
 * Holds a profile's name, description, category, a series of letter-named numeric values, weight,
 * surface, section, optional scrap length and unit as plain settable fields. Nothing is computed
 * here: Weight, Surface and Section are stored values, not derived from the others, so each must
 * be set on its own.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Category is included in the debugger display alongside Id and Name.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, Category={this.Category}")]
    public class Profile : IProfile, ILogicObject
    {
        private int _id;
        private string _name;
        private string _description;
        private Profile_Category _category;
        /// <summary>
        /// These doubles from _H to _PRC1 start at 0 and accept any value, including negatives, so
        /// a 0 cannot be told apart from a value never set.
        /// </summary>
        private double _H;
        private double _B;
        private double _C;
        private double _A;
        private double _E;
        private double _R;
        private double _H1;
        private double _B1;
        private double _C1;
        private double _A1;
        private double _E1;
        private double _R1;
        private double _R2;
        private double _EX;
        private double _EY;
        private double _TR;
        private double _TR1;
        private double _PRC;
        private double _PRC1;
        private double _Weight;
        private double _Surface;
        private double _Section;
        /// <summary>
        /// Unlike the other numeric fields, ScrapLength is nullable, so a profile can carry no
        /// scrap length at all rather than a length of 0.
        /// </summary>
        private double? _ScrapLength;
        private Unite _Unit;

        public int Id { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public string Description { get => _description; set => _description = value; }
        public Profile_Category Category { get => _category; set => _category = value; }
        public double H { get => _H; set => _H = value; }
        public double B { get => _B; set => _B = value; }
        public double C { get => _C; set => _C = value; }
        public double A { get => _A; set => _A = value; }
        public double E { get => _E; set => _E = value; }
        public double R { get => _R; set => _R = value; }
        public double H1 { get => _H1; set => _H1 = value; }
        public double B1 { get => _B1; set => _B1 = value; }
        public double C1 { get => _C1; set => _C1 = value; }
        public double A1 { get => _A1; set => _A1 = value; }
        public double E1 { get => _E1; set => _E1 = value; }
        public double R1 { get => _R1; set => _R1 = value; }
        public double R2 { get => _R2; set => _R2 = value; }
        public double EX { get => _EX; set => _EX = value; }
        public double EY { get => _EY; set => _EY = value; }
        public double TR { get => _TR; set => _TR = value; }
        public double TR1 { get => _TR1; set => _TR1 = value; }
        public double PRC { get => _PRC; set => _PRC = value; }
        public double PRC1 { get => _PRC1; set => _PRC1 = value; }
        public double Weight { get => _Weight; set => _Weight = value; }
        public double Surface { get => _Surface; set => _Surface = value; }
        public double Section { get => _Section; set => _Section = value; }
        public double? ScrapLength { get => _ScrapLength; set => _ScrapLength = value; }
        public Unite Unit { get => _Unit; set => _Unit = value; }

        /// <summary>
        /// The empty constructor leaves every field at its default: numbers 0, ScrapLength and
        /// strings null, enums at their zero value.
        /// </summary>
        public Profile()
        {
        }
    }
}
