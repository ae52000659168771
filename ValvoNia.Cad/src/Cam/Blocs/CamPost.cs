using System;
using System.Globalization;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    ///     Définition bloc POST
    /// </summary>
    public class CamPost : CamBase
    {
        private string                m_cle;  // Cle post processeur
        /// <summary>
        ///  Id du postprocesseur
        /// </summary>
        public string                 cle     { get { return m_cle; }    set { m_cle = value; } }

        private string                m_val;  // Valeur associé
        /// <summary>
        ///  La valeur associé
        /// </summary>
        public string                 val     { get { return m_val; }    set { m_val = value; } }

        /// <summary>
        /// Constructeur sans paramétres
        /// </summary>
        public CamPost ()   // COnstructeur Par défaut  
        {
            this.cle    = "";
            this.val    = "";
        }

        /// <summary>
        /// Constructeur de copie
        /// </summary>
        public CamPost ( CamPost src ) // Constructeur par copie  
        {
            // A null source throws here; the copy takes only the key and value.
            this.cle    = src.cle;
            this.val    = src.val;
        }

        /// <summary>
        /// Constructeur de buffer
        /// </summary>
        public CamPost ( string buffer ) // Constructeur avec la chaine    
        {
            // If the buffer has no ':' or '=', cle is set and val stays null, because the second
            // index throws before it is assigned.
            Scanf ( buffer ); 
        }

        /// <summary>
        /// Constructeur d'initialisation des valeurs
        /// </summary>
        public CamPost ( string _cle, string _val ) // Constructeur d'initialisation des valeurs 
        {
            this.cle    = _cle;
            this.val    = _val;
        }

        /// <summary>
        /// Scanner d'une chaine dans une définition bloc
        /// </summary>
        public override void Scanf ( string buffer )
        {
            char[] sep = new char[2];
            sep[0] = ':';
            sep[1] = '=';
            // Split on either ':' or '=' at the first one found, limited to 2, so "a=b=c" gives
            // key "a" and value "b=c".
            string[] parts = buffer.Split ( sep, 2 );
            try
            {
                cle     = parts[0 + 0].Trim ();
                val     = parts[0 + 1].Trim ();
            }
            catch ( Exception )
            {
                // erreur de format
            }
        }

        /// <summary>
        /// Imprimeur d'une définition bloc dans une chaine
        /// </summary>
        public override void Printf ( ref string buffer ) // Vue numérique
        {
            // Always written back with '=', so a line read with ':' does not come back identical.
            buffer = string.Format ( CultureInfo.InvariantCulture, "{0}={1}", cle, val );
        }

        public override string ToString ()
        {
            // Gives the same text as Printf.
            return string.Format ( CultureInfo.InvariantCulture,"{0}={1}", cle, val );
        }

        public override int GetHashCode ()
        {
            int h = ( this.cle == null ) ? 0 : this.cle.GetHashCode ();
            return unchecked ( h * 31 + ( ( this.val == null ) ? 0 : this.val.GetHashCode () ) );
        }

        public override bool Equals ( object obj )
        {
            if ( obj == null )
            {
                return ( false );
            }
            CamPost objAsPart = obj as CamPost;
            if ( objAsPart == null )
            {
                return ( false );
            }

           // Equals is case sensitive, while == below ignores case; the two can disagree for the
           // same pair.
           return 
                ( this.cle == objAsPart.cle )          &&
                ( this.val == objAsPart.val )          
                ;
        }

        // ------      Setteurs et Getteurs ------------------------------------------------------

        public string  GetCle ()
        {
            return this.cle;
        }

        public string  GetVal ()
        {
            return this.val;
        }

        public void    SetCle ( string _cle )
        {
            this.cle = _cle;
        }

        public void    SetVal ( string _val )
        {
            this.val = _val;
        }

        // ------    Definition des fonctions membres -------------------------------------------

        public void copie_de ( CamPost src ) 
        {
            this.cle = src.cle;
            this.val = src.val;
        }

        // ------    Evaluation de deux postes entre elles ------------------------------------------

        public static bool operator == (CamPost cmp1, CamPost cmp2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(cmp1, cmp2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)cmp1 == null) || ((object)cmp2 == null))
            {
                return false;
            }

            // Return true if the fields match:
            return string.Compare ( cmp1.cle, cmp2.cle, true ) == 0 && string.Compare ( cmp1.val, cmp2.val, true ) == 0;
        }


        public static bool operator != ( CamPost cmp1, CamPost cmp2 )
        {
            return ! (cmp1 == cmp2 );
        }

    }
}
