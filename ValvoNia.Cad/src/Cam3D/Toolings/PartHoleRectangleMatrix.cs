/*
 * Stores the settings of a rectangular hole matrix on top of the base matrix state: two angles,
 * the values LeftX, RightX, TopY and BottomY, and a position mode. The default constructor sets
 * the matrix type to Rectangle, zeroes every setting and selects Absolute mode. The row/column
 * constructor chains to it and then marks the whole matrix as selected. The copy constructor and
 * Clone carry all seven settings over after the base copy.
 */
namespace ValvoNia.Cad.Cam3D.Toolings
{
    public sealed class PartHoleRectangleMatrix : PartHoleMatrix
    {
        public PartHoleMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }

        double angleX;       
        public double AngleX
        {
            get
            {
                return this.angleX;
            }
            set
            {
                this.angleX = value;
            }
        }
        
        double angleY;
        public double AngleY
        {
            get
            {
                return this.angleY;
            }
            set
            {
                this.angleY = value;
            }
        }
        
        double leftX;
        public double LeftX
        {
            get
            {
                return this.leftX;
            }
            set
            {
                this.leftX = value;
            }
        }

        double rightX;
        public double RightX
        {
            get
            {
                return this.rightX;
            }
            set
            {
                this.rightX = value;
            }
        }

        double topY;
        public double TopY
        {
            get
            {
                return this.topY;
            }
            set
            {
                this.topY = value;
            }
        }

        double bottomY;
        public double BottomY
        {
            get
            {
                return this.bottomY;
            }
            set
            {
                this.bottomY = value;
            }
        }

        /// <summary>
        /// Backing field for Mode, declared after the properties but used by them.
        /// </summary>
        PartHoleMode mode;
        public PartHoleRectangleMatrix() : base()
        {
            this.type           =   PartHoleMatrixType.Rectangle;
            this.AngleX         =   0;
            this.AngleY         =   0;
            this.LeftX          =   0;
            this.RightX         =   0;
            this.TopY           =   0;
            this.BottomY        =   0;
            // Absolute is the starting mode for every matrix built through this constructor or the
            // row/column one.
            this.Mode           =   PartHoleMode.Absolute;
        }

        public PartHoleRectangleMatrix(int nbRows, int nbCols) : this()
        {
            // Rows and columns are set first, then the selected count is read from NbHoles, so the
            // new matrix starts in Full status with no explicit selection list.
            this.nbRows                     =   nbRows;
            this.nbCols                     =   nbCols;
            this.nbSelectedHoles            =   this.NbHoles;
            this.selectionStatus            =   PartHoleMatrixSelectionStatus.Full;
            this.selection                  =   null;  
        }

        /// <summary>
        /// The base constructor receives the same source; only the rectangle-specific settings are
        /// copied here.
        /// </summary>
        public PartHoleRectangleMatrix(PartHoleRectangleMatrix clone) : base(clone)
        {
            this.AngleX         =   clone.AngleX;
            this.AngleY         =   clone.AngleY;
            this.LeftX          =   clone.LeftX;
            this.RightX         =   clone.RightX;
            this.TopY           =   clone.TopY;
            this.BottomY        =   clone.BottomY;
            this.Mode           =   clone.Mode;
        }
      
        public override object Clone()
        {
            // Builds the copy through the copy constructor, so the clone gets all seven settings
            // as well as whatever the base copy carries.
            return new PartHoleRectangleMatrix(this);
        }
    }
}
