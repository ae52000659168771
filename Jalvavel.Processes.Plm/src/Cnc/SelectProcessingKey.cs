using System;

namespace Jalvavel.Processes.Plm.Cnc
{
    /// <summary>
    /// Schlüssel für die Kollektion SelectProcessingList
    /// </summary>
    public class SelectProcessingKey : IEquatable<SelectProcessingKey>
    {

        public int PcsId { get { return pcsId; } }
        public int BarPcsId { get { return barPcsId; }
            set { barPcsId = value; }
        }
        public int KeydiId { get { return keydiId; } }
        public int KeyriId { get { return keyriId; } }

        #region Privat fields
        int pcsId = -1;
        int barPcsId = -1;
        int keydiId = -1;
        int keyriId = -1;
        #endregion

        #region Construktors
        public SelectProcessingKey(int pcsId)
        {
            if (pcsId <= 0)
                throw new ArgumentOutOfRangeException("pcsId");

            this.pcsId = pcsId;
        }

        public SelectProcessingKey(int pcsId, int keydiId, int keyriId)
        {
            if (pcsId <= 0)
                throw new ArgumentOutOfRangeException("pcsId");
            if (keydiId <= 0)
                throw new ArgumentOutOfRangeException("keydiId");
            if (keyriId <= 0)
                throw new ArgumentOutOfRangeException("keyriId");

           
            this.pcsId = pcsId;

            //optionale werte
            this.keydiId = keydiId;
            //optionale werte
            this.keyriId = keyriId;
        }
        #endregion

        #region IEquatable
        /// <summary>
        /// Prüft das übergebene Elemente auf Gleichheit
        /// </summary>
        /// <param name="other">Anderer Schlüssel</param>
        /// <returns>True wenn der Schlüssel identisch ist</returns>
        public bool Equals(SelectProcessingKey other)
        {
            // Uses the overloaded ==, so a null other gives false.
            return this == other;
        }
        #endregion

        #region Objekt Bindung
        /// <summary>
        /// Prüft auf Gleichheit
        /// </summary>
        /// <param name="other">Das andere Objekt</param>
        /// <returns>True wenn der Schlüssel identisch ist</returns>
        public override bool Equals(object other)
        {
            if (other is SelectProcessingKey)
                return this == (SelectProcessingKey)other;

            return false;
        }

        /// <summary>
        /// Gibt den Hashcode-Identifier zurück
        /// </summary>
        /// <returns>Gibt immer denselben Hashcode zurück</returns>
        public override int GetHashCode()
        {
            // The constant hash keeps equal keys hashing equally even after BarPcsId changes. The
            // cost is that every lookup in a hash table compares keys one by one.
            return 0;
        }
        #endregion

        #region Operator2
        /// <summary>
        /// Prüft ob die vorhandenen Elemente identisch sind
        /// </summary>
        /// <param name="left">Linkes Element</param>
        /// <param name="right">Rechts Element</param>
        /// <returns>True wenn beide identisch sind</returns>
        public static bool operator ==(SelectProcessingKey left, SelectProcessingKey right)
        {
            // The object casts avoid calling this operator again recursively.
            if (((object)left == null &&  (object)right == null))
                return true;

            if (((object)left == null))
                return false;

            if (((object)right == null))
                return false;


            // BarPcsId is mutable, so two keys can be equal at one moment and unequal later.
            if (left.PcsId == right.PcsId &&
                left.KeydiId == right.KeydiId &&
                left.BarPcsId == right.BarPcsId &&
                left.KeyriId == right.KeyriId)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Prüft ob die vorhandenen Elemente verschieden sind
        /// </summary>
        /// <param name="left">Linkes Element</param>
        /// <param name="right">Rechts Element</param>
        /// <returns>True wenn beide verschieden sind</returns>
        public static bool operator !=(SelectProcessingKey left, SelectProcessingKey right)
        {
            return !(left == right);
        }
        #endregion
    
    
    }
}
