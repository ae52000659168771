/*
 * Defines the serializable data carriers for a stock import: an input object holding a list of
 * elements that each give a profile, grade, DSTVProgarlaVel and profile group with minimum and
 * maximum length, width and thickness, and an output object holding a list of elements that each
 * repeat the profile fields and carry a list of stock items. No type here does more than store
 * values. Each constructor fills strings with empty text, numbers with zero and lists with new
 * empty lists, so a freshly built object exposes no null. Callers fill Headers on the input, and
 * read Headers and each element's Items on the output.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garledor.ImportGetStock
{
    /// <summary>
    /// Marked Serializable so binary formatters copy its fields, here only the Headers list, whose
    /// element type must also be serializable for that to succeed.
    /// </summary>
    [Serializable()]
    public class StockImportInputData
    {
        /// <summary>
        /// Liste des éléments
        /// </summary>
        public List<StockImportInputDataElement> Headers;

        /// <summary>
        /// Constructeur
        /// </summary>
        public StockImportInputData()
        {
            // Created here so callers can add elements straight away; Headers is a public field,
            // so it can still be replaced or set to null afterwards.
            Headers = new List<StockImportInputDataElement>();
        }
    }

    /// <summary>
    /// One search criterion of the input: its string fields identify the material, and its six
    /// doubles form three min/max pairs.
    /// </summary>
    [Serializable()]
    public class StockImportInputDataElement
    {
        /// <summary>
        /// With Serializable, binary serialization writes these private fields by name, so renaming
        /// one changes the stored form and stops data written under the old name from reading back
        /// into it.
        /// </summary>
        private string _IDExterne;
        private string _Profile;
        private string _Grade;
        private string _DSTVProgarlaVel;
        private string _ProfileGroup;
        /// <summary>
        /// The six bounds are stored exactly as set; no setter compares a minimum with its maximum
        /// or rejects negative values.
        /// </summary>
        private double _LengthMin;
        private double _LengthMax;
        private double _WidthMin;
        private double _WidthMax;
        private double _ThicknessMin;
        private double _ThicknessMax;

        /// <summary>
        /// IDExterne
        /// </summary>
        public string IDExterne
        {
            get
            {
                return _IDExterne;
            }
            set
            {
                _IDExterne = value;
            }
        }

        /// <summary>
        /// Profile
        /// </summary>
        public string Profile
        {
            get
            {
                return _Profile;
            }
            set
            {
                _Profile = value;
            }
        }

        /// <summary>
        /// Grade
        /// </summary>
        public string Grade
        {
            get
            {
                return _Grade;
            }
            set
            {
                _Grade = value;
            }
        }

        /// <summary>
        /// DSTVProgarlaVel
        /// </summary>
        public string DSTVProgarlaVel
        {
            get
            {
                return _DSTVProgarlaVel;
            }
            set
            {
                _DSTVProgarlaVel = value;
            }
        }

        /// <summary>
        /// ProfileGroup
        /// </summary>
        public string ProfileGroup
        {
            get
            {
                return _ProfileGroup;
            }
            set
            {
                _ProfileGroup = value;
            }
        }

        /// <summary>
        /// LengthMin
        /// </summary>
        public double LengthMin
        {
            get
            {
                return _LengthMin;
            }
            set
            {
                _LengthMin = value;
            }
        }

        /// <summary>
        /// LengthMax
        /// </summary>
        public double LengthMax
        {
            get
            {
                return _LengthMax;
            }
            set
            {
                _LengthMax = value;
            }
        }

        /// <summary>
        /// WidthMin
        /// </summary>
        public double WidthMin
        {
            get
            {
                return _WidthMin;
            }
            set
            {
                _WidthMin = value;
            }
        }

        /// <summary>
        /// WidthMax
        /// </summary>
        public double WidthMax
        {
            get
            {
                return _WidthMax;
            }
            set
            {
                _WidthMax = value;
            }
        }
        /// <summary>
        /// ThicknessMin
        /// </summary>
        public double ThicknessMin
        {
            get
            {
                return _ThicknessMin;
            }
            set
            {
                _ThicknessMin = value;
            }
        }
        /// <summary>
        /// ThicknessMax
        /// </summary>
        public double ThicknessMax
        {
            get
            {
                return _ThicknessMax;
            }
            set
            {
                _ThicknessMax = value;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public StockImportInputDataElement()
        {
            // Strings start as empty text rather than null, so code reading an unset field can
            // call string methods on it without a null check.
            _IDExterne = "";
            _Profile = "";
            _Grade = "";
            _DSTVProgarlaVel = "";
            _ProfileGroup = "";
            // Zero matches the default a double field gets anyway; these assignments make the
            // starting state explicit for each of the three pairs.
            _LengthMin = 0;
            _LengthMax = 0;
            _WidthMin = 0;
            _WidthMax = 0;
            _ThicknessMin = 0;
            _ThicknessMax = 0;
        }
    };

    /// <summary>
    /// Result side of the import, mirroring the input's shape with a public Headers list of output
    /// elements.
    /// </summary>
    [Serializable()]
    public class StockImportOutputData
    {
        /// <summary>
        /// Liste des éléments
        /// </summary>
        public List<StockImportOuputDataElement> Headers;

        /// <summary>
        /// Constructeur
        /// </summary>
        public StockImportOutputData()
        {
            // Starts empty so the output can be filled with Add calls; like the input list, it is
            // a public field that callers may replace.
            Headers = new List<StockImportOuputDataElement>();
        }
    }

    /// <summary>
    /// Groups stock items under one profile, grade, DSTVProgarlaVel and profile group; unlike the
    /// input element it has no dimension bounds, because each item carries its own dimensions
    /// instead.
    /// </summary>
    [Serializable()]
    public class StockImportOuputDataElement
    {
        private string _Profile;
        private string _Grade;
        private string _DSTVProgarlaVel;
        private string _ProfileGroup;
        /// <summary>
        /// Quantity, Length, Width and Thickness live on each item, so one element can hold several
        /// items of differing sizes.
        /// </summary>
        private List<StockImportOuputDataElementItem> _Items;

        /// <summary>
        /// Profile
        /// </summary>
        public string Profile
        {
            get
            {
                return _Profile;
            }
            set
            {
                _Profile = value;
            }
        }

        /// <summary>
        /// Grade
        /// </summary>
        public string Grade
        {
            get
            {
                return _Grade;
            }
            set
            {
                _Grade = value;
            }
        }

        /// <summary>
        /// DSTVProgarlaVel
        /// </summary>
        public string DSTVProgarlaVel
        {
            get
            {
                return _DSTVProgarlaVel;
            }
            set
            {
                _DSTVProgarlaVel = value;
            }
        }

        /// <summary>
        /// ProfileGroup
        /// </summary>
        public string ProfileGroup
        {
            get
            {
                return _ProfileGroup;
            }
            set
            {
                _ProfileGroup = value;
            }
        }

        /// <summary>
        /// Items
        /// </summary>
        public List<StockImportOuputDataElementItem> Items
        {
            get
            {
                return _Items;
            }
            // The setter takes any list, including null, and stores the reference itself, so a
            // list passed in is shared with the caller rather than copied.
            set
            {
                _Items = value;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public StockImportOuputDataElement()
        {
            _Profile = "";
            _Grade = "";
            _DSTVProgarlaVel = "";
            _ProfileGroup = "";
            // A new empty list for each element, so elements share an Items list only when a
            // caller assigns the same list to several of them.
            _Items = new List<StockImportOuputDataElementItem>();
        }
    };

    /// <summary>
    /// One stock entry inside an output element: text identifiers for plant, storage location and
    /// batch, plus a count and three dimensions.
    /// </summary>
    [Serializable()]
    public class StockImportOuputDataElementItem
    {
        private string _MaterialNumber; // Code piece 
        private string _Plant;
        private string _StorageLoc;
        private string _Batch;
        /// <summary>
        /// Quantity is an int while the dimensions are doubles; the setter accepts zero and
        /// negative counts as given.
        /// </summary>
        private int _Quantity;
        private double _Length;
        private double _Width;
        private double _Thickness;

        /// <summary>
        /// MaterialNumber
        /// </summary>
        public string MaterialNumber
        {
            get
            {
                return _MaterialNumber;
            }
            set
            {
                _MaterialNumber = value;
            }
        }

        /// <summary>
        /// Plant
        /// </summary>
        public string Plant
        {
            get
            {
                return _Plant;
            }
            set
            {
                _Plant = value;
            }
        }

        /// <summary>
        /// StorageLoc
        /// </summary>
        public string StorageLoc
        {
            get
            {
                return _StorageLoc;
            }
            set
            {
                _StorageLoc = value;
            }
        }

        /// <summary>
        /// Batch
        /// </summary>
        public string Batch
        {
            get
            {
                return _Batch;
            }
            set
            {
                _Batch = value;
            }
        }

        /// <summary>
        /// Quantity
        /// </summary>
        public int Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                _Quantity = value;
            }
        }

        /// <summary>
        /// Length
        /// </summary>
        public double Length
        {
            get
            {
                return _Length;
            }
            set
            {
                _Length = value;
            }
        }

        /// <summary>
        /// Width
        /// </summary>
        public double Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }

        /// <summary>
        /// Thickness
        /// </summary>
        public double Thickness
        {
            get
            {
                return _Thickness;
            }
            set
            {
                _Thickness = value;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public StockImportOuputDataElementItem()
        {
            // As in the other constructors, text fields start empty and numeric fields at zero, so
            // an item added without being filled still serializes with defined values.
            _MaterialNumber = "";
            _Plant = "";
            _StorageLoc = "";
            _Batch = "";
            _Quantity = 0;
            _Length = 0;
            _Width = 0;
            _Thickness = 0;
        }
    };
}
