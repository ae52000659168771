using System.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Certificate
{
    /// <summary>
    /// Fournit les informations concernant un certificat
    /// </summary>

    [System.Diagnostics.DebuggerDisplay("CRT_ID={this.CRT_ID}, CRT_NUMBER={this.CRT_NUMBER}")]
    public class Certificate_Row : Row
    {

        /// <summary>
        /// Identifiant certificat
        /// Pk
        /// CRT_ID
        /// </summary>
        public object CRT_ID
        {
            // Getter and setter use separate key calls; both must resolve to the same column or
            // writes will not be seen on read.
            get
            {
                return this[ed.azm(447070)];
            }

            set
            {
                this[ed.azm(447009)] = value;
            }
        }

        /// <summary>
        /// Date d'expiration
        /// CRT_DATE_EXP
        /// </summary>
        public object CRT_DATE_EXP
        {
            // Holds the raw column value, so it can be DBNull when no expiry date is stored; cast
            // only after checking.
            get
            {
                return this[ed.azm(447467)];
            }

            set
            {
                this[ed.azm(447476)] = value;
            }
        }

        /// <summary>
        /// Date de controle
        /// CRT_DATE_CTRL
        /// </summary>
        public object CRT_DATE_CTRL
        {
            get
            {
                return this[ed.azm(447425)];
            }

            set
            {
                this[ed.azm(447443)] = value;
            }
        }

        /// <summary>
        /// Numéro de certificat
        /// CRT_NUMBER
        /// </summary>
        public object CRT_NUMBER
        {
            get
            {
                return this[ed.azm(447453)];
            }

            set
            {
                this[ed.azm(447400)] = value;
            }
        }

        /// <summary>
        /// Identifiant de l'entreprise qui fournit matériel et certificat
        /// SUP_ID
        /// </summary>
        public object SUP_ID
        {
            get
            {
                return this[ed.azm(447415)];
            }

            set
            {
                this[ed.azm(447422)] = value;
            }
        }

        /// <summary>
        /// Flag que le certificat est attaché au document
        /// CRT_DOC_FLG
        /// </summary>
        public object CRT_DOC_FLG
        {
            // Stored as a raw object; compare it with the database flag value, not as a C# bool,
            // unless the column is known to be bit.
            get
            {
                return this[ed.azm(447375)];
            }

            set
            {
                this[ed.azm(447387)] = value;
            }
        }

        /// <summary>
        /// Identifiant type de certificat
        /// CRT_TYPE
        /// </summary>
        public object CRT_TYPE
        {
            get
            {
                return this[ed.azm(447335)];
            }

            set
            {
                this[ed.azm(447301)] = value;
            }
        }

        /// <summary>
        /// Identifiant 
        /// CTY_ID
        /// </summary>
        public object CTY_ID
        {
            get
            {
                return this[ed.azm(446508)];
            }

            set
            {
                this[ed.azm(452211)] = value;
            }
        }

        /// <summary>
        /// Nom du sup
        /// SUP_NAM
        /// </summary>
        public object SUP_NAM
        {
            // These read-only columns exist only when the query joins them; if the column is
            // absent, the getter returns an empty string instead of throwing.
            get
            {
                if (base.ContainProperty( ed.azm( 452218)))
                    return this[ed.azm(452218)];
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// D'escritpion du sup
        /// SUP_DES
        /// </summary>
        public object SUP_DES
        {
            get
            {
                if (base.ContainProperty( ed.azm( 452162)))
                    return this[ed.azm(452162)];
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Identifiant de l'entreprise
        /// Peut-être utilisé dans les jointures
        /// </summary>
        public object CPY_ID
        {
            // If the column is absent this returns an empty string, not a number, so converting it
            // to an int fails unless the column was checked first.
            get
            {
                if (base.ContainProperty( ed.azm( 452186)))
                    return this[ed.azm(452186)];
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Filled only by the query used in GetWithNbTrackings; rows from other loads return an
        /// empty string here.
        /// </summary>
        public object NbTrackings
        {
            get
            {
                if ( base.ContainProperty( ed.azm( 452106)))
                    return this[ed.azm(452106)];
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Present only when the query returns the type label; otherwise this returns an empty
        /// string.
        /// </summary>
        public object CertificateTypeText
        {
            get
            {
                if ( base.ContainProperty( ed.azm( 452118)))
                    return this[ed.azm(452118)];
                else
                    return string.Empty;
            }
        }


        /// <summary>
        /// Constructeur normal, utilise la datatatable passée en paramètre
        /// </summary>
        /// <param name="dtRow">DataRow.</param>
        public Certificate_Row(DataRow dtRow):base(dtRow)
            // C'est le row de la DataTable qui a été passé en argument qui nous interesse.
        {
        }

        /// <summary>
        /// Utilisé uniquement pour le NewCurrentRow de la table
        /// </summary>
        /// <param name="dt">DataTable.</param>
        public Certificate_Row(DataTable dt):base(dt)
            // Nous voulon un row sur la structure de la table en argument.
            // Cela sera utilisé uniquement pour la fonction NewCurrentRow de la table.
        {
        }

        /// <summary>
        /// Deliberately empty: new rows get no preset values, so every required column must be
        /// assigned before Save.
        /// </summary>
        public override void SetDefaultValue()            
        {

        }
    }
}
