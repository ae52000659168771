/*
 * Gives typed access to a data row with the columns TTL_ID, CON_ID, TRC_METHOD and TRC_TYP. The
 * base class exposes each column as an object property over the row indexer and sets defaults,
 * while TransmittalRecipient_Row only forwards its two constructors.
 */
namespace NormeLin.Plm.TransmittalRecipient
{
    using System.Data;
    using System.Windows.Forms;
    using ValvoNia.Cad;
    using NormeLin;

    
    public class TransmittalRecipient_Row    : TransmittalRecipientBase_Row
    {
        #region Constructors

        public TransmittalRecipient_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public TransmittalRecipient_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructors
    }
    
    
    
    public class TransmittalRecipientBase_Row : Row
    {
        #region Properties

        /// <summary>
        /// Each property reads and writes the column of the same name through the indexer without
        /// conversion, so callers cast the value themselves.
        /// </summary>
        public object TTL_ID
        {
            get { return this["TTL_ID"]; }
            set { this["TTL_ID"] = value; }
        }
        public object CON_ID
        {
            get { return this["CON_ID"]; }
            set { this["CON_ID"] = value; }
        }
        public object TRC_METHOD
        {
            get { return this["TRC_METHOD"]; }
            set { this["TRC_METHOD"] = value; }
        }
        public object TRC_TYP
        {
            get { return this["TRC_TYP"]; }
            set { this["TRC_TYP"] = value; }
        }

        #endregion Properties


        #region Constructors

        public TransmittalRecipientBase_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public TransmittalRecipientBase_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructors

        #region Methods

        #region Override

        /// <summary>
        /// Sets TRC_TYP and TRC_METHOD to 0 and leaves TTL_ID and CON_ID untouched.
        /// </summary>
        public override void SetDefaultValue()
        {
            TRC_TYP = 0;
            TRC_METHOD = 0;
         }
        #endregion Override



        #endregion Methods
    }
}
