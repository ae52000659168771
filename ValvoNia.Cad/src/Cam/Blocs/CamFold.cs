using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Globalization;
using ValvoNia.Base.Tools;
using System.Drawing.Drawing2D;
using Jalvavel.Graphics.Text;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamFold : CamBNiv, ICloneable
    {
        private double startX;
        private double startY;
        private double endX;
        private double endY;
        private double angle;
        private FoldStatus status;
        private CamFoldType type;
        private double radius;

        public double StartX { get => startX; set => startX = value; }
        public double StartY { get => startY; set => startY = value; }
        public double EndX { get => endX; set => endX = value; }
        public double EndY { get => endY; set => endY = value; }
        public double Angle { get => angle; set => angle = value; }
        public FoldStatus Status { get => status; set => status = value; }
        public CamFoldType Type { get => type; set => type = value; }
        public double Radius { get => radius; set => radius = value; }




        /// <summary>
        /// Constructeur par défaut d'un pli.
        /// </summary>
        public CamFold() : base()
        {
            // Defaults describe an empty straight fold with Normal status at level AME.
            this.niv = Niveau.AME;
            this.StartX = 0.0;
            this.StartY = 0.0;
            this.EndX = 0.0;
            this.EndY = 0.0;
            this.Angle = 0.0;
            this.Status = FoldStatus.Normal;
            this.Radius = 0.0;
            this.Type = CamFoldType.Straight;
        }
        
        /// <summary>
        /// Constructeur de copie profonde. 
        /// </summary>
        /// <param name="src"></param>
        public CamFold(CamFold src):base() 
        {
            // The copy constructor and CopyFrom must list the same fields; a field added to the
            // class has to be added to both, and to Scanf and Printf.
            this.niv = src.niv;
            this.StartX = src.StartX;
            this.StartY = src.StartY;
            this.EndX = src.EndX;
            this.EndY = src.EndY;
            this.Angle = src.Angle;
            this.Status = src.Status;
            this.Radius = src.Radius;
            this.Type = src.Type;
        }

        /// <summary>
        /// Constructeur du pli à partir d'une chaîne [buffer].
        /// </summary>
        /// <param name="buffer"></param>
        public CamFold(Niveau _niv, string buffer) : this()
        {
            this.niv = _niv;
            this.Scanf(buffer);
           // Scanf also reads a type field, but the type is then recomputed from the radius, so a
           // zero radius always gives Straight and any other radius gives Rounded, whatever the
           // line said.
           if(this.Radius == 0.0)
            {
                this.Type = CamFoldType.Straight;
            }
            else
            {
                this.Type = CamFoldType.Rounded;
            }
        }


        /// <summary>
        /// Méthode permettant de récupérer les données à partir d'une chaîne
        /// au format une chaîne.
        /// </summary>
        /// <param name="buffer"></param>
        public override void Scanf(string buffer)
        {
            string[] buf;
            // The line is split into eight space-separated fields: start X, start Y, end X, end Y,
            // angle, status, type, radius, in that order.
            buf = CCam.space_separation(buffer, 8, true);
            
            this.StartX = ConversionFunctions.StringToDouble(buf[0]);
            this.StartY = ConversionFunctions.StringToDouble(buf[1]);
            this.EndX = ConversionFunctions.StringToDouble(buf[2]);
            this.EndY = ConversionFunctions.StringToDouble(buf[3]);
            this.Angle = ConversionFunctions.StringToDouble(buf[4]);
            // Status is read with Convert.ToInt32 rather than ConversionFunctions, so the text
            // must be a plain integer; an integer outside the enum range is cast without any
            // check.
            this.Status = (FoldStatus)System.Convert.ToInt32(buf[5]);
            // The cast does not check the range either; a value such as 5 becomes an unnamed
            // CamFoldType.
            this.Type = (CamFoldType)ConversionFunctions.StringToInt(buf[6]);
            this.Radius = ConversionFunctions.StringToDouble(buf[7]);
        }

        /// <summary>
        /// Méthode permettant de retourner une chaîne au format ciso.
        /// </summary>
        /// <param name="buffer"></param>
        public override void Printf(ref string buffer)
        {
            
            // Fields are written in the same order that Scanf reads them, so a printed line can be
            // parsed back into an equal fold. The invariant culture keeps the decimal point
            // independent of the machine's regional settings.
            buffer = String.Format(CultureInfo.InvariantCulture, jm.fwd(7022), this.StartX, this.StartY, this.EndX, this.EndY, CCam.CamReel(this.Angle, false, 8), Convert.ToInt32(this.Status).ToString(), (int)this.Type, CCam.CamReel(this.Radius, false, 8)) + jm.fwd(6828);
            
        }


        /// <summary>
        /// Méthode qui retourne la chaîne au format ciso pour affichage (appel de <see cref="Printf(ref String)"/>).
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Printf always assigns the buffer, so the null start value is never returned.
            String buffer = null;
            Printf(ref buffer);
            return buffer;
        }

        /// <summary>
        /// Méthode de copie profonde à partir d'une source. 
        /// </summary>
        /// <param name="src">Objet de type <see cref="CamFold"/> à recopier.</param>
        public void CopyFrom(CamFold src)
        {
            this.niv = src.niv;

            this.StartX = src.StartX;
            this.StartY = src.StartY;
            this.EndX = src.EndX;
            this.EndY = src.EndY;
            this.Angle = src.Angle;
            this.Status = src.Status;
            this.Radius = src.Radius;
            this.Type = src.Type;
        }

        /// <summary>
        /// Méthode de clonage implémentant <see cref="ICloneable.Clone()"/>.
        /// </summary>
        /// <returns>Un object de type <see cref="CamFold"/>. </returns>
        public object Clone()
        {
            // A memberwise copy is enough here because every field is a double or an enum, so the
            // clone shares no mutable state with the original.
            return this.MemberwiseClone();
        }
    }


}
