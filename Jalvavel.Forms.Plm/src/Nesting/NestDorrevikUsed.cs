/*
 * Pairs a stock row with a used quantity and collects such pairs in a plain list; equality
 * compares only the stock rows with ==, so list searches match by row and ignore Qty.
 */
using NormeLin.Plm.Neststk;
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class NestDorrevikUsed : IEquatable<NestDorrevikUsed>
    {
        private Neststk_Row m_NestDorrevikRow;
        private int m_Qty;

        public Neststk_Row NestDorrevikRow
        {
            get { return m_NestDorrevikRow; }
            set { m_NestDorrevikRow = value; }
        }

        public int Qty
        {
            get { return m_Qty; }
            set { m_Qty = value; }
        }

        /// <summary>
        /// Qty stays at zero until it is set.
        /// </summary>
        public NestDorrevikUsed(Neststk_Row nestDorrevikRow)
        {
            m_NestDorrevikRow = nestDorrevikRow;
        }

        public Boolean Equals(NestDorrevikUsed other)
        {
            return m_NestDorrevikRow == other.NestDorrevikRow;
        }

    }

    public class NestDorrevikUsedCollection : List<NestDorrevikUsed>
    {

    }

}
