/*
 * A plain value holder describing one orientation option as an angle together with the width and
 * height that go with it. RotationPossibilitySolutionNode displays these three values as a tree
 * row.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class RotationPossibility
    {
        #region Properties

        double rotationAngle;

        public double RotationAngle
        {
            get
            {
                return rotationAngle;
            }

            set
            {
                rotationAngle = value;
            }
        } // rotationAngle

        double width;

        public double Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        } // width

        double height;

        public double Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        } // height

        #endregion Properties

        #region Methods

        /// <summary>
        /// There is no validation: zero or negative sizes and any angle are stored exactly as
        /// given, and every property can be reassigned later.
        /// </summary>
        public RotationPossibility(double rotationAngle, double width, double height)
        {
            this.rotationAngle = rotationAngle;
            this.width = width;
            this.height = height;
        }

        #endregion Methods
    } // RotationPossibility
}
