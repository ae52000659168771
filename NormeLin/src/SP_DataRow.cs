using System.Collections.Generic;
using System.Data;

namespace NormeLin
{
    /// <summary>
    /// Classe de base des datarow
    /// </summary>
    public class SP_DataRow : DataRow
    {
        #region Attribut
        /// <summary>
        /// Links this data row to its business Row object; stays null until assigned.
        /// </summary>
        Row row;

        public Row Row
        {
            get { return row; }
            set { row = value; }
        }
        #endregion
        /// <summary>
        /// Per-row key/value store kept outside the table columns, so it is never saved with the
        /// row.
        /// </summary>
        Dictionary<string, object> metaData = new Dictionary<string, object>();
        #region constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="builder"></param>
        public SP_DataRow(DataRowBuilder builder)
            : base(builder)
        {
        }
        #endregion
        
        #region Méthode metadata
        /// <summary>
        /// Retourne si oui ou non le couple cle valeur existe
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool HaveMetaData(string key)
        {
            return metaData.ContainsKey(key);
        }

        /// <summary>
        /// Retourne la valeur correspondant a la cle
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetMetaData(string key)
        {
            // Throws KeyNotFoundException for an unknown key; check HaveMetaData first.
            return metaData[key];
        }

        /// <summary>
        /// Place une valeur dans le couple cle valeur
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetMetaData(string key, object value)
        {
            // Adds the key or replaces its existing value.
            metaData[key] = value;
        }
        #endregion
    }
}
