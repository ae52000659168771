/*
 * Holds one position record made of an id, an order and a linear location, read from and written
 * to a comma-separated line. Scanf fills the three fields from text, and Printf writes them back
 * in invariant culture, with ToString going through Printf. Equality, the hash code and the == and
 * != operators all rest on the same three values, and CopyFrom copies exactly those values between
 * instances.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Définition bloc POSITION DATA
    /// </summary>
    public class CamPosItem : CamBase
    {
        /// <summary>
        /// Starts at -1, which the default constructor also sets, so an id that was never parsed
        /// reads as -1.
        /// </summary>
        private int                     posId       = -1;   // PosId
        public int                      PosId       { get { return posId;       } set { posId       = value; } }
        private int                     order;
        public int                      Order       { get { return order;       } set { order       = value; } }
        private double                  linearLocation;        // LinearLocation
        public double                   LinearLocation { get { return linearLocation; }     set { linearLocation = value; } }

        public CamPosItem()      // Constructeur  D'initialisation 
        {
            this.posId               = -1;   
            this.order               = 0;
            this.linearLocation      = 0.0;
        }

        /// <summary>
        /// Constructeur de copie
        /// </summary>
        public CamPosItem (CamPosItem camposItem) 
        {
            // This constructor does not chain to the default one, so all three values come from
            // the source, which must not be null.
            this.CopyFrom(camposItem);
        }

        /// <summary>
        /// Chains to the default constructor first, so fields that Scanf cannot parse keep -1, 0
        /// and 0.0.
        /// </summary>
        public CamPosItem ( ValvoNia.Base.Tools.Encoder encoder, string buffer ) : this() 
        {
            this.encoder = encoder;
            Scanf ( buffer );
        }

        public override void Scanf ( string buffer )     // Scanf Buffer
        {
            char[] sep = new char[1];                       // array de séparator
            sep[0] = ',';
            // A count of 3 leaves any further commas in the third part, and fewer than three parts
            // makes the indexing below throw, which the catch swallows.
            string[] parts = buffer.Split ( sep, 3 );
            try
            {
                // Fields are assigned in order, so for "4,x,1.5" posId becomes 4 while order and
                // linearLocation keep their previous values.
                this.posId                  = System.Convert.ToInt32 ( parts[0 + 0].Trim () );
                this.order                  = System.Convert.ToInt32 ( parts[0 + 1].Trim () );
                this.linearLocation         = ConversionFunctions.StringToDouble ( parts[0 + 2].Trim () );
            }
            catch ( Exception )
            {
                // erreur de format
            }
        }

        public override void Printf ( ref string buffer ) // Vue numérique
        {
            // Invariant culture keeps a dot as the decimal separator, so 4, 2 and 1.5 print as
            // "4,2,1.5", which Scanf splits back into the same three parts.
            buffer = string.Format ( CultureInfo.InvariantCulture,"{0},{1},{2}", posId, order, linearLocation  );
        }

        public override string ToString ()
        {
            string ch = string.Empty;
            Printf ( ref ch );
            return ch;
        }

        /// <summary>
        /// Built from the same three values that Equals compares, so equal items share a hash code.
        /// </summary>
        public override int GetHashCode ()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + posId.GetHashCode ();
                hash = hash * 31 + order.GetHashCode ();
                hash = hash * 31 + linearLocation.GetHashCode ();
                return hash;
            }
        }

        public override bool Equals ( object obj )
        {
            if ( obj == null )
            {
                return ( false );
            }
            CamPosItem objAsPart = obj as CamPosItem;
            if ( objAsPart == null )
            {
                return ( false );
            }
            return 
                ( this.PosId == objAsPart.PosId )                            &&
                ( this.Order == objAsPart.Order )                            &&
                ( this.LinearLocation == objAsPart.LinearLocation )            
                ;
        }


        public void CopyFrom( CamPosItem camPosItem)
        {
            this.PosId              = camPosItem.PosId;
            this.Order              = camPosItem.Order;
            this.LinearLocation     = camPosItem.LinearLocation;
        }

        /// <summary>
        /// Surchage de l'évaluation ==
        /// </summary>
        public static bool operator == ( CamPosItem cmp1, CamPosItem cmp2 )
        {
            // Both null gives true and only the left null gives false; otherwise Equals handles a
            // null right side by returning false.
            if ( ReferenceEquals ( cmp1, null ) )
            {
                return ReferenceEquals ( cmp2, null );
            }
            return cmp1.Equals ( cmp2 );
        }

        /// <summary>
        /// Surchage de l'évaluation !=
        /// </summary>
        public static bool operator != ( CamPosItem cmp1, CamPosItem cmp2 )
        {
            return !( cmp1 == cmp2 );
        }
    }
}
