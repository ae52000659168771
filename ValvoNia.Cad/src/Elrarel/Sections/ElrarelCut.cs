using System;
using System.IO;

namespace ValvoNia.Cad.Elrarel.Sections
{
    /// <summary>
    /// Holds one CUT section: a shift along X and a cut angle for each end of the part, plus the
    /// side (flange or web) the angle applies to, and the PartBreak that mirrors those values.
    /// </summary>
    public class ElrarelCut
    {
        /// <summary>
        /// The shift along the X-axis on the front side of the part.
        /// </summary>
        private double frontShiftX;

        /// <summary>
        /// The angle of cut on the front side of the part.
        /// </summary>
        private double frontAngle;

        /// <summary>
        /// The shift along the X-axis on the back side of the part.
        /// </summary>
        private double backShiftX;

        /// <summary>
        /// The angle of cut on the back side of the part.
        /// </summary>
        private double backAngle;

        /// <summary>
        /// The side of the part where the flange or web is cut.
        /// 1 - Flange
        /// 2 - Web
        /// </summary>
        private int angleSide;

        /// <summary>
        /// The text of the section written to the stream.
        /// </summary>
        private string cutText = string.Empty;
        
        /// <summary>
        /// The cutting angle has an error.
        /// </summary>
        private bool angleError = false;

        private ValvoNia.Cad.Cam3D.Toolings.PartBreak cutCam3D;

        /// <summary>
        /// Initial empty constructor of the <see cref="ElrarelCut"/> class.
        /// </summary>
        public ElrarelCut()
        {
            // A fresh PartBreak is created so ReadFrom can fill its Type, Side and angle even when
            // the parameterless constructor was used.
            this.cutCam3D = new ValvoNia.Cad.Cam3D.Toolings.PartBreak();
            this.frontShiftX = 0;
            this.frontAngle = 0;
            this.backShiftX = 0;
            this.backAngle = 0;
            // Web (2) is the default side, so a section read without a side value is treated as a
            // web cut.
            this.angleSide = 2;
        }

        /// <summary>
        /// Initial constructor of the <see cref="ElrarelCut"/> class with parameters.
        /// </summary>
        /// <param name="frontShiftX">The shift along the X-axis on the front side of the part.</param>
        /// <param name="frontAngle">The angle of cut on the front side of the part.</param>
        /// <param name="backShiftX">The shift along the X-axis on the back side of the part.</param>
        /// <param name="backAngle">The angle of cut on the back side of the part.</param>
        /// <param name="angleSide">The side of the part where the flange or web is cut. (1=Flange,2=Web)</param>
        public ElrarelCut(ValvoNia.Cad.Cam3D.Toolings.PartBreak cutCam3D, double frontShiftX, double frontAngle, double backShiftX, double backAngle, int angleSide) : this()
        {
            // Chains to the empty constructor first, so the PartBreak made there is replaced by
            // the one passed in; that one may be null, and ReadFrom would then fail on its first
            // assignment to it.
            this.cutCam3D = cutCam3D;
            this.frontShiftX = frontShiftX;
            this.frontAngle = frontAngle;
            this.backShiftX = backShiftX;
            this.backAngle = backAngle;
            this.angleSide = angleSide;
        }

        public ValvoNia.Cad.Cam3D.Toolings.PartBreak CutCam3D
        {
            get
            {
                return this.cutCam3D;
            }
        }
        /// <summary>
        /// The shift along the X-axis on the front side of the part.
        /// </summary>
        public double FrontShiftX
        {
            get
            {
                return this.frontShiftX;
            }
            set
            {
                this.frontShiftX = value;
            }
        }

        /// <summary>
        /// The angle of cut on the front side of the part.
        /// </summary>
        public double FrontAngle
        {
            get
            {
                return this.frontAngle;
            }
            set
            {
                this.frontAngle = value;
            }
        }

        /// <summary>
        /// The shift along the X-axis on the back side of the part.
        /// </summary>
        public double BackShiftX
        {
            get
            {
                return this.backShiftX;
            }
            set
            {
                this.backShiftX = value;
            }
        }

        /// <summary>
        /// The angle of cut on the back side of the part.
        /// </summary>
        public double BackAngle
        {
            get
            {
                return this.backAngle;
            }
            set
            {
                this.backAngle = value;
            }
        }

        /// <summary>
        /// The side of the part where the flange or web is cut.
        /// 1 - Flange
        /// 2 - Web
        /// </summary>
        public int AngleSide
        {
            get
            {
                return this.angleSide;
            }
            set
            {
                this.angleSide = value;
            }
        }

        /// <summary>
        /// Property to get or set if the cutting angle has an error.
        /// </summary>
        public bool AngleError
        {
            get
            {
                return this.angleError;
            }
            set
            {
                this.angleError = value;
            }
        }

        /// <summary>
        /// Fills only the end named by cut.Side; the other end keeps its earlier values, so call
        /// this once per end to get both. The web angle takes priority over the flange angle when
        /// both are positive.
        /// </summary>
        public void SetElrarelCut(ValvoNia.Cad.Cam3D.Toolings.PartBreak cut)
        {
            if (cut.Side == Cam3D.PartBreakSide.Front)
            {
                if (cut.WebAngle > 0)
                {
                    // The shift is the opposite side of a right triangle: profile height times the
                    // tangent of the angle in radians. For example, height 200 with a 45 degree
                    // web angle gives a shift of 200 * tan(45°) = 200.
                    this.frontShiftX = cut.GetPart().GetProfile().GetHeight() * Math.Tan(cut.WebAngle * Math.PI / 180.0);
                    this.frontAngle = cut.WebAngle;
                    // angleSide is shared by both ends, so the end set last decides the side
                    // written for the whole section.
                    this.angleSide = 2;
                }
                else if (cut.FlangeAngle > 0)
                {
                    // Same formula on the profile width: width 100 at 30 degrees gives 100 *
                    // tan(30°) ≈ 57.74.
                    this.frontShiftX = cut.GetPart().GetProfile().GetWidth() * Math.Tan(cut.FlangeAngle * Math.PI / 180.0);
                    this.frontAngle = cut.FlangeAngle;
                    this.angleSide = 1;
                }
                else
                {
                    // A zero or negative angle on both faces means a square end, so the shift and
                    // angle are cleared but angleSide is left as it was.
                    this.frontShiftX = 0;
                    this.frontAngle = 0;
                }
            }
            else
            {
                if (cut.WebAngle > 0)
                {
                    this.backShiftX = cut.GetPart().GetProfile().GetHeight() * Math.Tan(cut.WebAngle * Math.PI / 180.0);
                    this.backAngle = cut.WebAngle;
                    this.angleSide = 2;
                }
                else if (cut.FlangeAngle > 0)
                {
                    this.backShiftX = cut.GetPart().GetProfile().GetWidth() * Math.Tan(cut.FlangeAngle * Math.PI / 180.0);
                    this.backAngle = cut.FlangeAngle;
                    this.angleSide = 1;
                }
                else
                {
                    this.backShiftX = 0;
                    this.backAngle = 0;
                }

            }
        }

        /// <summary>
        /// Writes a section type CUT parameters to the stream writer.
        /// </summary>
        /// <param name="writer">The stream writer.</param>
        public void WriteTo(StreamWriter writer)
        {
            try
            {
                // cutText is rebuilt on every call, so a second WriteTo on the same instance
                // writes only the current values.
                this.cutText = string.Empty;
                this.cutText += string.Format("ShfX1 = {0}\n", this.FrontShiftX);
                this.cutText += string.Format("Agl1 = {0}\n", this.FrontAngle);
                this.cutText += string.Format("ShfX2 = {0}\n", this.BackShiftX);
                this.cutText += string.Format("Agl2 = {0}\n", this.BackAngle);
                this.cutText += string.Format("Side = {0}\n", this.AngleSide);
                writer.Write(this.cutText);
            }
            catch (Exception e)
            {
                // The exception is logged and then rethrown with its original stack, so the caller
                // still sees the failure.
                Console.WriteLine(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Reads a section type CUT parameters from the string array buffer.
        /// </summary>
        /// <param name="buffer">The string array buffer.</param>
        public void ReadFrom(string[] buffer)
        {
            // Expects at least four already-split values in the order front shift, front angle,
            // back shift, back angle. double.Parse uses the current culture and throws on text it
            // cannot read; a shorter array throws IndexOutOfRangeException.
            this.frontShiftX = double.Parse(buffer[0]);
            this.frontAngle = double.Parse(buffer[1]);
            this.backShiftX = double.Parse(buffer[2]);
            this.backAngle = double.Parse(buffer[3]);
            // The fifth value, the side, is optional. Without it angleSide keeps its previous
            // value (2 after construction) and AngleError is raised.
            if (buffer.Length > 4)
            {
                this.angleSide = int.Parse(buffer[4]);
            }
            else
            {
                // A geração do arquivo esta fora do padrão! (:S)
                // Haverá caso contrário um erro de cálculo do angulo!
                angleError = true; 
            }

            // With all four values below the 0.0001 tolerance the part has square ends, and the
            // PartBreak is left untouched.
            if (this.frontShiftX < 0.0001 && this.frontAngle < 0.0001 && this.backShiftX < 0.0001 && this.backAngle < 0.0001)
            {
                return;
            }

            if (angleSide == 1)
            {
                // Flange
                this.cutCam3D.Type = ValvoNia.Cad.Cam3D.PartBreakType.Flange;
                // An end counts only when both its shift and its angle are above the tolerance. If
                // both ends qualify, the back end is applied second and overwrites the front in
                // the single PartBreak.
                if (this.frontShiftX > 0.0001 && this.frontAngle > 0.0001)
                {
                    this.cutCam3D.Side = ValvoNia.Cad.Cam3D.PartBreakSide.Front;
                    this.cutCam3D.FlangeAngle = this.frontAngle;
                }
                if (this.backShiftX > 0.0001 && this.backAngle > 0.0001)
                {
                    this.cutCam3D.Side = ValvoNia.Cad.Cam3D.PartBreakSide.Back;
                    this.cutCam3D.FlangeAngle = this.backAngle;
                }
            }
            else
            {
                // Web
                this.cutCam3D.Type = ValvoNia.Cad.Cam3D.PartBreakType.Web;
                if (this.frontShiftX > 0.0001 && this.frontAngle > 0.0001)
                {
                    this.cutCam3D.Side = ValvoNia.Cad.Cam3D.PartBreakSide.Front;
                    this.cutCam3D.WebAngle = this.frontAngle;
                }
                if (this.backShiftX > 0.0001 && this.backAngle > 0.0001)
                {
                    this.cutCam3D.Side = ValvoNia.Cad.Cam3D.PartBreakSide.Back;
                    this.cutCam3D.WebAngle = this.backAngle;
                }
            }
        }
    }
}
