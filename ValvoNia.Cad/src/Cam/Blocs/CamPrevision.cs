/*
 * Wraps one line of text, kept exactly as given to the constructor or to Scanf. Printf and
 * ToString return it with a NUL character appended, and equality compares the stored lines as
 * ordinal strings.
 */
using System;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamPrevision : CamBase
    {
        private string          m_ligne;
        public  string          ligne { get { return m_ligne; } set { m_ligne = value; } }

        public CamPrevision ()   // Constructeur Par défaut  
        {
        }

        public CamPrevision ( string buffer )   // COnstructeur Par buffer 
        {
            ligne = buffer;
        }

        public override void Scanf ( string buffer ) // Vue numérique
        {
            ligne = buffer;
        }

        public override void Printf ( ref string buffer ) // Vue numérique
        {
            // A null line prints as a lone NUL, since concatenation treats null as empty; Scanf
            // keeps any NUL it receives, so printed text fed back in no longer equals the original
            // line.
            buffer = ligne + "\0";
        }

        public override string ToString ()
        {
            return ligne + "\0";
        }

        public override int GetHashCode ()
        {
            // A constant hash stays consistent with Equals whatever the line holds.
            return 1;
        }

        /// <summary>
        /// Evaluateur d'Equality
        /// </summary>
        public override bool Equals ( object obj )
        {
            if ( obj == null )
            {
                return ( false );
            }
            CamPrevision objAsPart = obj as CamPrevision;
            if ( (object)objAsPart == null )
            {
                return ( false );
            }

            return this.ligne == objAsPart.ligne;
        }

        /// <summary>
        /// Surchage de l'évaluation ==
        /// </summary>
        public static bool operator == ( CamPrevision cmp1, CamPrevision cmp2 )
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
        public static bool operator != ( CamPrevision cmp1, CamPrevision cmp2 )
        {
            return !( cmp1 == cmp2 );
        }
    }
}
