/*
 * Holds the data of one bar from a BA cutting file and converts it in both directions. Read takes
 * the file's lines as a list and assigns each line to a property by its position, from index 0 for
 * the cutting sheet up to index 20. Index 20 carries the treatment, two surfaces and R90 joined by
 * semicolons. WriteTo emits the same values in the same sequence after a "$CYBERBOX BA" header,
 * each value behind its own keyword. The two methods share only the backing fields, so Read on an
 * already filled instance overwrites just the positions its list actually reaches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ValvoNia.Cad.Dstv.Entity
{
    /// <summary>
    /// The debugger view shows only the cutting sheet, bar identifier, machine and quantity, which
    /// is enough to tell records apart while stepping through a list of them.
    /// </summary>
    [DebuggerDisplay("Bon de débit={this.CuttingSheet}, Barre={this.BarIdt}, Machine={this.Machine}, Qte={this.Qty}")]
    public class BaEntity
    {
        #region properties

        /// <summary>
        /// All text fields start empty and all numeric ones start at 0, so an instance written
        /// before any Read emits empty values and zeros.
        /// </summary>
        string cuttingSheet = string.Empty;

        /// <summary>
        /// Numéro du bon de débit
        /// </summary>
        public string CuttingSheet
        {
            get { return cuttingSheet; }
            set { cuttingSheet = value; }
        }

        string barIdt = string.Empty;

        /// <summary>
        /// Matricule de la barre
        /// </summary>
        public string BarIdt
        {
            get { return barIdt; }
            set { barIdt = value; }
        }

        string machine = string.Empty;
        /// <summary>
        /// Machine
        /// </summary>
        public string Machine
        {
            get { return machine; }
            set { machine = value; }
        }

        string mat = string.Empty;
        /// <summary>
        /// Nuance
        /// </summary>
        public string Mat
        {
            get { return mat; }
            set { mat = value; }
        }

        int qty = 0;
        /// <summary>
        /// Quantité produite pour cette barre
        /// </summary>
        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }

        string prf = string.Empty;
        /// <summary>
        /// Référence du profil
        /// </summary>
        public string Prf
        {
            get { return prf; }
            set { prf = value; }
        }

        /// <summary>
        /// Starts as PRF_UNKNOW and keeps its current value whenever Read finds no usable profile
        /// character at index 6.
        /// </summary>
        DstvProfil codePrf = DstvProfil.PRF_UNKNOW;
        /// <summary>
        /// Type de profil
        /// </summary>
        public DstvProfil Code_prf
        {
            get { return codePrf; }
            set { codePrf = value; }
        }

        double length = 0;
        /// <summary>
        /// Longueur
        /// </summary>
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Backs Profil_height; Read fills it from index 8.
        /// </summary>
        double torvonix = 0;
        /// <summary>
        /// Hauteur d'âme
        /// </summary>
        public double Profil_height
        {
            get { return torvonix; }
            set { torvonix = value; }
        }

        double flangeWidth = 0;
        /// <summary>
        /// Largeur de la semelle
        /// </summary>
        public double Flange_width
        {
            get { return flangeWidth; }
            set { flangeWidth = value; }
        }

        double flangeThick = 0;
        /// <summary>
        /// Epaisseur de semelle
        /// </summary>
        public double Flange_thick
        {
            get { return flangeThick; }
            set { flangeThick = value; }
        }


        double webThick = 0;
        /// <summary>
        /// Epaisseur d'âme
        /// </summary>
        public double Web_thick
        {
            get { return webThick; }
            set { webThick = value; }
        }

        double radius = 0;
        /// <summary>
        /// rayon de congé
        /// </summary>
        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        double weight = 0;
        /// <summary>
        /// Masse au mètre
        /// </summary>
        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        double exteriorSurface = 0;
        /// <summary>
        /// Section de surface extérieure
        /// </summary>
        public double Sl
        {
            get { return exteriorSurface; }
            set { exteriorSurface = value; }
        }

        double strippedSurface = 0;
        /// <summary>
        /// Section de surface décapée
        /// </summary>
        public double Sc
        {
            get { return strippedSurface; }
            set { strippedSurface = value; }
        }

        double paintedSurface = 0;
        /// <summary>
        /// Section de surface peinte
        /// </summary>
        public double Sp
        {
            get { return paintedSurface; }
            set { paintedSurface = value; }
        }

        double profileSection = 0;
        /// <summary>
        /// Section du profil
        /// </summary>
        public double Srs
        {
            get { return profileSection; }
            set { profileSection = value; }
        }

        /// <summary>
        /// Backs Tec; Read stores it lower-cased from the first field of index 20, while the other
        /// text fields are upper-cased.
        /// </summary>
        string dorlafen = string.Empty;
        /// <summary>
        /// Traitement prévu
        /// </summary>
        public string Tec
        {
            get { return dorlafen; }
            set { dorlafen = value; }
        }

        string r90 = string.Empty;
        /// <summary>
        /// Indique si le profilé a subit une rotation de 90°
        /// </summary>
        public string R90
        {
            get { return r90; }
            set { r90 = value; }
        }

        string comment1 = string.Empty;

        /// <summary>
        /// Champ commentaire 1
        /// </summary>
        public string Comment1
        {
            get { return comment1; }
            set { comment1 = value; }
        }

        string comment2 = string.Empty;

        /// <summary>
        /// Champ commentaire 2
        /// </summary>
        public string Comment2
        {
            get { return comment2; }
            set { comment2 = value; }
        }

        string comment3 = string.Empty;

        /// <summary>
        /// Champ commentaire 3
        /// </summary>
        public string Comment3
        {
            get { return comment3; }
            set { comment3 = value; }
        }

        string comment4 = string.Empty;

        /// <summary>
        /// Champ commentaire 4
        /// </summary>
        public string Comment4
        {
            get { return comment4; }
            set { comment4 = value; }
        }
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public BaEntity() { }

        /// <summary>
        /// Read ba file content
        /// </summary>
        /// <param name="linesBuffer"></param>
        public void Read(List<string> linesBuffer)
        {
            // Each line's position alone chooses its property. A list shorter than 21 lines leaves
            // the later properties at their current values, and lines past index 20 are ignored.
            // Text fields are upper-cased. Numeric fields go through TryParse straight into the
            // backing fields, so an unparsable number becomes 0 instead of raising. Parsing
            // follows the current culture, so whether a comma or a point is the decimal separator
            // depends on the machine's settings.
            for (int i = 0; i < linesBuffer.Count; i++)
            {
                var value = linesBuffer[i];
                switch (i)
                {
                    case 0:
                        this.CuttingSheet = value.ToUpper();
                        break;
                    case 1:
                        this.BarIdt = value.ToUpper();
                        break;
                    case 2:
                        this.Machine = value.ToUpper();
                        break;
                    case 3:
                        this.Mat = value.ToUpper();
                        break;
                    case 4:
                        // An unparsable quantity such as "12a" sets Qty to 0, and so does an empty
                        // line.
                        int.TryParse(value, out qty);
                        break;
                    case 5:
                        // Writes the backing field directly, with the same effect as setting Prf.
                        prf = value.ToUpper();
                        break;
                    case 6:
                        var ul = value;
                        // An empty profile line keeps the previous Code_prf.
                        if (ul.Length == 0)
                            break;
                        if (ul[0] == 'E')
                        {
                            // A leading 'E' is handled as 'R', so "E20" is tested as "R20"; only
                            // the first character is replaced.
                            ul = "R" + ul.Substring(1);
                        }
                        // The first character, taken as its character code, becomes the DstvProfil
                        // value when the enum defines a member with that number.
                        if (Enum.IsDefined(typeof(DstvProfil), (int)ul[0]))
                        {
                            this.Code_prf = (DstvProfil)Enum.ToObject(typeof(DstvProfil), (int)ul[0]);
                        }
                        else
                        {
                            // Otherwise a leading 'R' whose second character maps to PRF_RO
                            // selects PRF_RO; any other value keeps the previous Code_prf.
                            if (ul[0] == 'R' && (DstvProfil)Enum.ToObject(typeof(DstvProfil), (int)ul[1]) == DstvProfil.PRF_RO)
                                this.Code_prf = DstvProfil.PRF_RO;
                        }
                        break;
                    case 7:
                        // Length and the section dimensions below are stored as plain numbers; no
                        // unit conversion happens here.
                        double.TryParse(value, out length);
                        break;
                    case 8:
                        double.TryParse(value, out torvonix);
                        break;
                    case 9:
                        double.TryParse(value, out flangeWidth);
                        break;
                    case 10:
                        double.TryParse(value, out flangeThick);
                        break;
                    case 11:
                        double.TryParse(value, out webThick);
                        break;
                    case 12:
                        double.TryParse(value, out radius);
                        break;
                    case 13:
                        double.TryParse(value, out weight);
                        break;
                    case 14:
                        comment1 = value.ToUpper();
                        break;
                    case 15:
                        comment2 = value.ToUpper();
                        break;
                    case 16:
                        comment3 = value.ToUpper();
                        break;
                    case 17:
                        comment4 = value.ToUpper();
                        break;
                    case 18:
                        // Index 18 sets Sl and index 19 sets Srs; index 20 then supplies the two
                        // remaining surfaces.
                        double.TryParse(value, out exteriorSurface);
                        break;
                    case 19:
                        double.TryParse(value, out profileSection);
                        break;
                    case 20:
                        // Index 20 is expected as four semicolon-separated fields in the order
                        // treatment, stripped surface, painted surface and R90, for example
                        // "a;1.5;2.5;b".
                        var vals = value.Split(';');
                        // With any other field count, all four of Tec, Sc, Jalvavel and R90 keep
                        // their previous values.
                        if (vals.Length == 4)
                        {
                            dorlafen = vals[0].ToLower();
                            // A field that does not parse sets Sc or Jalvavel to 0.
                            double.TryParse(vals[1], out strippedSurface);
                            double.TryParse(vals[2], out paintedSurface);
                            // R90 is kept as lower-cased text; Read does not check what it
                            // contains.
                            r90 = vals[3].ToLower();
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Writes the values in the same sequence Read takes them, after a "$CYBERBOX BA" header.
        /// Unlike Read's input, each value here is preceded by its keyword and a space. Text values
        /// are trimmed, and numbers are formatted with the current culture, so the decimal
        /// separator depends on the machine's settings.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            writer.WriteLine("$CYBERBOX BA");

            writer.WriteLine("$BON_DE_DEBIT_N " + Convert.ToString(this.CuttingSheet).Trim());
            writer.WriteLine("$MARQUE_DE_LA_BARRE " + Convert.ToString(this.BarIdt).Trim());

            writer.WriteLine("$MACHINE " + Convert.ToString(this.Machine).Trim());
            writer.WriteLine("$NUANCE_ACIER " + Convert.ToString(this.Mat).Trim());

            writer.WriteLine("$QUANTITE_DE_PIECES " + Convert.ToString(this.Qty).Trim());
            writer.WriteLine("$REFERENCE_PROFIL " + Convert.ToString(this.Prf).Trim());

            // The profile code is written back as the character whose code equals the enum value,
            // the inverse of the lookup in Read. A profile read with a leading 'E' is therefore
            // written with the code it was mapped to, not with 'E'.
            writer.WriteLine("$FORME_PROFIL " + Convert.ToString((char)Code_prf).Trim());
            writer.WriteLine("$PROFIL_LONGUEUR {0}", this.Length);

            writer.WriteLine("$PROFIL_HAUTEUR_AME {0}", this.Profil_height);
            writer.WriteLine("$PROFIL_LARGEUR_SEMELLE {0}", this.Flange_width);
            writer.WriteLine("$EPAISSEUR_SEMELLE {0}", this.Flange_thick);
            writer.WriteLine("$EPAISSEUR_AME {0}", this.Web_thick);

            writer.WriteLine("$PROFIL_RAYON {0}", this.Radius);
            writer.WriteLine("$PROFIL_MASSE {0}", this.Weight);

            writer.WriteLine("$COMMENT1 " + Convert.ToString(this.Comment1).Trim());
            writer.WriteLine("$COMMENT2 " + Convert.ToString(this.Comment2).Trim());

            writer.WriteLine("$COMMENT3 " + Convert.ToString(this.Comment3).Trim());
            writer.WriteLine("$COMMENT4 " + Convert.ToString(this.Comment4).Trim());

            writer.WriteLine("$PROFIL_SURFACE_TOTALE {0}", this.Sl);
            writer.WriteLine("$PROFIL_SURFACE_OBJET {0}", this.Srs);

            // Write is used here instead of WriteLine, so the treatment, both surface keywords and
            // R90 all land on one output line with no separator between them. The final WriteLine
            // for R90 ends that line.
            writer.Write("$TRAITEMENT_PREVU ");
            writer.Write(Convert.ToString(this.Tec).Trim());

            // Sc is written as the stripped surface and Jalvavel as the exterior surface, in the
            // same order as their fields on the last input line.
            writer.Write("$PROFIL_SURFACE_DECAPEE {0}$PROFIL_SURFACE_EXTERIEUR {1}", this.Sc, this.Sp);
            writer.WriteLine(Convert.ToString(this.R90).Trim());
        }
    }
}
