using System;
using Newtonsoft.Json;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamContour : CamBNiv, ICloneable, ICamContour
    {
        /// <summary>
        /// X coodrinate of the contour
        /// </summary>    
        private double x;

        /// <summary>
        /// Y coodrinate of the contour
        /// </summary>
        private double y;

        /// <summary>
        /// Z coodrinate of the contour
        /// </summary>
        private double z;

        /// <summary>
        /// radius for the milieu of the profile
        /// </summary>
        private double radius;

        /// <summary>
        /// Start angle for the milieu of the profile
        /// </summary>
        private double startAngle;

        /// <summary>
        /// End angle for the milieu of the profile
        /// </summary>
        private double endAngle;

        /// <summary>
        /// Type of the Chamfer for the two ends of the profile
        /// </summary>
        private ContourChamfer chamfer;

        /// <summary>
        /// Length of the chamfer for the type 5 for the start of the profile
        /// </summary>
        private double v0;

        /// <summary>
        /// Angle of the chamfer for the type 5 for the start of the profile
        /// </summary>
        private double v1;

        /// <summary>
        /// Length of the chamfer for the type 5 for the end of the profile
        /// </summary>
        private double v2;

        /// <summary>
        /// Angle of the chamfer for the type 5 for the end of the profile
        /// </summary>
        private double v3;

        /// <summary>
        /// Length of the chamfer for the own type grinder for the start of the profile
        /// </summary>
        private double v4;

        /// <summary>
        /// Angle of the chamfer for the own type grinder for the start of the profile
        /// </summary>
        private double v5;

        /// <summary>
        /// Length of the chamfer for the own type grinder for the end of the profile
        /// </summary>
        private double v6;

        /// <summary>
        /// Angle of the chamfer for the own type grinder for the end of the profile
        /// </summary>
        private double v7;

        private bool end;

        /// <summary>
        /// Type of manufacturing applied on the profile
        /// </summary>
        private ContourProcess process;

        /// <summary>
        /// Statut of the profile after digitalisation
        /// </summary>
        private ContourStatus status;

        /// <summary>
        /// Description of the tool to machining the profile
        /// </summary>
        private string toolDescription;

        /// <summary>
        /// Metadata for profile cam - Pour chaque contour, celui ci comportera les donnés usinages sur le profil :
        /// Cone, Poinçonnage, Dressage, Mode Stepping ?etc....
        /// </summary>
        private object metadata;

        /// <summary>
        /// X coodrinate of the contour
        /// </summary>
        public double X
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// Y coodrinate of the contour
        /// </summary>
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Z coodrinate of the contour
        /// </summary>
        public double Z
        {
            get { return z; }
            set { z = value; }
        }

        /// <summary>
        /// radius for the milieu of the profile
        /// </summary>
        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        /// <summary>
        /// Start angle for the milieu of the profile
        /// </summary>
        public double StartAngle
        {
            get { return startAngle; }
            set { startAngle = value; }
        }

        /// <summary>
        /// End angle for the milieu of the profile
        /// </summary>
        public double EndAngle
        {
            get { return endAngle; }
            set { endAngle = value; }
        }

        /// <summary>
        /// Type of the Chamfer for the two ends of the profile
        /// </summary>
        public ContourChamfer Chamfer
        {
            get { return chamfer; }
            set { chamfer = value; }
        }

        /// <summary>
        /// Length of the chamfer for the type 5 for the start of the profile
        /// </summary>
        public double V0
        {
            get { return v0; }
            set { v0 = value; }
        }

        /// <summary>
        /// Angle of the chamfer for the type 5 for the start of the profile
        /// </summary>
        public double V1
        {
            get { return v1; }
            set { v1 = value; }
        }

        /// <summary>
        /// Length of the chamfer for the type 5 for the end of the profile
        /// </summary>
        public double V2
        {
            get { return v2; }
            set { v2 = value; }
        }

        /// <summary>
        /// Angle of the chamfer for the type 5 for the end of the profile
        /// </summary>
        public double V3
        {
            get { return v3; }
            set { v3 = value; }
        }

        /// <summary>
        /// Length of the chamfer for the own type grinder for the start of the profile
        /// </summary>
        public double V4
        {
            get { return v4; }
            set { v4 = value; }
        }

        /// <summary>
        /// Angle of the chamfer for the own type grinder for the start of the profile
        /// </summary>
        public double V5
        {
            get { return v5; }
            set { v5 = value; }
        }

        /// <summary>
        /// Length of the chamfer for the own type grinder for the end of the profile
        /// </summary>
        public double V6
        {
            get { return v6; }
            set { v6 = value; }
        }

        /// <summary>
        /// Angle of the chamfer for the own type grinder for the end of the profile
        /// </summary>
        public double V7
        {
            get { return v7; }
            set { v7 = value; }
        }

        public bool End
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// Type of manufacturing applied on the profile
        /// </summary>
        public ContourProcess Process
        {
            get { return process; }
            set { process = value; }
        }


        /// <summary>
        /// Technology and Process read and write the same field, so setting either changes both.
        /// </summary>
        public ContourProcess Technology
        {
            get { return process; }
            set { process = value; }
        }
        /// <summary>
        /// Statut of the profile after digitalisation
        /// </summary>
        public ContourStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Description of the tool to machining the profile
        /// </summary>
        public string ToolDescription
        {
            get { return toolDescription; }
            set { toolDescription = value; }
        }

        /// <summary>
        /// Metadata for profile cam - Pour chaque contour, celui ci comportera les donnés usinages sur le profil :
        /// Cone, Poinçonnage, Dressage, Mode Stepping ?etc....
        /// </summary>
        public object Metadata
        {
            get { return metadata; }
            set { metadata = value; }
        }

        /// <summary>
        /// Only this constructor sets niv to AME and resets every field; the other value
        /// constructors leave the fields they do not take, including ToolDescription and Metadata,
        /// at their default values.
        /// </summary>
        public CamContour()
        {
            this.niv = Niveau.AME;
            X = 0;
            Y = 0;
            Z = 0;
            Radius = 0;
            StartAngle = 0;
            EndAngle = 0;
            Chamfer = ContourChamfer.None;
            End = false;
            V0 = 0;
            V1 = 0;
            V2 = 0;
            V3 = 0;
            V4 = 0;
            V5 = 0;
            V6 = 0;
            V7 = 0;
            Process = 0;
            Status = 0;
            this.metadata = null;
        }

        /// <summary>
        /// Constructeur de recopie pour la class CamContour
        /// </summary>
        /// <param name="camContour"></param>
        public CamContour(CamContour camContour)
        {
            // The source must not be null; CopyFrom reads its members with no check.
            CopyFrom(camContour);
        }

        /// <summary>
        /// Constructeur pour la class camContour 
        /// A partir du niveau (ame...) et de contient le line du CamIso d'un contour
        /// </summary>
        /// <param name="niv"></param>
        /// <param name="buffer"> buffer represente une ligne du fichier .CamIso </param>
        public CamContour(Niveau niv, string buffer)
        {
            // niv is set before Scanf so parsing cannot overwrite the level taken from the caller.
            this.niv = niv;
            Scanf(buffer);
        }
        /// <summary>
        /// Constructeur pour la class camContour 
        /// A partir du niveau (ame...) et des coordonnées X Y et Z du point 
        /// </summary>
        /// <param name="niv"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public CamContour(Niveau niv, double x, double y, double z)
        {
            this.niv = niv;
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Constructeur pour la class camContour 
        /// A partir du niveau (ame...) et des coordonnées X Y et Z du point 
        /// et du radius et angle de démarrage et de fin le rond start enf FIN du contour
        /// </summary>
        /// <param name="niv"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="radius"> rayon du contour </param>
        /// <param name="startAngle"> angle de départ du tour </param>
        /// <param name="endAngle"> angle de fin du tour </param>
        public CamContour(Niveau niv, double x, double y, double z, double radius
            , double startAngle, double endAngle)
        {
            this.niv = niv;
            X = x;
            Y = y;
            Z = z;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        /// <summary>
        /// Constructeur pour la class camContour 
        /// A partir du niveau (ame...) et des coordonnées X Y et Z du point 
        /// et du radius et angle de démarrage et de fin le rond start enf FIN du contour et le parametrage de fin pour la profile
        /// </summary>
        /// <param name="niv"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="radius"> rayon du contour </param>
        /// <param name="startAngle"> angle de départ du tour </param>
        /// <param name="endAngle"> angle de fin du tour </param>
        /// <param name="end"> settup d'identification de fin des contours </param>
        public CamContour(Niveau niv, double x, double y, double z, double radius
            , double startAngle, double endAngle, bool end)
        {
            this.niv = niv;
            X = x;
            Y = y;
            Z = z;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            End = end;
        }

        /// <summary>
        /// Constructeur pour la class camContour 
        /// A partir du niveau (ame...) et des coordonnées X Y et Z du point 
        /// et du radius et angle de démarrage et de fin le rond start enf FIN du contour le parametrage de fin pour la profile
        /// et la façon dont les angles doivent etres faits (type de chanfrein)
        /// </summary>
        /// <param name="niv"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="radius"> rayon du contour </param>
        /// <param name="startAngle"> angle de départ du tour </param>
        /// <param name="endAngle"> angle de fin du tour </param>
        /// <param name="end"> settup d'identification de fin des contours </param>
        /// <param name="chamfer"> Les types de chanfrein circulaire rectangulaire ... </param>
        public CamContour(Niveau niv, double x, double y, double z, double radius
            , double startAngle, double endAngle, bool end, ContourChamfer chamfer,
            double v0, double v1, double v2, double v3)
        {
            this.niv = niv;
            X = x;
            Y = y;
            Z = z;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            End = end;
            Chamfer = chamfer;
            V0 = v0;
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }

       
        /// <summary>
        /// Constructeur pour la class camContour 
        /// A partir du niveau (ame...) et des coordonnées X Y et Z du point 
        /// et du radius et angle de démarrage et de fin le rond start enf FIN du contour le parametrage de fin pour la profile
        /// et la façon dont les angles doivent etres faits (type de chanfrein)
        /// D'autres paramettres pour les chanfrein (angles angle type d'usinage longueur)
        /// </summary>
        /// <param name="niv"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="radius"> rayon du contour </param>
        /// <param name="startAngle"> angle de départ du tour </param>
        /// <param name="endAngle"> angle de fin du tour </param>
        /// <param name="end"> settup d'identification de fin des contours </param>
        /// <param name="chamfer"> Les types de chanfrein circulaire rectangulaire ... </param>
        /// <param name="v0"> Angle 1</param>
        /// <param name="v1"> Longueur de l'angle 1</param>
        /// <param name="v2"> angle 2</param>
        /// <param name="v3"> Longueur de l'angle 2</param>
        /// <param name="v4">Angle 3</param>
        /// <param name="v5"> Longueur de l'angle 3</param>
        /// <param name="v6"> angle 4 </param>
        /// <param name="v7"> Longueur de l'angle 4 </param>
        public CamContour(Niveau niv, double x, double y, double z, double radius
            , double startAngle, double endAngle, bool end, ContourChamfer chamfer,
            double v0, double v1, double v2, double v3, double v4, double v5, double v6, double v7)
        {
            this.niv = niv;
            X = x;
            Y = y;
            Z = z;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            End = end;
            Chamfer = chamfer;
            V0 = v0;
            V1 = v1;
            V2 = v2;
            V3 = v3;
            V4 = v4;
            V5 = v5;
            V6 = v6;
            V7 = v7;
        }

        #region TraitementFichier
        /// <summary>
        /// convertie le fichier CamIso en class CcamContour 
        /// </summary>
        /// <param name="buffer"> buffer represente une ligne du fichier .CamIso </param>
        public override void Scanf(string buffer)
        {
            // The line is split into at most 18 fields, one per value written by the full Printf
            // format. A field absent from a shorter line comes back null and the matching property
            // is left unchanged, so parsing a short line over an existing instance keeps its old
            // values.
            string[] array = CCam.space_separation(buffer, 18, true);
            if (array[0] != null)
            {
                X = ConversionFunctions.StringToDouble(array[0]);
            }
            if (array[1] != null)
            {
                Y = ConversionFunctions.StringToDouble(array[1]);
            }
            if (array[2] != null)
            {
                Z = ConversionFunctions.StringToDouble(array[2]);
            }
            if (array[3] != null)
            {
                Radius = ConversionFunctions.StringToDouble(array[3]);
            }
            if (array[4] != null)
            {
                StartAngle = ConversionFunctions.StringToDouble(array[4]);
            }
            if (array[5] != null)
            {
                EndAngle = ConversionFunctions.StringToDouble(array[5]);
            }
            if (array[6] != null)
            {
                // The integer is cast to ContourChamfer with no range check, so an unknown code is
                // kept as is and later drives the format choice in Printf.
                Chamfer = (ContourChamfer)ConversionFunctions.StringToInt(array[6]);
            }
            if (array[7] != null)
            {
                V0 = ConversionFunctions.StringToDouble(array[7]);
            }
            if (array[8] != null)
            {
                V1 = ConversionFunctions.StringToDouble(array[8]);
            }
            if (array[9] != null)
            {
                V2 = ConversionFunctions.StringToDouble(array[9]);
            }
            if (array[10] != null)
            {
                V3 = ConversionFunctions.StringToDouble(array[10]);
            }
            if (array[11] != null)
            {
                // Process and Status go through Convert.ToInt32 rather than ConversionFunctions,
                // so a non-integer text here throws instead of being converted like the other
                // fields.
                Process = (ContourProcess)Convert.ToInt32(array[11]);
            }
            if (array[12] != null)
            {
                Status = (ContourStatus)Convert.ToInt32(array[12]);
            }
            if (array[13] != null)
            {
                V4 = ConversionFunctions.StringToDouble(array[13]);
            }
            if (array[14] != null)
            {
                V5 = ConversionFunctions.StringToDouble(array[14]);
            }
            if (array[15] != null)
            {
                V6 = ConversionFunctions.StringToDouble(array[15]);
            }
            if (array[16] != null)
            {
                V7 = ConversionFunctions.StringToDouble(array[16]);
            }
            if (array[17] != null)
            {
                // The tool description is trimmed on reading, matching the trim applied when
                // writing, so spaces around it are not kept.
                ToolDescription = array[17].Trim();
            }
        }

        /// <summary>
        /// Permet d'écrire la class camcontour dans le buffer pour creer correctement le camIso
        /// </summary>
        /// <param name="buffer"></param>
        public override void Printf(ref string buffer)
        {
            // Any nonzero Chamfer, Process or Status selects a long format; only when all three
            // are zero does the writer fall back to the short point or arc forms, so a point with
            // a chamfer but no radius still writes its radius and angles.
            if (Chamfer != 0 || Process != 0 || Status != 0)
            {
                // The shorter long format, without V4..V7 and the tool text, is used only for
                // chamfer codes up to 13 with no tool description; a higher code or any tool
                // description always takes the full 18-field format below.
                if ((int)Chamfer <= 13)
                {
                    if (string.IsNullOrEmpty(ToolDescription))
                    {
                        // Angles are written with the extra CamReel arguments while other reals
                        // use the default, so angle precision differs from coordinate precision in
                        // every format.
                        buffer = string.Format(jm.fwd(7079), new object[]
                        {
                        CCam.CamReel(X),
                        CCam.CamReel(Y),
                        CCam.CamReel(Z),
                        CCam.CamReel(Radius),
                        CCam.CamReel(StartAngle, false, 8),
                        CCam.CamReel(EndAngle, false, 8),
                        (int)Chamfer,
                        CCam.CamReel(V0),
                        CCam.CamReel(V1),
                        CCam.CamReel(V2),
                        CCam.CamReel(V3),
                        (int)Process,
                        (int)Status
                        });
                        return;
                    }
                }
                // This format writes all fields in the order Scanf reads them: X, Y, Z, Radius,
                // StartAngle, EndAngle, Chamfer, V0..V3, Process, Status, V4..V7, tool
                // description. Reordering either side breaks round trips.
                buffer = string.Format(jm.fwd(7136), new object[]
                {
                CCam.CamReel(X),
                CCam.CamReel(Y),
                CCam.CamReel(Z),
                CCam.CamReel(Radius),
                CCam.CamReel(StartAngle, false, 8),
                CCam.CamReel(EndAngle, false, 8),
                (int)Chamfer,
                CCam.CamReel(V0),
                CCam.CamReel(V1),
                CCam.CamReel(V2),
                CCam.CamReel(V3),
                (int)Process,
                (int)Status,
                CCam.CamReel(V4),
                CCam.CamReel(V5),
                CCam.CamReel(V6),
                CCam.CamReel(V7),
                string.IsNullOrEmpty(toolDescription) ? "" : toolDescription.Trim()
                });
                return;
            }
            else
            {
                // With no chamfer, process or status, a zero radius drops the arc fields, so the
                // line holds only X, Y and Z. A radius of exactly 0.0 is the only value that does
                // this.
                if (Radius != 0.0)
                {
                    buffer = string.Format(jm.fwd(6962), new object[]
                    {
                    CCam.CamReel(X),
                    CCam.CamReel(Y),
                    CCam.CamReel(Z),
                    CCam.CamReel(Radius),
                    CCam.CamReel(StartAngle, false, 8),
                    CCam.CamReel(EndAngle, false, 8)
                    });
                    return;
                }
                // Only X, Y and Z are written here; on reading back, the missing fields keep
                // whatever values the instance had before Scanf ran.
                buffer = string.Format(jm.fwd(7004), CCam.CamReel(X), CCam.CamReel(Y), CCam.CamReel(Z));
            }
        }

        /// <summary>
        /// Fonction ToString 
        /// et permet d'avoir la class transformé en string pour affichage
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Printf always assigns the buffer on every path, so the text returned here is never
            // null.
            string text = null;
            Printf(ref text);
            return text;

        }
        #endregion

        /// <summary>
        /// Retourne un code de hachage constant, l'égalité étant approchée (tolérances)
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A constant hash is required because Equals compares with tolerances: two contours
            // that differ by less than the tolerance must hash alike, and no per-field hash could
            // guarantee that. Hash-based collections of contours therefore degrade to linear
            // search.
            return 1;
        }

        /// <summary>
        /// Permet d'identifier une class CamContour
        /// compare 2 class CamContour pour verification d'egalité (utilisée abondement )
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool result;
            if (obj == null)
            {
                result = false;
            }
            else
            {
                CamContour camContour = obj as CamContour;
                // The cast to object makes this a reference null test; using == directly would
                // call the overloaded operator, which calls Equals again.
                if ((object)camContour == null)
                {
                    result = false;
                }
                else
                {
                    // Coordinates, angles and V0..V7 match within 0.001, the radius within
                    // 0.00001. For example X values 10.0000 and 10.0009 are equal, 10.0000 and
                    // 10.0010 are not. End and Metadata take no part, and because the test is a
                    // tolerance it is not transitive: 0 equals 0.0006 and 0.0006 equals 0.0012,
                    // but 0 does not equal 0.0012.
                    result = (this.niv == camContour.niv && Math.Abs(this.X - camContour.X) < 0.001 && Math.Abs(this.Y - camContour.Y) < 0.001 
                              && Math.Abs(this.Z - camContour.Z) < 0.001 && Math.Abs(this.Radius - camContour.Radius) < 0.00001 
                              && Math.Abs(this.StartAngle - camContour.StartAngle) < 0.001 && Math.Abs(this.V2 - camContour.V2) < 0.001 
                              && Math.Abs(this.V3 - camContour.V3) < 0.001 && Math.Abs(this.V1 - camContour.V1) < 0.001 
                              && Math.Abs(this.V4 - camContour.V4) < 0.001 && Math.Abs(this.V5 - camContour.V5) < 0.001 
                              && Math.Abs(this.EndAngle - camContour.EndAngle) < 0.001 && this.Chamfer == camContour.Chamfer 
                              && this.Process == camContour.Process && Math.Abs(this.V7 - camContour.V7) < 0.001 
                              && Math.Abs(this.V0 - camContour.V0) < 0.001 && Math.Abs(this.V6 - camContour.V6) < 0.001 
                              && this.Status == camContour.Status && this.toolDescription == camContour.toolDescription);
                }
            }
            return result;
        }

        /// <summary>
        /// Permet a AME d'avoir la fin des contour pour la déclaration des commandes conditionnelles..
        /// </summary>
        /// <param name="end"></param>
        public void SetEnd(bool end)
        {
            // This sets the same value as the End property; it exists beside the property, not in
            // place of it.
            this.End = end;
        }

        /// <summary>
        /// Permet d'avoir la fin des contours
        /// </summary>
        /// <returns> booleen qui dit si end est vrai ou faux</returns>
        public bool GetEnd()
        {
            return this.End;
        }


        /// <summary>
        /// Methode pour la recopie des class camContour
        /// Permet une duplication fiable des class camContour
        /// </summary>
        /// <param name="camContour"></param>
        public void CopyFrom(CamContour camContour)
        {
            this.niv = camContour.niv;
            this.X = camContour.X;
            this.Y = camContour.Y;
            this.Z = camContour.Z;
            this.Radius = camContour.Radius;
            this.StartAngle = camContour.StartAngle;
            this.EndAngle = camContour.EndAngle;
            this.Chamfer = camContour.Chamfer;
            this.End = camContour.End;
            this.V0 = camContour.V0;
            this.V1 = camContour.V1;
            this.V2 = camContour.V2;
            this.V3 = camContour.V3;
            this.V4 = camContour.V4;
            this.V5 = camContour.V5;
            this.V6 = camContour.V6;
            this.V7 = camContour.V7;
            this.Process = camContour.Process;
            this.Status = camContour.Status;
            // ToolDescription is a string and is shared as is, which keeps copies independent
            // since strings cannot change.
            this.ToolDescription = camContour.ToolDescription;
            // Metadata is copied by reference, so the copy and the source share the same metadata
            // object.
            this.metadata = camContour.metadata;
        }

        /// <summary>
        /// Fonction de Copie pour la class CamContour avec un return et nouvelle instance de la class a retourner
        /// </summary>
        public CamContour Copy()
        {
            // The parameterless constructor sets defaults first, then CopyFrom overwrites every
            // field including niv, so the copy matches the source exactly.
            CamContour camContour = new CamContour();
            camContour.CopyFrom(this);
            return camContour;
        }

        /// <summary>
        /// Copie superficielle de l'instance
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone shares Metadata with the source just as Copy does; the two differ
            // only in that Clone returns object and skips the constructor.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Permet de savoir si il y a un chamfer ou pas
        /// </summary>
        /// <returns></returns>
        public bool HasChamfer()
        {
            // Chamfer code zero and types 8 and 9 count as no chamfer, so a contour with Type8 or
            // Type9 still goes through the long formats in Printf while this returns false.
            return this.Chamfer != 0 && this.Chamfer != ContourChamfer.Type8 && this.Chamfer != ContourChamfer.Type9;
        }

        /// <summary>
        /// Permet de passer la class CamContour en class Point3D  
        /// pour faire d'autre traitement dessus 
        /// (recupération des valeurs de X Y Z )
        /// </summary>
        /// <returns></returns>
        public Point3D ToPoint3D()
        {
            // Only the position is carried over; radius, angles and chamfer data are dropped.
            return new Point3D(this.X, this.Y, this.Z);
        }

        /// <summary>
        /// Surchage operator == permet une verification de 2 camontour
        /// </summary>
        /// <param name="cmp1"></param>
        /// <param name="cmp2"></param>
        /// <returns></returns>
        public static bool operator ==(CamContour cmp1, CamContour cmp2)
        {
            bool result;
            // Each operand is cast to object so the null tests do not re-enter this operator. Two
            // nulls are equal, one null is unequal, and otherwise the tolerance-based Equals
            // decides.
            if ((object)cmp1 == null)
            {
                if ((object)cmp2 == null)
                {
                    result = true;
                    return result;
                }
            }
            if ((object)cmp1 == null)
            {
                result = false;
            }
            else if ((object)cmp2 == null)
            {
                result = false;
            }
            else
            {
                result = cmp1.Equals(cmp2);
            }
            return result;
        }

        /// <summary>
        /// Surcharge operators != permet une verification de 2 camcontour pour savoir si elles sont différentes
        /// </summary>
        /// <param name="cmp1"></param>
        /// <param name="cmp2"></param>
        /// <returns></returns>
        public static bool operator !=(CamContour cmp1, CamContour cmp2)
        {
            // Defined through == so the two operators cannot disagree, including on nulls.
            return !(cmp1 == cmp2);
        }
    }
}
