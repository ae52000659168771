/*
 * Builds one AdvTree row for a numbered solution. The node text is the solution number, and three
 * cells show a position record's width, length and angle, each converted for the part's unit.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ElnoRa.Data.Alridex;
using NormeLin.Base;

using DevComponents.AdvTree;
using Jalvavel.Graphics;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class FlatStdSolutionNode : Node
    {
        private int solutionNumber;
        private RecPos recPos;
        private GraphicsObject graphics;

        public GraphicsObject Graphics
        {
            get { return graphics; }
            set { graphics = value; }
        }

        public RecPos RecPos
        {
            get { return recPos; }
            set { recPos = value; }
        }

        public FlatStdSolutionNode(int solutionNumber, RecPos recPos, Unite partUnit)
        {
            // Solution numbers start at 1, and a position record is required because its values
            // fill every cell. The part unit is not checked here.
            if (solutionNumber <= 0)
                throw new ArgumentOutOfRangeException("solutionNumber");
            if (recPos == null)
                throw new ArgumentNullException("recPos");
            this.recPos = recPos;

            this.solutionNumber = solutionNumber;

            UnitConverter cnvLength = new UnitConverter();
            cnvLength.SP_Type = MeasurementType.Length;
            cnvLength.SP_Unite = partUnit;
            UnitConverter cnvAngle = new UnitConverter();
            cnvAngle.SP_Type = MeasurementType.Angle;
            cnvAngle.SP_Unite = partUnit;

            Cell lCell = new Cell();
            lCell.Text = cnvLength.SetVal(recPos.Length);
            Cell wCell = new Cell();
            wCell.Text = cnvLength.SetVal(recPos.Width);
            Cell aCell = new Cell();
            // The angle is held in radians and turned into degrees before it is converted. For
            // example, 1.5708 gives about 90, followed by the converter's unit label.
            aCell.Text = string.Format("{0} {1}", cnvAngle.SetVal(recPos.Angle
                * 180d / 3.141592653589793), cnvAngle.sLibUnit());

            // The cells are appended in width, length, angle order, so they fill the node's
            // columns in that order, with width first even though length is computed first.
            Cells.Add(wCell);
            Cells.Add(lCell);
            Cells.Add(aCell);

            this.Text = this.solutionNumber.ToString();
        }
    }
}
