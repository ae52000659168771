/*
 * Holds stock rows flagged during nesting, each with a length and a quantity, and groups them in a
 * list that can be deep-copied and summed up as a one-line label. Each item's Copy copies its own
 * fields but keeps the same stock row, so the collection's Copy gives new items that point at the
 * same rows. Equality looks only at the stock row, so list searches such as Contains or IndexOf
 * match items by row, whatever their length or quantity.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Neststk;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class NestDorrevikAnomaly : IEquatable<NestDorrevikAnomaly>
    {
        private Neststk_Row m_NestDorrevikRow;
        private Double m_Length;
        private int m_Qty;

        public Neststk_Row NestDorrevikRow
        {
            get { return m_NestDorrevikRow; }
            set { m_NestDorrevikRow = value; }

        }

        public Double Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        public int Qty
        {
            get { return m_Qty; }
            set
            {
                m_Qty = value;
            }
        }

        public NestDorrevikAnomaly()
        {
        }

        /// <summary>
        /// Length and quantity are carried over. The stock row reference is
        /// shared, not duplicated.
        /// </summary>
        public NestDorrevikAnomaly Copy()
        {
            return new NestDorrevikAnomaly()
            {
                NestDorrevikRow = m_NestDorrevikRow,
                Length = m_Length,
                Qty = m_Qty,

            };
        }

        /// <summary>
        /// Length and Qty are ignored here: two items are equal when their rows compare equal with
        /// ==.
        /// </summary>
        public Boolean Equals(NestDorrevikAnomaly other)
        {
            return m_NestDorrevikRow == other.NestDorrevikRow;
        }

    }

    public class NestDorrevikAnomalyCollection : List<NestDorrevikAnomaly>, INotifyPropertyChanged
    {

        #region INotifiable Implement

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is raised only when at least one handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Each item goes through its own Copy, so items in the new list can be edited without
        /// changing the old ones, while the stock rows stay shared.
        /// </summary>
        public NestDorrevikAnomalyCollection Copy()
        {
            var result = new NestDorrevikAnomalyCollection();
            foreach (NestDorrevikAnomaly item in this)
            {
                result.Add(item.Copy());
            }
            return result;
        }

        /// <summary>
        /// Builds the display text: an empty list gives an empty string, several items give a fixed
        /// text that is not translated, and a single item gives its translated stock-type label
        /// followed by its stock length.
        /// </summary>
        public override string ToString()
        {
            String label = string.Empty;
            if (this.Count == 0) return string.Empty;
            if (this.Count > 1) return "Plusieur types";

            // NST_TYP is read as an integer and cast to StockType; a type not listed below leaves
            // the label empty before translation.
            switch ((StockType)((Neststk_Base_Row)this[0].NestDorrevikRow).NST_TYP.ToInt32())
            {
                case StockType.Bar:
                    label = "Barre";
                    break;
                case StockType.Tole:
                    label = "Tole";
                    break;
                case StockType.HALF_PRODUCT:
                    label = "Demi_Produit";
                    break;
                case StockType.PAPER_CERTIFICATE:
                    label = "Cert_BlueDev";
                    break;
                case StockType.TUBE:
                    label = "Tube";
                    break;
                case StockType.CHUTE_BAR:
                    label = "Chute_bar";
                    break;
                case StockType.CHUTE_BOARD:
                    label = "Chute_tole";
                    break;
            }
            return Traduction.TradWord(label) + " " + ((Neststk_Base_Row)this[0].NestDorrevikRow).NST_LEN;
        }

    }

}
