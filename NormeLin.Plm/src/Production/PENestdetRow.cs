/*
 * Holds production-side wrappers around nest detail data. PENestdetRow pairs a Nestdet_Row with a
 * quantity and a list of NestdetGuid keys. Its equality and hash code both come from NED_ID alone,
 * so hash-based collections treat two wrappers of the same nest detail as one regardless of Qty.
 * NestdetGuid compares all four of its ids, and WayErrorMessage pairs a way number with an error
 * text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NormeLin;
using NormeLin.Plm.Nestdet;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Production
{
    public class WayErrorMessage
    {
        private int mintWay;
        private string mstrError;
        public int Way
        {
            get
            {
                return mintWay;
            }
            set
            {
                mintWay = value;
            }
        }
        public string Error
        {
            get
            {
                return mstrError;
            }
            set
            {
                mstrError = value;
            }
        }

        public WayErrorMessage(int way, string error)
        {
            this.mintWay = way;
            this.mstrError = error;
        }
    }

    [DebuggerDisplay("NED_ID={this.NED_ID}, Qty={this.Qty}")]
    public partial class PENestdetRow : IEquatable<PENestdetRow>
    {
        int mintQty;
        Nestdet_Row mRow;
        List<NestdetGuid> mlstNestGuid;

        public int NED_ID
        {
            get
            {
                // Read from the wrapped row on every access, so it follows any change to that
                // row's NED_ID.
                return mRow.NED_ID.ToInt32();
            }
        }

        public Nestdet_Row NestdetRow
        {
            get
            {
                return mRow;
            }
        }

        /// <summary>
        /// Kept apart from the wrapped row and never written back to the Nestdet_Row.
        /// </summary>
        public int Qty
        {
            get
            {
                return mintQty;
            }
            set
            {
                mintQty = value;
            }
        }

        /// <summary>
        /// The constructor does not set this list, so it stays null until assigned.
        /// </summary>
        public List<NestdetGuid> Guid
        {
            get
            {
                return mlstNestGuid;
            }
            set
            {
                mlstNestGuid = value;
            }
        }

        public PENestdetRow(Nestdet_Row nestdetRow)
        {
            mRow = nestdetRow;
        }

        public bool Equals(PENestdetRow other)
        {
            return this.NED_ID == other.NED_ID;
        }

        /// <summary>
        /// Matches Equals, so equal NED_IDs give equal hash codes; for example NED_ID 42 hashes to
        /// 42.
        /// </summary>
        public override int GetHashCode()
        {
            return this.NED_ID;
        }
    } // end of class PENestdetRow

    public class NestdetGuid : IEquatable<NestdetGuid>
    {
        int mintNedId;
        int mintKeydiId;
        int mintKeyriId;
        int mintPreassiId;

        public int NED_ID
        {
            get
            {
                return mintNedId;
            }
        }

        public int KEYDI_ID
        {
            get
            {
                return mintKeydiId;
            }
        }

        public int KEYRI_ID
        {
            get
            {
                return mintKeyriId;
            }
        }

        public int PREASSI_ID
        {
            get
            {
                return mintPreassiId;
            }
        }

        public NestdetGuid(int nedId, int keydiId, int keyriId)
        {
            mintNedId = nedId;
            mintKeydiId = keydiId;
            mintKeyriId = keyriId;
        }

        /// <summary>
        /// The three-argument constructor leaves PREASSI_ID at 0, so such an instance equals a
        /// four-argument one built with preassiId 0.
        /// </summary>
        public NestdetGuid(int nedId, int keydiId, int keyriId, int preassiId) : this(nedId, keydiId, keyriId)
        {
            mintPreassiId = preassiId;
        }

        /// <summary>
        /// Two guids match only when all four ids are equal; List.Contains and similar lookups rely
        /// on this.
        /// </summary>
        public bool Equals(NestdetGuid other)
        {
            return (mintNedId == other.NED_ID) && (mintKeyriId == other.KEYRI_ID) &&
                (mintKeydiId == other.KEYDI_ID) && (mintPreassiId == other.mintPreassiId);
        }
    } // end of class NestdetGuid
} // end of namespace NormeLin.Plm.Production
