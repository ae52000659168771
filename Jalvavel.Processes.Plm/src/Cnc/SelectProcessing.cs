using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Processes.Api.Model;
using System;
using System.Linq;

namespace Jalvavel.Processes.Plm.Cnc
{
    /// <summary>
    /// One selected part for CNC export. Identity comes from Key alone, not from the overridable
    /// PcsId or Quantity.
    /// </summary>
    public class SelectProcessing
    {
        #region public
        /// <summary>
        /// Gibt den zum erstellen genutzen Schlüssel zurück
        /// </summary>
        public SelectProcessingKey Key { get { return key; } }


        /// <summary>
        /// Gibt den Piece-Identifier zurück welcher manuell festgelegt werden kann und nur verwendet werden darf, wenn nach dem vergeben auch ein Editor verwendet wird
        /// </summary>
        public int PcsId {get {
                // A PcsId set through SetNewPcsId overrides the key's PcsId. The key itself is not
                // changed, so list lookups still use the old id.
                if (this.pcsId > 0)
                    return this.pcsId;
                return  key.PcsId; } }
        
        /// <summary>
        /// Gibt den Teile Identifier für Diamatrizen zurück
        /// </summary>
        public int KeydiId { get { return key.KeydiId; } }
        
        /// <summary>
        /// Gibt den Teile Identifier für Rillenmatrizen zurück
        /// </summary>
        public int KeyriId { get { return key.KeyriId; } }

        /// <summary>
        /// Gibt den Identifier des Barcoded-PcsId aus vorangegangenen Arbeitsgängen zurück
        /// </summary>
        public int BarPcsId { get { return key.BarPcsId; }
            // This writes into the key, and BarPcsId takes part in key equality. Changing it while
            // the item is in a SelectProcessingList leaves the list's lookup under the old key.
            set { key.BarPcsId = value; } }
        
        /// <summary>
        /// Gibt die Anzahl der vorhandenen Teile an
        /// </summary>
        public int Quantity { get { return quantity; } }

        /// <summary>
        /// Gibt die Feedback View für das zu exportierende Teil aus
        /// </summary>
        public View_Feedback_Man_Row ViewFeedbackManRow { get { return viewFeedbackManRow; }
            set { viewFeedbackManRow = value; } }

        public PcsStockInfo StockInfo
        {
            get { return stockInfo; }
            set { stockInfo = value; }
        }

        public object PartLabelSelection
        {
            get { return m_PartLabelSelection; }
            set { m_PartLabelSelection = value; }
        }
        #endregion

        #region Private fields
        private SelectProcessingKey key;
        /// <summary>
        /// A value of -1 means no override, because the PcsId getter only uses values above 0.
        /// </summary>
        private int pcsId = -1;
        private int quantity;
        private View_Feedback_Man_Row viewFeedbackManRow;
        private PcsStockInfo stockInfo;
        private object m_PartLabelSelection;
        #endregion

        #region Construktors
        public SelectProcessing(int pcsId, int quantity)
        {
            // Ids and quantity must be positive. The single-id key keeps -1 for KeydiId and
            // KeyriId.
            if (pcsId <= 0)
                throw new ArgumentOutOfRangeException("pcsId");
            
            if(quantity <= 0)
                throw new ArgumentOutOfRangeException("quantity");
          
            this.key = new SelectProcessingKey(pcsId);

            this.quantity = quantity;
        }

        public SelectProcessing(int pcsId, int keydiId, int keyriId, int quantity)
        {
            if (pcsId <= 0)
                throw new ArgumentOutOfRangeException("pcsId");
            if (keydiId <= 0)
                throw new ArgumentOutOfRangeException("keydiId");
            if (keyriId <= 0)
                throw new ArgumentOutOfRangeException("keyriId");
            if (quantity <= 0)
                throw new ArgumentOutOfRangeException("quantity");

            this.key = new SelectProcessingKey(pcsId, keydiId, keyriId);
            this.quantity = quantity;
        }
        #endregion

        #region public functions
        public override string ToString()
        {
            return string.Format("Pcs: {0}, Quantity: {1}",this.PcsId, this.quantity);
        }

        /// <summary>
        /// Gibt den Standard-Hashcode anhand des Keys zurück
        /// </summary>
        /// <returns>Gibt den Identifier auf Basis des Keys zurück</returns>
        public override int GetHashCode()
        {
            // The key hash is a constant, so every instance lands in the same hash bucket.
            return this.Key.GetHashCode();
        }

        /// <summary>
        /// Prüft die Elemente auf Gleichheit
        /// </summary>
        /// <param name="obj">Anderes Objekt</param>
        /// <returns>True wenn es sich um gleiche Elemente handelt</returns>
        public override bool Equals(object obj)
        {
            if (obj is SelectProcessing)
                return ((SelectProcessing)obj).Key == this.Key;

            return false;
        }
        #endregion


        public void SetNewPcsId(int newPcsId)
        {
            this.pcsId = newPcsId;
            // Requires StockInfo and ViewFeedbackManRow to be set. A null in either throws after
            // pcsId has already changed.
            this.stockInfo.PcsId = newPcsId;
            if (this.stockInfo.StockInfos != null) {
                if (this.stockInfo.StockInfos.Any())
                {
                    foreach(var xstockInfo in this.stockInfo.StockInfos)
                    {
                        xstockInfo.PcsId = newPcsId;
                    }
                }
            }
            ((Row)this.viewFeedbackManRow)["PPS_ID"]  = newPcsId;
        }
    }
}
