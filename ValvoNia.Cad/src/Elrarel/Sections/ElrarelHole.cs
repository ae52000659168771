using System;
using System.Globalization;
using ValvoNia.Cad.Elrarel.Import;
using ValvoNia.Cad.Elrarel.Export;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D.Toolings;
using System.IO;

namespace ValvoNia.Cad.Elrarel.Sections
{
    /// <summary>
    /// Cette classe représente le REC du Poinçon et Perceuse qui font corresspondre le trou en mode background
    /// Dans des profiles qui est cherché à partir du ficher APROFIL09 pour l'exéctuer par la suite en Background
    /// Il y a plusieur types de trou techniques
    /// Le corps de ce REC contient les informations techniques qui permettent d'executer le trou C'est informations à la base est le REC projections
    /// </summary>
    public class ElrarelHole
    {
        #region Fields

        private int faceNumber;
        private double diameter;
        private double oblongLength;
        private double oblongHeight;
        private double oblongAngle;
        private string workCode;
        private string slotDescription;
        private Point3D firstCentre;
        private Point3D secondCentre;
        private PartHole partHole;
        private PartMarking partMarking;
        #endregion


        #region Constructor
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ElrarelHole()
        {

            faceNumber = 0;
            workCode = null;
            firstCentre = new Point3D();
            secondCentre = new Point3D();
            diameter = 0;
            oblongLength = 0;
            oblongHeight = 0;
            oblongAngle = 0;
        }

        /// <summary>
        /// Constructeur des attributs par défaut plus les valeurs spécifiées comme paramètres.
        /// </summary>

        /// <param name="holeCam3D"></param>
        /// <param name="markingCam3D"></param>
        /// <param name="face"></param>
        /// <param name="diametre"></param>
        /// <param name="typeOfWork"></param>
        /// <param name="centre1"></param>
        /// <param name="centre2"></param>
        public ElrarelHole(PartHole holeCam3D, PartMarking markingCam3D, int face, double diametre, string typeOfWork, Point3D centre1, Point3D centre2, double oblHeight, double oblLength, double oblAngle) : this()
        {
            faceNumber = face;
            diameter = diametre;
            workCode = typeOfWork;
            firstCentre = centre1;
            secondCentre = centre2;
            partHole = holeCam3D;
            partMarking = markingCam3D;
            oblongHeight = oblHeight;
            oblongLength = oblLength;
            oblongAngle = oblAngle;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Obtient des valeurs de trous techniques PartHole en mode Background
        /// </summary>
        public PartHole HoleCam3D
        {
            get { return partHole; }
        }

        /// <summary>
        /// Obtient des valeurs de marquages techniques PartMarking en mode Background
        /// </summary>
        public PartMarking MarkingCam3D
        {
            get { return partMarking; }
        }
        /// <summary>
        /// Obtient ou définit la face de l'avant-projet Aprom@v
        /// </summary>
        public int Face
        {
            get { return faceNumber; }
            set { faceNumber = value; }
        }
        /// <summary>
        /// Obtient ou définit le diamètre du trou pour l'avant-projet Aprom@v
        /// </summary>
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }
        /// <summary>
        /// Obtient ou définit la type du travaille du trou pour l'avant-projet Aprom@v
        /// PER : Perçage
        /// POI : Pointage
        /// </summary>
        public string TypeOfWork
        {
            get { return workCode; }
            set { workCode = value; }
        }
        /// <summary>
        /// Obtient ou définit la description du slot (longueur;hauteur;angle) pour l'avant-projet Aprom@v
        /// </summary>
        public string SlotTypeOfWork
        {
            get { return slotDescription; }
            set { slotDescription = value; }
        }
        /// <summary>
        /// Obtient ou définit la position du premier point du trou pour l'avant-projet Aprom@v
        /// </summary>
        public Point3D Centre1
        {
            get { return firstCentre; }
            set { firstCentre = value; }
        }
        /// <summary>
        /// Obtient ou définit la position du deuxiéme point du trou pour l'avant-projet Aprom@v
        /// </summary>
        public Point3D Centre2
        {
            get { return secondCentre; }
            set { secondCentre = value; }
        }
        /// <summary>
        /// Obtient ou définit la longueure pour l'avant-projet Aprom@v
        /// </summary>
        public double OblLength
        {
            get { return oblongLength; }
            set { oblongLength = value; }
        }
        /// <summary>
        /// Obtient ou définit la hauteure pour l'avant-projet Aprom@v
        /// </summary>
        public double OblHeight
        {
            get { return oblongHeight; }
            set { oblongHeight = value; }
        }

        /// <summary>
        /// Obtient ou définit l'angle du trou pour l'avant-projet Aprom@v
        /// </summary>
        public double OblAngle
        {
            get { return oblongAngle; }
            set { oblongAngle = value; }
        }
        #endregion

        #region Methods Private
        /// <summary>
        /// Obtient la ligne décrivant le trou au Format de L'avant-projet Aprom@v
        /// </summary>
        string holeLines = string.Empty;

        #endregion

        #region Methods Public
        /// <summary>
        /// Obtient la ligne décrivant les trous au Format de L'avant-projet Aprom@v
        /// </summary>
        /// <param name="tooling">L'object Trou</param>
        /// <param name="options">Les options d'exportation ElrarelExportOptions</param>
        public void SetElrarelHoles(PartTooling tooling, ElrarelExportOptions options)
        {
            if (tooling != null)
            {
                #region Part Hole
                if (tooling is PartHole)
                {
                    PartHole hole = (PartHole)tooling;
                    PartPlane plane;
                    Path3D pathContour3D;
                    Path2D pathContour2D;
                    Point2D centreD;

                    plane = hole.GetPlaneAfterAllTransformations();
                    // The plane is read before the transformations are applied to the hole; keep
                    // this order if the face must reflect the final position.
                    hole.UpdateWithAllTransformations();
                    faceNumber = (int)(ElrarelConverter.GetElrarelFace(plane));
                    diameter = hole.Diameter;
                    pathContour3D = hole.GetContour(true);
                    pathContour2D = hole.GetGeometryPlane2D(true, false, pathContour3D);
                    // A circle's MidPoint is its start point, half a diameter right of the
                    // middle, so taking half the diameter off gives the middle that the import
                    // reads. Example: middle X 100 with diameter 22 is written at X 100.
                    centreD = new Point2D(pathContour2D.MidPoint.X - hole.Diameter / 2, pathContour2D.MidPoint.Y);

                    #region Trou Ovale
                    if (hole.Geometry == PartHoleGeometry.Slotted)
                    {
                        #region Slot
                        if (options.Slots.SlotType == SlotExportType.Slot)
                        {
                            ///Fente
                            double Xc, Yc;
                            // A slot is written from its first end: the middle moved back by half
                            // the length along the angle. Length 40 at 0 degrees and middle X 100
                            // gives X 80.
                            Xc = (double)(pathContour2D.MidPoint.X - hole.Length / 2 * Math.Cos(hole.Angle * Math.PI / 180));
                            Yc = (double)(pathContour2D.MidPoint.Y - hole.Length / 2 * Math.Sin(hole.Angle * Math.PI / 180));
                            firstCentre.X = Xc;
                            firstCentre.Y = Yc;

                            if (hole.Angle == 0)
                            {
                                oblongLength = hole.Length;
                                oblongAngle = hole.Angle;
                                oblongHeight = 0;
                            }
                            else
                            {
                                oblongLength = hole.Length;
                                // Non-zero angles are written in the opposite rotation, so 30
                                // degrees becomes 330.
                                oblongAngle = Math.Abs(360 - hole.Angle);
                                oblongHeight = 0;
                            }
                            //sp5.0 pour le format Aprom@v le typeOfWork des slots n'existent pas
                            slotDescription = string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", oblongLength, oblongHeight, oblongAngle);
                        }
                        else if (options.Slots.SlotType == SlotExportType.Chamber)
                        {
                            ///Chambre
                            firstCentre.X = pathContour2D.MidPoint.X;
                            // Chamber mode writes one drilling at the slot middle with the hole
                            // diameter, leaving the elongation out.
                            firstCentre.Y = pathContour2D.MidPoint.Y;
                            workCode = "PER";

                        }
                        else if (options.Slots.SlotType == SlotExportType.Extremities)
                        {
                            ///Extrimités
                            double offsetX, offsetY, slotDistance;
                            offsetX = hole.Length / 2 * Math.Cos(hole.Angle * Math.PI / 180);
                            offsetY = hole.Length / 2 * Math.Sin(hole.Angle * Math.PI / 180);
                            firstCentre.X = pathContour2D.MidPoint.X - offsetX;
                            firstCentre.Y = pathContour2D.MidPoint.Y - offsetY;
                            // The second end hole is added only when the end-to-end distance
                            // exceeds the diameter plus the slot distance option, or when that
                            // distance is negative. An unparsable distance, or ends too close,
                            // leave one hole at the first end and no work type.
                            if (double.TryParse(options.Slots.SlotDistance, out slotDistance)
                                && (Math.Sqrt(Math.Pow(offsetX * 2, 2) + Math.Pow(offsetY * 2, 2)) > diameter + slotDistance || slotDistance < 0))
                            {
                                secondCentre.X = pathContour2D.MidPoint.X + offsetX;
                                secondCentre.Y = pathContour2D.MidPoint.Y + offsetY;
                                workCode = "PER";

                            }
                        }
                        #endregion
                    }
                    #endregion
                    #region Trou Circulaire
                    else
                    {
                        firstCentre.X = centreD.X;
                        firstCentre.Y = centreD.Y;
                        if (hole.Process == PartHoleProcess.Drilling
                            || hole.Process == PartHoleProcess.Punching
                            || hole.Process == PartHoleProcess.Pointing)
                        {
                            workCode = "PER";
                        }

                        // Order matters: a pointing starts as PER and becomes POI only at zero
                        // diameter; the options below override both, and tapping wins over
                        // countersinking when both are present.
                        if (hole.Process == PartHoleProcess.Pointing && diameter == 0)
                        {
                            workCode = "POI";
                        }
                        if (hole.Process == PartHoleProcess.Notch)
                        {
                            workCode = "FLE";
                        }

                        #region Options
                        if (hole.Options != null)
                        {
                            foreach (PartHoleOption itemOption in hole.Options)
                            {
                                if (itemOption.Type == PartHoleOptionType.Countersink || itemOption.Type == PartHoleOptionType.Counterbore)
                                {
                                    workCode = "FRA";
                                }
                                if (itemOption.Type == PartHoleOptionType.Tapping)
                                {
                                    workCode = "TAR";
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion

                }

                #endregion
                #region Part Marquage  
                if (tooling is PartMarking)
                {
                    PartMarking holeMarking = (PartMarking)tooling;
                    PartPlane plane = holeMarking.GetPlaneAfterAllTransformations();
                    holeMarking.UpdateWithAllTransformations();
                    faceNumber = (int)(ElrarelConverter.GetElrarelFace(plane));
                    firstCentre.X = holeMarking.Point.X;
                    // Markings are written with Y measured from the other side of the profile
                    // height. Height 200 and point Y 50 give 150.
                    firstCentre.Y = tooling.Part.GetProfile().GetHeight() - holeMarking.Point.Y;
                    // A marking needs a small diameter in the file, so 1 is written.
                    diameter = 1;
                    workCode = "MAR";
                    //sp5.0 besoin d'un mini diamatre pour créer le point
                }
                #endregion

            }
        }
        /// <summary>
        /// Ecrit les attributs de la course dans l'export.
        /// </summary>
        /// <param name="writer">Le TextWriter qui represente le fichier d'exportation.</param>
        public void WriteTo(StreamWriter writer)
        {
            try
            {
                holeLines = string.Empty;

                // A slot string takes priority over two centres; two lines are written only when
                // the second centre differs from the default point.
                if (SlotTypeOfWork != null)
                {
                    // Coordinates are written as absolute values, so sign is lost on export.
                    holeLines += string.Format(CultureInfo.InvariantCulture, Resource.ElrarelModule.Resources.ProfileOutputFileHoleStringFormat, Face, System.Math.Abs(Centre1.X) , System.Math.Abs(Centre1.Y) , Diameter, SlotTypeOfWork);
                }
                else
                {
                    // The second centre is compared with a default point, so an end hole exactly
                    // at the origin would be taken as absent.
                    if (Centre2 != new Point3D())
                    {
                        holeLines += string.Format(CultureInfo.InvariantCulture, Resource.ElrarelModule.Resources.ProfileOutputFileHoleStringFormat, Face, System.Math.Abs(Centre1.X), System.Math.Abs(Centre1.Y), Diameter, TypeOfWork);
                        holeLines += string.Format(CultureInfo.InvariantCulture, Resource.ElrarelModule.Resources.ProfileOutputFileHoleStringFormat, Face, System.Math.Abs(Centre2.X), System.Math.Abs(Centre2.Y), Diameter, TypeOfWork);

                        
                    }
                    else
                    {
                        holeLines += string.Format(CultureInfo.InvariantCulture, Resource.ElrarelModule.Resources.ProfileOutputFileHoleStringFormat, Face, System.Math.Abs(Centre1.X), System.Math.Abs(Centre1.Y), Diameter, TypeOfWork);
                    }
                
                 
                
                }
                // The line buffer is rebuilt on every call, so a second WriteTo on one instance
                // writes only the current lines.
                writer.Write(holeLines);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // The error is printed and rethrown, so the caller still sees the failure.
                throw;
            }
        }
        /// <summary>
        /// Lit les attributs de la course à partir d'import.
        /// </summary>
        /// <param name="buffer">Le TextReader qui représente le fichier d'importation.</param>
        public void ReadFrom(String buffer, ElrarelImportOptions option)
        {
            // Both outputs are recreated on every read, so an instance can be reused for each
            // line.
            partHole = new PartHole();
            partMarking = new PartMarking();

            // Fields are read by position: face, X, Y, diameter, work code, then for SLT slot
            // fields at 5 to 7. Numbers are parsed with the invariant culture, as WriteTo writes
            // them, so a decimal point never splits a field.
            String[] parameters = buffer.Split(',');

            faceNumber = int.Parse(parameters[0]);
            double positionX = double.Parse(parameters[1], CultureInfo.InvariantCulture);
            double positionY = double.Parse(parameters[2], CultureInfo.InvariantCulture);
            diameter = double.Parse(parameters[3], CultureInfo.InvariantCulture);
            workCode = parameters[4];

            partHole.RefPoints.Reference = PartHoleReference.Middle;
            partHole.Origin = ToolingOrigin.Imported;
            partHole.Diameter = diameter;
            partHole.Plane = ElrarelConverter.GetPartPlane((ElrarelFaces)faceNumber);

            //Perçage
            if (workCode == "PER" && partHole.Diameter >= 5)
            {

                partHole.Geometry = PartHoleGeometry.Circle;
                partHole.Process = option.Punching ? PartHoleProcess.Punching : PartHoleProcess.Drilling;
                if (partHole.Plane == PartPlane.TopFlange || partHole.Plane == PartPlane.BottomFlange)
                    partHole.RefPoints = new PartHoleRefPoints(partHole, partHole.Plane, partHole.RefPoints.Reference, new Point3D(positionX, 0, -positionY), 0);
                else
                    partHole.RefPoints = new PartHoleRefPoints(partHole, partHole.Plane, partHole.RefPoints.Reference, new Point3D(positionX, -positionY, 0), 0);
            }
            //Pointage
            if (workCode == "POI" || (partHole.Diameter < 5 && workCode != "MAR"))
            {

                if (!option.Pointing)
                {
                    partHole.Process = PartHoleProcess.Pointing;
                    workCode = "POI";
                    if (partHole.Plane == PartPlane.TopFlange || partHole.Plane == PartPlane.BottomFlange)
                        partHole.RefPoints = new PartHoleRefPoints(partHole, partHole.Plane, partHole.RefPoints.Reference, new Point3D(positionX, 0, -positionY), 0);
                    else
                        partHole.RefPoints = new PartHoleRefPoints(partHole, partHole.Plane, partHole.RefPoints.Reference, new Point3D(positionX, -positionY, 0), 0);
                }
                else
                    partHole = new PartHole();

            }
            //Cuverture des ame
            if (workCode == "FLE")
                partHole.Process = PartHoleProcess.Notch;

            //Marquage
            if (workCode == "MAR")
            {
                // A marking line yields an empty hole, so callers get either the hole or the
                // marking filled, not both. The Marking option drops markings the same way the
                // Pointing option drops pointings.
                partHole = new PartHole();
                if (!option.Marking)
                {
                    partMarking.Point.X = positionX;
                    partMarking.Point.Y = positionY;
                    partMarking.Plane = ElrarelConverter.GetPartPlane((ElrarelFaces)faceNumber);
                }
            }

            //Tapper
            if (workCode == "TAR")
            {
                PartHoleOption tapping = new PartHoleOption();
                tapping.Type = PartHoleOptionType.Tapping;
                partHole.Options.Add(tapping);
            }
            //Slots
            if (workCode == "SLT")
            {
                partHole.Geometry = PartHoleGeometry.Slotted;

                //SP8.0 Port hole slot
                if (double.Parse(parameters[5], CultureInfo.InvariantCulture) < 0.0001)
                {
                    partHole.Length = double.Parse(parameters[6], CultureInfo.InvariantCulture);
                    // The file angle is turned by 90 degrees here, so an angle of 0 in the file
                    // gives a slot angle of 90.
                    partHole.Angle = 90 + double.Parse(parameters[7], CultureInfo.InvariantCulture);
                    if (partHole.Plane == PartPlane.FrontWeb)
                    {
                        // The file position is a slot end; moving by half the length along the
                        // angle gives the middle point that the Middle reference expects. Example:
                        // length 20 at angle 90 moves Y by 10 and X by about 0.
                        positionX = positionX + (partHole.Length / 2 * Math.Cos(partHole.Angle * Math.PI / 180));
                        positionY = positionY - (partHole.Length / 2 * Math.Sin(partHole.Angle * Math.PI / 180));
                    }
                    else
                    {
                        positionX = positionX - (partHole.Length / 2 * Math.Cos(partHole.Angle * Math.PI / 180));
                        positionY = positionY - (partHole.Length / 2 * Math.Sin(partHole.Angle * Math.PI / 180));
                    }
                }
                else
                {
                    partHole.Length = double.Parse(parameters[5], CultureInfo.InvariantCulture);
                    // Two angle conventions: 180 minus the file angle on the front web, 360 minus
                    // it on other faces. Note the front web branch then moves along the raw file
                    // angle, not the converted one.
                    partHole.Angle = 180 - double.Parse(parameters[7], CultureInfo.InvariantCulture);
                    if (partHole.Plane != PartPlane.FrontWeb)
                    {
                        partHole.Angle = 360 - double.Parse(parameters[7], CultureInfo.InvariantCulture);
                        positionX = positionX + (partHole.Length / 2 * Math.Cos(partHole.Angle * Math.PI / 180));
                        positionY = positionY - (partHole.Length / 2 * Math.Sin(partHole.Angle * Math.PI / 180));
                    }
                    else
                    {
                        positionX = positionX + (partHole.Length / 2 * Math.Cos(double.Parse(parameters[7], CultureInfo.InvariantCulture) * Math.PI / 180));
                        positionY = positionY - (partHole.Length / 2 * Math.Sin(double.Parse(parameters[7], CultureInfo.InvariantCulture) * Math.PI / 180));
                    }
                }

                // Flanges place the file Y on the Z axis, webs on the Y axis; both negate it
                // because the file measures Y in the opposite direction.
                if (partHole.Plane == PartPlane.TopFlange || partHole.Plane == PartPlane.BottomFlange)
                    partHole.RefPoints = new PartHoleRefPoints(partHole, partHole.Plane, partHole.RefPoints.Reference, new Point3D(positionX, 0, -positionY), 0);
                else
                    partHole.RefPoints = new PartHoleRefPoints(partHole, partHole.Plane, partHole.RefPoints.Reference, new Point3D(positionX, -positionY, 0), 0);

            }
        }
        #endregion
    }
}
