using ValvoNia.Base.Tools;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.CodeDom;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// One program entry. While the type is known and has a properties object, the text is always
    /// rebuilt from those properties. Otherwise the raw line is kept and written back unchanged.
    /// </summary>
    public class CamInput : CamBase
    {
        private string line;
        private ICamInputProperties properties;

        public CamInputType InputType
        {
            get
            {
                return inputType;
            }
            set
            {
                // Properties are recreated only when the type actually changes. Assigning the same
                // type again keeps the values already parsed.
                if (inputType != value)
                {
                    inputType = value;
                    switch (inputType)
                    {
                        case CamInputType.IN_MARK:
                            properties = new CamInputMarkProperties();
                            break;
                        case CamInputType.IN_ARC:
                            properties = new CamInputArcProperties();
                            break;
                        case CamInputType.IN_LINE:
                            properties = new CamInputLineProperties();
                            break;
                        case CamInputType.IN_CUT:
                            properties = new CamInputCutProperties();
                            break;
                        case CamInputType.IN_PER10:
                            properties = new CamInputHolesProperties();
                            break;
                        // Types without a properties class leave properties null, so Line and
                        // Printf fall back to the raw text.
                        default:
                            properties = null;
                            break;
                    }
                }
            }
        }
        public string Line
        {
            get
            {
                // A known type with properties rebuilds its text from the typed values, so the
                // stored raw line is not used here.
                if (inputType != CamInputType.Unknow && properties != null)
                {
                    string result = string.Empty;
                    Printf(ref result);
                    return result;
                }
                else
                {
                    return line;
                }
            }
            set
            {
                // Only the raw text is stored. For a typed entry with properties the getter keeps
                // rebuilding from the properties, so the assignment shows only while properties is
                // null.
                if (inputType != CamInputType.Unknow)
                {
                    line = value;
                }
                else
                {
                    // An entry of unknown type cannot be given a new line through this setter.
                    throw new InvalidOperationException();
                }
            }
        }
        private CamInputType inputType = CamInputType.Unknow;
        /// <summary>
        /// Constructeur de la classe CamInput.
        /// </summary>
        /// <param name="encoder">L'encodage utilisé par la ligne.</param>
        /// <param name="type">Le type de ligne.</param>
        public CamInput(Encoder encoder, CamInputType type)
        {
            // Creates an empty properties object for the type, so the fields hold their defaults
            // until set.
            this.encoder = encoder;
            InputType = type;
        }
        /// <summary>
        /// Constructeur de la classe CamInput.
        /// </summary>
        /// <param name="encoder">L'encodage utilisé par la ligne.</param>
        /// <param name="buffer">Ligne qui corrspond à l'entrée.</param>
        public CamInput(Encoder encoder, string buffer)
        {
            // The encoder is stored before parsing so that Scanf runs with it in place.
            this.encoder = encoder;
            Scanf(buffer);
        }
        /// <summary>
        /// Permet de remplir l'objet en fonction d'une ligne.
        /// </summary>
        /// <param name="buffer">Ligne correspond à l'entrée.</param>
        public override void Scanf(string buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            // The untrimmed original is kept for fallback output and for GetMarkType, which
            // re-splits it.
            line = (string)buffer.Clone();
            buffer = buffer.Trim();
            // The type code is the first token. With no space, IndexOf gives -1 and Substring
            // throws, which the catch turns into Unknow.
            int nextSpaceCharacter = buffer.IndexOf(' ');
            try
            {
                InputType = (CamInputType)ConversionFunctions.StringToInt(buffer.Substring(0, nextSpaceCharacter));
            }
            catch
            {
                // A type code that cannot be read makes the entry unknown, and only the raw text
                // is kept.
                InputType = CamInputType.Unknow;
            }
            if (properties != null)
            {
                try
                {
                    // The whole trimmed line is passed on, type code included, so token 0 in the
                    // properties is always the type.
                    properties.Scanf(buffer);
                }
                catch
                {
                    // Properties is nulled first so that a half-filled object is dropped even when
                    // the type setter sees no change and skips its switch.
                    properties = null;
                    InputType = CamInputType.Unknow;
                }
            }
        }
        /// <summary>
        /// Permet de transcrire l'objet en ligne.
        /// </summary>
        /// <param name="buffer">Ligne correspond à l'entrée.</param>
        public override void Printf(ref string buffer)
        {
            if (InputType != CamInputType.Unknow && properties != null)
            {
                properties.Printf(ref buffer);
            }
            else
            {
                // With no typed properties, the raw line is emitted with a trailing ";".
                buffer = Line + ";";
            }
        }
        /// <summary>
        /// Permet de transcrire l'objet en ligne.
        /// </summary>
        /// <returns>Une chaine qui correspond à la ligne.</returns>
        public override string ToString()
        {
            string result = string.Empty;
            Printf(ref result);
            return result;
        }
        /// <summary>
        /// Permet de d'avoir une seule valeur pour l'objet.
        /// </summary>
        /// <returns>Un chiffre qui correspond à l'objet.</returns>
        public override int GetHashCode()
        {
            // Equality compares the emitted text, which changes whenever properties change. A
            // constant hash stays consistent with that, but every entry falls into the same hash
            // bucket.
            return 1;
        }
        /// <summary>
        /// Permet de savoir si l'objet est égale à l'objet valeur passé en paramètre.
        /// </summary>
        /// <param name="obj">L'objet à comparer avec.</param>
        /// <returns>True si les données sont égales, false sinon.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            CamInput line2 = obj as CamInput;
            if ((object)line2 == null)
            {
                return false;
            }
            // Two entries are equal when they produce the same text, whatever their identity.
            return Line == line2.Line;
        }
        /// <summary>
        /// Permet de récupérer la ligne de l'entrée.
        /// </summary>
        /// <returns>La ligne de l'entrée.</returns>
        public string GetLigne()
        {
            return Line;
        }
        /// <summary>
        /// Permet de récupérer le type de l'entrée.
        /// </summary>
        /// <returns>Le type de l'entrée.</returns>
        public CamInputType GetType()
        {
            return InputType;
        }
        /// <summary>
        /// Permet de récupérer le type de la cote de l'entrée, si l'entrée est uen cote.
        /// </summary>
        /// <returns>Le type de la côte si l'entrée est une côte, -1 sinon.</returns>
        public int GetMarkType()
        {
            if (InputType == CamInputType.IN_MARK)
            {
                // Splits the raw line into 9 fields, and field 7 is read as the marking type.
                // Convert.ToInt32 throws if that field is not numeric.
                var st = CCam.space_separation(line, 9, true);
                return Convert.ToInt32(st[7]);
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Permet de récupérer le contour en fonction de ce que peut représenter l'entré.
        /// </summary>
        /// <param name="current">Le contour que l'on souhaite récupérer.</param>
        /// <param name="next">Le contour suivant.</param>
        /// <returns>Le contour qui correspond à l'entrée, null sinon.</returns>
        public CamContour Match(CamContour current, CamContour next)
        {
            // If either contour is null, the result is null and no type check is made.
            if (current != null && next != null)
            {
                double x1 = 0.0;
                double x2;
                double y1;
                double y2;
                double cx1;
                double cy1;
                if (inputType == CamInputType.IN_LINE)
                {
                    // Both sides go through the same AbsRound to 2 decimals before exact
                    // comparison, so values that differ only past the second decimal match.
                    cx1 = Math.AbsRound(current.X, 2);
                    cy1 = Math.AbsRound(current.Y, 2);

                    x1 = Math.AbsRound(GetProperties<CamInputLineProperties>().StartX, 2);
                    x2 = Math.AbsRound(GetProperties<CamInputLineProperties>().EndX, 2);
                    y1 = Math.AbsRound(GetProperties<CamInputLineProperties>().StartY, 2);
                    y2 = Math.AbsRound(GetProperties<CamInputLineProperties>().EndY, 2);
                    double cx2 = Math.AbsRound(next.X, 2);
                    double cy2 = Math.AbsRound(next.Y, 2);
                    // The line matches only in its own direction: current must sit on the start
                    // point, next on the end point, and the chamfer must be equal.
                    if (cx1 == x1 && cy1 == y1 && cx2 == x2 && cy2 == y2 && GetProperties<CamInputLineProperties>().Chamfer == (int)current.Chamfer)
                    {
                        return current;
                    }
                }
                else if (inputType == CamInputType.IN_ARC)
                {
                    // An arc can match either contour. Current is tried first, so when both fit,
                    // current is returned.
                    CamContour[] contours = new CamContour[2] { current, next };
                    for (int i = 0; i < contours.Length; i++)
                    {
                        CamContour contour = contours[i];
                        double ccx = Math.AbsRound(contour.X, 2);
                        double ccy = Math.AbsRound(contour.Y, 2);
                        double ccz = Math.AbsRound(contour.Z, 2);
                        double cr = Math.AbsRound(contour.Radius, 2);
                        double csa = Math.AbsRound(contour.StartAngle, 2);
                        double cea = Math.AbsRound(contour.EndAngle, 2);
                        CamInputArcProperties prop = GetProperties<CamInputArcProperties>();

                        if (ccx == Math.AbsRound(prop.X, 2)
                            && ccy == Math.AbsRound(prop.Y, 2)
                            && cr == Math.AbsRound(prop.Radius, 2)
                            && csa == Math.AbsRound(prop.StartAngle, 2)
                            && cea == Math.AbsRound(prop.EndAngle, 2))
                        {
                            return contour;
                        }
                    }
                }
                else
                {
                    // Only line and arc entries can be matched against contours. Callers must
                    // check InputType first.
                    throw new InvalidOperationException();
                }
            }
            return null;
        }
        /// <summary>
        /// Permet de récupérer les propriétés de l'entrée.
        /// </summary>
        /// <typeparam name="T">Le type de propriétés attendu.</typeparam>
        /// <returns>Les propriétés de l'entrée.</returns>
        public T GetProperties<T>() where T : ICamInputProperties
        {
            // Throws when the properties are null or of another type, including for an unknown
            // entry.
            if (properties is T)
            {
                return (T)properties;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Position is compared after rounding to 2 decimals. Text, height and angle must be
        /// exactly equal.
        /// </summary>
        internal bool Match(CamMark mark)
        {
            if (mark == null)
            {
                return false;
            }
            // Entries that are not markings never match a marking.
            if (inputType == CamInputType.IN_MARK)
            {
                if (properties != null)
                {
                    double x1 = Math.Round((((CamInputMarkProperties)properties).X), 2, false);
                    double y1 = Math.Round((((CamInputMarkProperties)properties).Y), 2, false);
                    double z1 = Math.Round((((CamInputMarkProperties)properties).Z), 2, false);
                    double x2 = Math.Round((mark.X), 2, false);
                    double y2 = Math.Round((mark.Y), 2, false);
                    double z2 = Math.Round((mark.Z), 2, false);
                    if (x1 == x2 && y1 == y2 && z1 == z2 && ((CamInputMarkProperties)properties).Text == mark.Text && ((CamInputMarkProperties)properties).Height == mark.Height && ((CamInputMarkProperties)properties).Angle == mark.Angle)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Récupère le résultat de la comparaison de deux objets, ==.
        /// </summary>
        /// <param name="cmp1">L'objet à récupérer.</param>
        /// <param name="cmp2">L'objet à récupérer.</param>
        /// <returns>Le résultat de la comparaison de deux objets, ==.</returns>
        public static bool operator ==(CamInput cmp1, CamInput cmp2)
        {
            // The casts to object make these null tests reference checks, so this operator is not
            // called again recursively.
            if ((object)cmp1 == null && (object)cmp2 == null)
            {
                return true;
            }
            else if ((object)cmp1 == null && (object)cmp2 != null)
            {
                return false;
            }
            else if ((object)cmp1 != null && (object)cmp2 == null)
            {
                return false;
            }
            else
            {
                return cmp1.Equals(cmp2);
            }
        }
        /// <summary>
        /// Récupère le résultat de la comparaison de deux objets, !=.
        /// </summary>
        /// <param name="cmp1">L'objet à récupérer.</param>
        /// <param name="cmp2">L'objet à récupérer.</param>
        /// <returns>Le résultat de la comparaison de deux objets, !=.</returns>
        public static bool operator !=(CamInput cmp1, CamInput cmp2)
        {
            return !(cmp1 == cmp2);
        }
    }
}
