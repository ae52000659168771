/*
 * Holds one bench record as plain settable properties, each backed by a private field, with no
 * checks on assignment. Every string starts as null and every number as zero. A newly built
 * instance therefore fails IsValid until its name, profile, ProgarlaVel, three dimensions and two
 * positions have been set. IsValid is the only logic; the project, drawing, assembly, part, lot,
 * angles, custom values and counters are carried but not checked.
 */
using System;

namespace NormeLin.Plm.WsBench
{
    public class WSBenchData
    {
        #region Accesseurs
        /// <summary>
        /// Setters store the value as given; null, empty or whitespace is accepted here and is only
        /// judged later by IsValid.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Project
        {
            get { return _project; }
            set { _project = value; }
        }
        public string Drawing
        {
            get { return _drawing; }
            set { _drawing = value; }
        }
        public string Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }
        public string Part
        {
            get { return _part; }
            set { _part = value; }
        }
        public string Profile
        {
            get { return _profile; }
            set { _profile = value; }
        }
        public string ProgarlaVel
        {
            get { return _progarlaVel; }
            set { _progarlaVel = value; }
        }
        /// <summary>
        /// Length, Width and Height accept zero, negative or NaN values. IsValid rejects each of
        /// these, since any comparison of NaN with 0 is false.
        /// </summary>
        public double Length
        {
            get { return _length; }
            set { _length = value; }
        }
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }
        public double PosLongitudinal
        {
            get { return _posLongitudinal; }
            set { _posLongitudinal = value; }
        }
        public double PosTransversal
        {
            get { return _posTransversal; }
            set { _posTransversal = value; }
        }
        /// <summary>
        /// Alignment is a plain int with no range check and plays no part in IsValid.
        /// </summary>
        public int Alignment
        {
            get { return _alignment; }
            set { _alignment = value; }
        }
        public double StartAngle
        {
            get { return _startAngle; }
            set { _startAngle = value; }
        }
        public double EndAngle
        {
            get { return _endAngle; }
            set { _endAngle = value; }
        }
        /// <summary>
        /// Custom1 to Custom5 are doubles while Custom6 is an int; none of them is read by IsValid.
        /// </summary>
        public double Custom1
        {
            get { return _custom1; }
            set { _custom1 = value; }
        }
        public double Custom2
        {
            get { return _custom2; }
            set { _custom2 = value; }
        }
        public double Custom3
        {
            get { return _custom3; }
            set { _custom3 = value; }
        }
        public double Custom4
        {
            get { return _custom4; }
            set { _custom4 = value; }
        }
        public double Custom5
        {
            get { return _custom5; }
            set { _custom5 = value; }
        }
        public int Custom6
        {
            get { return _custom6; }
            set { _custom6 = value; }
        }
        public string Lot
        {
            get { return _lot; }
            set { _lot = value; }
        }
        /// <summary>
        /// PieceNumber and TotalPieces are stored independently; nothing here keeps PieceNumber
        /// within TotalPieces or above zero.
        /// </summary>
        public int PieceNumber
        {
            get { return _pieceNumber; }
            set { _pieceNumber = value; }
        }
        public int TotalPieces
        {
            get { return _totalPieces; }
            set { _totalPieces = value; }
        }
        public int Cnw
        {
            get { return _cnw; }
            set { _cnw = value; }
        }

        public int Package
        {
            get { return _package; }
            set { _package = value; }
        }
        
        /// <summary>
        /// Status and Type are stored as raw ints; no set of allowed values is enforced here.
        /// </summary>
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
        #endregion Accesseurs
        #region Constructeur
        /// <summary>
        /// Leaves every field at its initializer value, so the object is built invalid and must be
        /// filled through the properties.
        /// </summary>
        public WSBenchData()
        {

        }
        #endregion Constructeur
        #region Methodes publiques
        /// <summary>
        /// True only when Name, Profile and ProgarlaVel are non-empty and Length, Width, Height,
        /// PosLongitudinal and PosTransversal are all strictly positive. A zero or negative value
        /// in any of these, including a piece at position 0, makes the record invalid.
        /// </summary>
        public bool IsValid()
        {

            // IsNullOrEmpty does not trim, so a Name of a single space passes. Example: Name "B1",
            // Profile "P1", ProgarlaVel "V", Length 6000, Width 300, Height 290, PosLongitudinal
            // 10 and PosTransversal 5 give true. Changing Height to -1 makes the fourth group
            // false and the result false.
            if ((string.IsNullOrEmpty(this.Name) == false) &&
                (string.IsNullOrEmpty(this.ProgarlaVel) == false && string.IsNullOrEmpty(this.Profile) == false && this.Length > 0) &&
                (this.PosLongitudinal > 0) &&
            (this.Height > 0 && this.Width > 0) &&
                (this.PosTransversal > 0))
                return true;
            else
                return false;
        }
        #endregion Methodes publiques

        #region Variables membres

        /// <summary>
        /// Strings default to null rather than empty, which IsNullOrEmpty treats the same way.
        /// </summary>
        private string _name = null;
        private string _project = null;
        private string _drawing = null;
        private string _assembly = null;
        private string _part = null;
        private string _profile = null;
        private string _progarlaVel = null;
        /// <summary>
        /// Numeric defaults of zero already fail the strictly positive tests on dimensions and
        /// positions.
        /// </summary>
        private double _length = 0;
        private double _width = 0;
        private double _height = 0;
        private double _posLongitudinal = 0;
        private double _posTransversal = 0;
        private int _alignment = 0;
        private double _startAngle = 0;
        private double _endAngle = 0;
        private double _custom1 = 0;
        private double _custom2 = 0;
        private double _custom3 = 0;
        private double _custom4 = 0;
        private double _custom5 = 0;
        private int _custom6 = 0;
        private string _lot = null;
        private int _pieceNumber = 0;
        private int _totalPieces = 0;
        private int _cnw = 0;
        private int _package = 0;
        private int _status = 0;
        private int _type = 0;

        #endregion Variables membres
    }
}
