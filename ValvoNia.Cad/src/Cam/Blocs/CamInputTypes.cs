/*
 * Converts one CAM mark line to and from typed fields. Scanf breaks a line into level, X, Y, Z and
 * angle, then a text part that ends at its last comma, followed by height, process, status,
 * quality and marking type. Printf rebuilds a line of the same shape, with the input type as its
 * first token. Scanf never reads that first token, so the type comes from the constructor, which
 * passes it to the base class. A field that is absent from the scanned line keeps its previous
 * value.
 */
using System;
using System.Globalization;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Classe de base pour les propriétés.
    /// </summary>
    public abstract class BaseCamInputProperties : ICamInputProperties
    {
        /// <summary>
        /// Rempli l'objet à partir d'une ligne.
        /// </summary>
        /// <param name="buffer">La ligne.</param>
        public abstract void Scanf(string buffer);
        /// <summary>
        /// Transforme l'objet en une ligne.
        /// </summary>
        /// <param name="buffer">La ligne.</param>
        public abstract void Printf(ref string buffer);
        /// <summary>
        /// Read-only and fixed by the subclass constructor, so Printf always writes the subclass's
        /// own type, whatever type token was scanned.
        /// </summary>
        public CamInputType Type
        {
            get
            {
                return type;
            }
        }
        private CamInputType type = CamInputType.Unknow;
        /// <summary>
        /// Constructeur de la classe BaseCamInputProperties.
        /// </summary>
        /// <param name="type">Le type de l'entrée.</param>
        public BaseCamInputProperties(CamInputType type)
        {
            this.type = type;
        }
    }
    /// <summary>
    /// Permet de gérer les propriétés d'une côte.
    /// </summary>
    public class CamInputMarkProperties : BaseCamInputProperties
    {
        /// <summary>
        /// Keeps UNKNOW until Scanf finds a second token.
        /// </summary>
        private Niveau level = Niveau.UNKNOW;
        private double x;
        private double y;
        private double z;
        private double angle;
        private string text;
        private double height;
        private MarkProcess process;
        private MarkStatus status;
        private MarkProcessQuality processQuality;
        private MarkType typeMarking;
        /// <summary>
        /// Le niveau de la côte.
        /// </summary>
        public Niveau Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }
        /// <summary>
        /// La position X (unité cam).
        /// </summary>
        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        /// <summary>
        /// La position Y (unité cam).
        /// </summary>
        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
        /// <summary>
        /// La position Z (unité cam).
        /// </summary>
        public double Z
        {
            get
            {
                return z;
            }
            set
            {
                z = value;
            }
        }
        /// <summary>
        /// L'angle de la côte.
        /// </summary>
        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }
        /// <summary>
        /// Le texte de la cote.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
        /// <summary>
        /// La taille de la cote.
        /// </summary>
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
        }
        /// <summary>
        /// Le procédé de coupe.
        /// </summary>
        public MarkProcess Process
        {
            get
            {
                return process;
            }
            set
            {
                process = value;
            }
        }
        /// <summary>
        /// Le status de la cote.
        /// </summary>
        public MarkStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
        /// <summary>
        /// La qualité du procédé de coupe.
        /// </summary>
        public MarkProcessQuality ProcessQuality
        {
            get
            {
                return processQuality;
            }
            set
            {
                processQuality = value;
            }
        }
        /// <summary>
        /// Le type de cote.
        /// </summary>
        public MarkType TypeMarking
        {
            get
            {
                return typeMarking;
            }
            set
            {
                typeMarking = value;
            }
        }
        /// <summary>
        /// Only ties the input type to IN_MARK; every other field keeps its default until Scanf or
        /// a setter fills it.
        /// </summary>
        public CamInputMarkProperties() : base(CamInputType.IN_MARK)
        {
        }

        /// <summary>
        /// Fields are read by position, so tokens must be separated by single spaces: two adjacent
        /// spaces yield an empty token, and that token is what gets converted.
        /// </summary>
        public override void Scanf(string buffer)
        {
            // With a count of 7, the seventh item holds everything after the angle, spaces
            // included, so text such as "AB C" is not split apart. For example, "t 1 10.00 20.00
            // 0.00 90.00 AB C,2.5 1 0 2 3" gives st[1]="1", st[5]="90.00" and st[6]="AB C,2.5 1 0
            // 2 3".
            var st = buffer.Split(separator: new char[] { ' ' }, count: 7);
            // Each guard lets a short line fill only the leading fields; the rest keep their
            // earlier values.
            if (st.Length > 1)
            {
                level = (Niveau)ConversionFunctions.StringToInt(st[1]);
            }

            if (st.Length > 2)
            {
                x = ConversionFunctions.StringToDouble(st[2]);
            }

            if (st.Length > 3)
            {
                y = ConversionFunctions.StringToDouble(st[3]);
            }

            if (st.Length > 4)
            {
                z = ConversionFunctions.StringToDouble(st[4]);
            }

            if (st.Length > 5)
            {
                angle = ConversionFunctions.StringToDouble(st[5]);
            }
            string restOfTheLine = null;

            if (st.Length > 6)
            {
                restOfTheLine = st[6];
                string[] valp;
                // The last comma is used, so commas inside the text stay part of the text; only
                // the final segment holds the numeric values.
                int pos = restOfTheLine.LastIndexOf(",");
                // A comma at index 0, or no comma at all, is handled as no separator: the whole
                // rest becomes text, and height and the other trailing values stay unchanged.
                if (pos > 0)
                {
                    // The trailing values are split on spaces in a fixed order: height, process,
                    // status, processQuality, typeMarking.
                    valp = StringFunctions.SP_Substring(restOfTheLine, pos + 1).Split(' ');
                    text = StringFunctions.SP_Substring(restOfTheLine, 0, pos);
                }
                else
                {
                    valp = new string[0];
                    text = restOfTheLine;
                }
                if (valp.Length > 0)
                {
                    height = ConversionFunctions.StringToDouble(valp[0]);
                }

                if (valp.Length > 1)
                {
                    process = (MarkProcess)ConversionFunctions.StringToInt(valp[1]);
                }

                if (valp.Length > 2)
                {
                    status = (MarkStatus)ConversionFunctions.StringToInt(valp[2]);
                }

                if (valp.Length > 3)
                {
                    processQuality = (MarkProcessQuality)ConversionFunctions.StringToInt(valp[3]);
                }

                if (valp.Length > 4)
                {
                    typeMarking = (MarkType)ConversionFunctions.StringToInt(valp[4]);
                }
            }
        }

        public override void Printf(ref string buffer)
        {
            // The invariant culture makes the decimal point "." on any locale. Coordinates and
            // angle are written with 2 decimals, so 10.005 prints as 10.01 or 10.00 depending on
            // rounding and is not restored exactly by a later Scanf. Height keeps 6 decimals. The
            // text is written as it is, directly before the comma.
            buffer = string.Format("{0} {1} {2} {3} {4} {5} {6},{7} {8} {9} {10} {11}", (int)Type, (int)level, x.ToString(format: "F2", provider: CultureInfo.InvariantCulture), y.ToString(format: "F2", provider: CultureInfo.InvariantCulture), z.ToString("F2", CultureInfo.InvariantCulture), angle.ToString("F2", CultureInfo.InvariantCulture), text, height.ToString("F6", CultureInfo.InvariantCulture), ((int)process).ToString(CultureInfo.InvariantCulture), ((int)status).ToString(CultureInfo.InvariantCulture), ((int)processQuality).ToString(CultureInfo.InvariantCulture), ((int)typeMarking).ToString(CultureInfo.InvariantCulture));
        }
    }
}
