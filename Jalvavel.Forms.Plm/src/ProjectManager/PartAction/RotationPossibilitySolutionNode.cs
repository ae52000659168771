/*
 * A tree row for one numbered rotation solution. Its constructor checks the number, keeps the
 * RotationPossibility and builds the text cells that display it. The Graphics property is a
 * separate slot that callers may set; the constructor never fills it.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class RotationPossibilitySolutionNode : DevComponents.AdvTree.Node
    {
        #region Properties

        int solutionNumber;

        RotationPossibility rotationPossibility;

        public RotationPossibility RotationPossibility
        {
            get
            {
                return rotationPossibility;
            }

            set
            {
                rotationPossibility = value;
            }
        }

        Jalvavel.Graphics.GraphicsObject graphics;

        public Jalvavel.Graphics.GraphicsObject Graphics
        {
            get
            {
                return graphics;
            }

            set
            {
                graphics = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// solutionNumber must be 1 or more; 0 or a negative value throws
        /// ArgumentOutOfRangeException before anything is stored. rotationPossibility must not be
        /// null, because its values are read immediately below.
        /// </summary>
        public RotationPossibilitySolutionNode(int solutionNumber , RotationPossibility rotationPossibility)
        {
            if (solutionNumber <= 0)
            {
                throw new System.ArgumentOutOfRangeException("solutionNumber");
            }

            this.solutionNumber = solutionNumber;
            this.rotationPossibility = rotationPossibility;


            // The node's own text is the first column, and the cells added after it follow in a
            // fixed order: height, width, then angle.
            this.Text = solutionNumber.ToString();

            DevComponents.AdvTree.Cell heightCell = new DevComponents.AdvTree.Cell();
            // "0.##" keeps at most two decimals and drops trailing zeros, and it uses the current
            // culture's decimal separator. For example, 12.50 shows as "12.5", 3.0 as "3" and
            // 45.126 as "45.13".
            heightCell.Text = this.RotationPossibility.Height.ToString("0.##");
            this.Cells.Add(heightCell);

            DevComponents.AdvTree.Cell widthCell = new DevComponents.AdvTree.Cell();
            widthCell.Text = this.RotationPossibility.Width.ToString("0.##");
            this.Cells.Add(widthCell);

            DevComponents.AdvTree.Cell rotationAngleCell = new DevComponents.AdvTree.Cell();
            // The angle gets a degree suffix, for example 90 becomes "90 °".
            rotationAngleCell.Text = this.RotationPossibility.RotationAngle.ToString("0.##") + " °";
            this.Cells.Add(rotationAngleCell);

            ValvoNia.Base.Tools.UnitConverter unitConverter = new ValvoNia.Base.Tools.UnitConverter();
            unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
        }

        #endregion Methods
    }
}
