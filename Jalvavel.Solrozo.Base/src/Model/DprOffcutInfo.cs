/*
 * Holds one offcut record. It keeps the raw thickness, length and width in the unit given by Unit,
 * and derives millimetre values each time they are read. It also carries the material code,
 * quantity, contours and source file path. Equality and hashing compare values over Id, the three
 * raw dimensions and MaterialCode, so two separately built records with the same values compare
 * equal. An identifier set through SetBarId takes priority over Id in GetBarGuid.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Jalvavel.Solrozo.Base.Model
{
    [DebuggerDisplay("Id={this.Id}, RawThickness={this.RawThickness}, MaterialCode={this.MaterialCode}, RawLength={this.RawLength}, RawWidth={this.RawWidth}, Quantity={this.Quantity}")]
    public class DprOffcutInfo : IEquatable<DprOffcutInfo>
    {

        #region Properties

        private string _Id_;
        public string Id
        {
            get { return _Id_; }
            set { _Id_ = value; }
        }

        private String _FilePath;
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        private Int32 _Unit;
        public Int32 Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        private Int32 _MatId;
        public Int32 MatId
        {
            get { return _MatId; }
            set { _MatId = value; }
        }

        private Int32 _PrfId;
        public Int32 PrfId
        {
            get { return _PrfId; }
            set { _PrfId = value; }
        }

        private Double _RawThickness;
        public Double RawThickness
        {
            get { return _RawThickness; }
            set { _RawThickness = value; }
        }

        public Double MmThickness
        {
            get { return GetMmThickness(); }
        }

        private Double _RawLength;
        public Double RawLength
        {
            get { return _RawLength; }
            set { _RawLength = value; }
        }

        public Double MmLength
        {
            get { return GetMmLength(); }
        }

        private Double _RawWidth;
        public Double RawWidth
        {
            get { return _RawWidth; }
            set { _RawWidth = value; }
        }

        public Double MmWidth
        {
            get { return GetMmWidth(); }
        }

        private string _MaterialCode;
        public string MaterialCode
        {
            get { return _MaterialCode; }
            set { _MaterialCode = value; }
        }

        private Double _Surface;
        public Double Surface
        {
            get { return _Surface; }
            set { _Surface = value; }
        }

        /// <summary>
        /// Defaults to 1, so a record built without setting a quantity counts as a single piece.
        /// </summary>
        private Int32 _Quantity = 1;
        public Int32 Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        private List<Path2D> _Contours;
        public List<Path2D> Contours
        {
            get { return _Contours; }
            set { _Contours = value; }
        }

        private object _FileDate;
        public object FileDate
        {
            get { return _FileDate; }
            set { _FileDate = value; }
        }

        /// <summary>
        /// Set only through SetBarId and kept apart from Id. It takes no part in equality or
        /// hashing.
        /// </summary>
        private string _id;

        #endregion Properties


        #region Methods

        /// <summary>
        /// Null or empty input is ignored, so a value set earlier stays in place.
        /// </summary>
        public void SetBarId(string id)
        {
            if (id != null && id.Length > 0)
                _id = id;
        }

        /// <summary>
        /// Returns the SetBarId value when one was set, otherwise Id, which may itself be null.
        /// </summary>
        public string GetBarGuid()
        {
            if (_id != null && _id.Length > 0)
                return _id;

            return Id;
        }

        /// <summary>
        /// When Unit is 0, the raw value is taken as inches and converted with
        /// ConversionFunctions.InchesToMm. Any other Unit value is treated as millimetres and
        /// returned unchanged. GetMmThickness and GetMmWidth follow the same rule.
        /// </summary>
        public Double GetMmLength()
        {
            if (Unit == 0)
                return ConversionFunctions.InchesToMm(RawLength);
            else
                return RawLength;
        }
        public Double GetMmThickness()
        {
            if (Unit == 0)
                return ConversionFunctions.InchesToMm(RawThickness);
            else
                return RawThickness;
        }

        public Double GetMmWidth()
        {
            if (Unit == 0)
                return ConversionFunctions.InchesToMm(RawWidth);
            else
                return RawWidth;
        }

        /// <summary>
        /// Strips the directory and extension from FilePath, so cuts/ab_12.dpr gives ab_12. A null,
        /// empty or whitespace path yields null.
        /// </summary>
        public string GetBaseName()
        {
            if (!string.IsNullOrWhiteSpace(FilePath))
                return Path.GetFileNameWithoutExtension(FilePath);
            return null;
        }

        public string GetShortBaseName()
        {
            string baseName = GetBaseName();
            if (!string.IsNullOrWhiteSpace(baseName))
            {
                // Only the last underscore is removed and the two sides are joined, so ab_12
                // becomes ab12 and a_b_c becomes a_bc. An underscore at index 0, no underscore or
                // a null name leaves the result unchanged.
                int index = baseName.LastIndexOf('_');
                if (index > 0)
                    baseName = baseName.Remove(index, 1);
            }
            return baseName;
        }

        public override string ToString()
        {
            return String.Format("Id={0}, RawThickness={1}, MaterialCode={2}, RawLength={3}, RawWidth={4}, Quantity={5}",
                Id, RawThickness, MaterialCode, RawLength, RawWidth, Quantity);
        }


        /// <summary>
        /// Delegates to the == operator, so the same field comparison applies and a null argument
        /// gives false.
        /// </summary>
        public bool Equals(DprOffcutInfo other)
        {
            return this == other;
        }

        public override bool Equals(Object other)
        {
            if (other is DprOffcutInfo)
                return this == (DprOffcutInfo)other;
            return false;
        }

        public override Int32 GetHashCode()
        {
            // Hashes only fields that == also compares, so equal records always produce equal
            // hashes. Id is left out, which can only make unequal records share a hash.
            Int32 hashCode = RawThickness.GetHashCode() ^
                RawLength.GetHashCode() ^
                RawWidth.GetHashCode();

            // A null or whitespace MaterialCode adds nothing, so it hashes the same as having no
            // code.
            if (!string.IsNullOrWhiteSpace(MaterialCode))
                hashCode ^= MaterialCode.GetHashCode();

            return hashCode;
        }

        public static bool operator ==(DprOffcutInfo left, DprOffcutInfo right)
        {
            // The casts to object force a reference test against null; comparing the typed
            // operands with == would call this operator again and recurse.
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null || (object)right == null) return false;
            // Raw values are compared exactly, without unit conversion, so a record of 1 in inches
            // and one of 25.4 in millimetres are unequal. Unit, Quantity, Surface, FilePath,
            // Contours and FileDate play no part.
            return left.Id == right.Id && left.RawThickness == right.RawThickness &&
                   left.RawWidth == right.RawWidth && left.MaterialCode == right.MaterialCode &&
                   left.RawLength == right.RawLength;
        }

        public static bool operator !=(DprOffcutInfo left, DprOffcutInfo right)
        {
            return !(left == right);
        }

        #endregion
    }
}
