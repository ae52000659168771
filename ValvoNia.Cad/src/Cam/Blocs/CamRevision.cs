/*
 * Holds one revision record of seven comma-separated fields: Aff, an integer read as a
 * RevisionCode, Key, Date, Time, Num and Comment. Scanf splits the text, converts the second field
 * and cuts over-long fields to fixed lengths, while Printf joins the fields back in the same order
 * after replacing empty ones with "undefine". Equality compares all seven fields, and the < and >
 * operators order revisions field by field, reading most fields as numbers. Because Printf writes
 * its placeholders into the properties, printing an instance can change what Equals later reports.
 */
using System;
using ValvoNia.Base.Tools;


namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Définition Bloc REVISION
    /// </summary>
    public class CamRevision : CamBase
    {
        public const string         ProjectNameBarUpdate   = "PRIROBEX";

        private string              aff;	    // Couche du bloc Révision
        public string               Aff         { get { return aff;         } set { aff         = value; } }
        private RevisionCode        cod;	    // Module emetteur
        public RevisionCode         Cod         { get { return cod;         } set { cod         = value; } } 
        private string              key;	    // Extension fichier
        public string               Key         { get { return key;         } set { key         = value; } }
        private string              date;	    // Date de création
        public string               Date        { get { return date;        } set { date        = value; } }
        private string              time;	    // Heure de création
        public string               Time        { get { return time;        } set { time        = value; } }
        private string              num;	    // Numéro
        public string               Num         { get { return num;         } set { num         = value; } }
        private string              comment;    // Commentaire
        public string               Comment     { get { return comment;     } set { comment     = value; } }	
 
        public CamRevision ()   // Constructeur Par défaut
        {
            // TalreRexCad is the code kept when the second field is missing or not numeric.
            Cod     = RevisionCode.TalreRexCad;
        }

        /// <summary>
        /// Cod is set before parsing, so it keeps TalreRexCad when the text stops before, or fails
        /// at, the second field.
        /// </summary>
        public CamRevision ( string buffer )   // COnstructeur d'Initilisation  
        {
            Cod     = RevisionCode.TalreRexCad;
            Scanf ( buffer );
        }

        /// <summary>
        /// Values are stored as given, without the length limits that Scanf applies.
        /// </summary>
        public CamRevision ( string aff, RevisionCode cod, string key, string date, string time, string num, string comment )   // COnstructeur d'Initilisation  
        {
            this.Aff        = aff;
            this.Cod        = cod;
            this.Key        = key;
            this.Date       = date;
            this.Time       = time;
            this.Num        = num;
            this.Comment    = comment;
        }

        public override void Scanf ( string buffer ) 
        {
            char[] sep = new char[1];
            sep[0] = ',';
            // A count of 7 keeps any further commas inside Comment, so "A,1,K,D,T,N,x,y" gives
            // Comment "x,y".
            string[] parts = buffer.Split ( sep, 7 );
            try
            {
                Aff     = (Convert.ToString ( parts[0].Trim () ));
                // The cast accepts any integer, even one with no named RevisionCode member.
                Cod     = (RevisionCode ) (Convert.ToInt32 ( parts[1].Trim () ));
                Key     = (Convert.ToString ( parts[2].Trim () ));
                Date    = (Convert.ToString ( parts[3].Trim () ));
                Time    = (Convert.ToString ( parts[4].Trim () ));
                Num     = (Convert.ToString ( parts[5].Trim () ));
                Comment = (Convert.ToString ( parts[6].Trim () ));
                // This cut is reached only when all seven parts were read; when a part is missing
                // or fails, the catch skips it and the fields after the failing one stay as they
                // were.
                if ( Aff.Length > 15 )     // Correction d'une erreur de saisie, la 
                {
                    Aff = Aff.Substring ( 0, 15 );
                }
            }
            catch ( Exception )
            {
                // erreur de format
            }

            // These checks run after the try, so they also trim fields filled before a parse
            // failure, and the null tests cover fields never reached.
            if ( Key != null && Key.Length > 15 )   // Correction d'une erreur de saisie, la 
            {
                Key = Key.Substring ( 0, 15 );
            }

            if ( Num != null && Num.Length > 7 )           // Correction d'une erreur de saisie, la 
            {
                Num = Num.Substring ( 0, 7 );
            }

            if ( Comment != null && Comment.Length > 31 )   // Correction d'une erreur de saisie, la 
            {
                Comment = Comment.Substring ( 0, 31 );
            }
        }

        public override void Printf ( ref string buffer ) // Vue numérique
        {
            // Each empty or null field is replaced in the object itself, not just in the output,
            // so after Printf or ToString the properties hold "undefine".
            if ( Aff == string.Empty || Aff == null )
            {
                Aff = "undefine";
            }
            if ( Key == string.Empty || Key == null )
            {
                Key = "undefine";
            }
            if ( Date == string.Empty || Date == null )
            {
                Date = "undefine";
            }
            if ( Time == string.Empty || Time == null )
            {
                Time = "undefine";
            }
            if ( Num == string.Empty || Num == null )
            {
                Num = "undefine";
            }
            if ( Comment == string.Empty || Comment == null )
            {
                Comment = "undefine";
            }
            // Cod is written as its integer value, matching the number Scanf reads from the second
            // field.
            buffer = string.Format ( "{0},{1},{2},{3},{4},{5},{6}", Aff, (int)Cod, Key, Date, Time, Num, Comment );
        }

        public override string ToString ()
        {
            string ch = null;
            Printf ( ref ch );
            return ch;
        }

        public override int GetHashCode ()
        {
            // A constant hash stays consistent with Equals, which compares every field.
            return 1;
        }

        public override bool Equals ( object obj )
        {
            if ( obj == null )
            {
                return ( false );
            }
            CamRevision objAsPart = obj as CamRevision;
            if ( (object)objAsPart == null )
            {
                return ( false );
            }

            return
                ( this.Aff == objAsPart.Aff )             &&
                ( this.Cod == objAsPart.Cod )             &&
                ( this.Key == objAsPart.Key )             &&
                ( this.Date == objAsPart.Date )           &&
                ( this.Time == objAsPart.Time )           &&
                ( this.Num == objAsPart.Num )             &&
                ( this.Comment == objAsPart.Comment )     
                ;
        }

        /// <summary>
        /// Surchage de l'évaluation ==
        /// </summary>
        public static bool operator == ( CamRevision cmp1, CamRevision cmp2 )
        {
            if ( ReferenceEquals ( cmp1, null ) )
            {
                return ReferenceEquals ( cmp2, null );
            }
            return cmp1.Equals ( cmp2 );
        }

        /// <summary>
        /// Surchage de l'évaluation !=
        /// </summary>
        public static bool operator != ( CamRevision cmp1, CamRevision cmp2 )
        {
            return !( cmp1 == cmp2 );
        }

        /// <summary>
        /// Evalue si le premier est inférieur au deuxieme (par exemple RevA &lt; RevB) 
        /// </summary>
        public static bool operator < ( CamRevision cmp1, CamRevision cmp2 )
        {
            // The first differing field decides the result, in the order Aff, Cod, Key, Date,
            // Time, Num; for two revisions with equal Aff and Cod values 1 and 2, the result is
            // true at the Cod test.
            if ( cmp1.Aff != cmp2.Aff )
            {
                return ConversionFunctions.StringToDouble ( cmp1.Aff ) < ConversionFunctions.StringToDouble ( cmp2.Aff );
            }
            if ( cmp1.Cod != cmp2.Cod )
            {
                return (int)cmp1.Cod < (int)cmp2.Cod;
            }
            if ( cmp1.Key != cmp2.Key )
            {
                return ConversionFunctions.StringToDouble ( cmp1.Key ) < ConversionFunctions.StringToDouble ( cmp2.Key );
            }
            if ( cmp1.Date != cmp2.Date )
            {
                // Date is parsed with Convert.ToDateTime under the current culture, unlike the
                // other text fields, which go through ConversionFunctions.StringToDouble.
                return Convert.ToDateTime ( cmp1.Date ) < Convert.ToDateTime ( cmp2.Date );
            }
            if ( cmp1.Time != cmp2.Time )
            {
                return ConversionFunctions.StringToDouble ( cmp1.Time ) < ConversionFunctions.StringToDouble ( cmp2.Time );
            }
            // Comment never takes part, so revisions that differ only in Comment, or not at all,
            // give false here.
            return ConversionFunctions.StringToDouble ( cmp1.Num ) < ConversionFunctions.StringToDouble ( cmp2.Num );
        }

        /// <summary>
        /// Evalue si le premier est supérieur au deuxieme (par exemple RevB &gt; RevA) 
        /// </summary>
        public static bool operator > ( CamRevision cmp1, CamRevision cmp2 )
        {
            // Defined as the second being less than the first, so two equal revisions give false for >.
            if ( !( cmp2 < cmp1 ) )
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
