using System.Data;

namespace NormeLin.Plm.TrackingId
{
    /// <summary>
    /// Classe qui représente une rangé d'une table strongly typed
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("TRI_ID={this.TRI_ID}, TRI_CL={this.TRI_CL}, TRI_FO={this.TRI_FO}")]
    public class TrackingId_Row : Row
    {

        /// <summary>
        /// Champ carrefour
        /// </summary>
        public object TRI_ID
        {
            // Columns are exposed as object, so callers must handle the raw database value,
            // including DBNull, and cast themselves.
            get { return this[TrackingId_Table.Fields.TRI_ID]; }
            set { this[TrackingId_Table.Fields.TRI_ID] = value; }
        }

        /// <summary>
        /// Champ carrefour
        /// </summary>
        public object TRI_CL
        {
            get { return this[TrackingId_Table.Fields.TRI_CL]; }
            set { this[TrackingId_Table.Fields.TRI_CL] = value; }
        }

        /// <summary>
        /// Champ carrefour
        /// </summary>
        public object TRI_CMT1
        {
            get { return this[TrackingId_Table.Fields.TRI_CMT1]; }
            set { this[TrackingId_Table.Fields.TRI_CMT1] = value; }
        }

        /// <summary>
        /// Champ carrefour
        /// </summary>
        public object TRI_CMT2
        {
            get { return this[TrackingId_Table.Fields.TRI_CMT2]; }
            set { this[TrackingId_Table.Fields.TRI_CMT2] = value; }
        }

        /// <summary>
        /// Champ carrefour
        /// </summary>
        public object TRI_CMT3
        {
            get { return this[TrackingId_Table.Fields.TRI_CMT3]; }
            set { this[TrackingId_Table.Fields.TRI_CMT3] = value; }
        }

        /// <summary>
        /// Champ carrefour
        /// </summary>
        public object TRI_FO
        {
            get { return this[TrackingId_Table.Fields.TRI_FO]; }
            set { this[TrackingId_Table.Fields.TRI_FO] = value; }
        }

        /// <summary>
        /// Champ carrefour
        /// </summary>
        public object TRI_DOC_FLG
        {
            get { return this[TrackingId_Table.Fields.TRI_DOC_FLG]; }
            set { this[TrackingId_Table.Fields.TRI_DOC_FLG] = value; }
        }

        /// <summary>
        /// Certificate and heat values live only on this object, not in the underlying DataRow, so
        /// they are not written by Save and start empty on every load.
        /// </summary>
        public string TriCertif
        {
            get { return _TriCertif; }
            set { _TriCertif = value; }
        }

        public string TriHeat
        {
            get { return _TriHeat; }
            set { _TriHeat = value; }
        }

        /// <summary>
        /// Initialised to empty so readers never see null unless a caller assigns it.
        /// </summary>
        string _TriCertif = string.Empty;
        string _TriHeat = string.Empty;

        /// <summary>
        /// Constructeur de la classe TrackingId_Row utilisé
        /// par la table TrackingId
        /// </summary>
        public TrackingId_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Constructeur de la classe TrackingId_Row utilisé lors
        /// de la création d'une nouvelle rangée
        /// </summary>
        public TrackingId_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// Override du SetDefaultValue; method Initialise les valeurs par defaut
        /// </summary>
        public override void SetDefaultValue()
        {
            // New rows start with the document flag at 0; the other columns keep whatever the base
            // Row supplies.
            TRI_DOC_FLG = 0;
        }
    }
}
