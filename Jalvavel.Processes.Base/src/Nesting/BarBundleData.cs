/*
 * Holds the size, type, manual flag, painting and treatment strings and two quantities of a bar
 * bundle as plain get/set state with no validation, so any value, including a negative one, is
 * stored as given. BarEntity's constructor creates one for each new bar, and HasBundle is the only
 * member that derives anything from the stored values.
 */
namespace Jalvavel.Processes.Base.Nesting
{
    public class BarBundleData
    {
        private double _height;
        private double _width;
        private int _type;
        private bool _isManual;
        private string _painting;
        private string _treatment;
        private int _qtyHeigth;
        private int _qtyWidth;
        /// <summary>
        /// True only when Height and Width are both strictly positive. A zero, negative or NaN in
        /// either gives false, so a new instance reports no bundle until both sizes are set; for
        /// example, Height 120 with Width 0 gives false.
        /// </summary>
        public bool HasBundle
        {
            get
            {
                if(Height > 0)
                {
                    if(Width > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public double Height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;
            }
        }
        public double Width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
            }
        }
        public int Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }
        public bool IsManual
        {
            get
            {
                return _isManual;
            }

            set
            {
                _isManual = value;
            }
        }
        public string Painting
        {
            get
            {
                return _painting;
            }

            set
            {
                _painting = value;
            }
        }
        public string Treatment
        {
            get
            {
                return _treatment;
            }

            set
            {
                _treatment = value;
            }
        }
        public int QtyHeight
        {
            get
            {
                return _qtyHeigth;
            }

            set
            {
                _qtyHeigth = value;
            }
        }
        public int QtyWidth
        {
            get
            {
                return _qtyWidth;
            }

            set
            {
                _qtyWidth = value;
            }
        }

        /// <summary>
        /// Assigns, through the setters, the same values the fields would hold by default, and
        /// leaves both strings null rather than empty.
        /// </summary>
        public BarBundleData()
        {
            this.Height = 0;
            Width = 0;
            Type = 0;
            IsManual = false;
            Painting = null;
            Treatment = null;
            QtyHeight = 0;
            QtyWidth = 0;
        }
    }
}
