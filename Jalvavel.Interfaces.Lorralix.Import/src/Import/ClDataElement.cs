using System;
using ValvoNia.Base.Extensions;
namespace Jalvavel.Interfaces.Lorralix.Import
{
    /// <summary>
    /// ligne de composant lue dans le fichier d'import
    /// </summary>
    internal class ClDataElement
    {
        #region Fields
        public string dataComNam;
        public string dataPceNam;
        public string dataComSrc;
        public int dataPceQty;
        /// <summary>
        /// The identifier fields are not set from the file; they stay 0 until filled elsewhere.
        /// </summary>
        public int dataComSrcId;
        public int dataDwgId;
        public int dataAssId;
        public int dataPceId;
        #endregion

        #region Methods
        /// <summary>
        /// constructeur
        /// </summary>
        public ClDataElement()
        {
            Reset();
        }

        /// <summary>
        /// remet les valeurs a zero
        /// </summary>
        private void Reset()
        {
            dataComNam = string.Empty;
            dataPceNam = string.Empty;
            dataComSrc = string.Empty;
            dataPceQty = 0;
            dataComSrcId = 0;
            dataDwgId = 0;
            dataAssId = 0;
            dataPceId = 0;
        }

        /// <summary>
        /// charge les valeurs depuis une ligne du fichier (4 colonnes separees par ';')
        /// </summary>
        /// <returns>true si la ligne est valide</returns>
        public bool LoadData(string strRow)
        {
            // Clearing first means a rejected row never keeps values from the previous line.
            Reset();
            // Exactly four fields are required; a trailing ';' yields five and rejects the row.
            string[] values = strRow.Split(';');
            if (values.Length != 4)
                return false;
            dataComNam = values[0].Trim();
            dataPceNam = values[1].Trim();
            dataComSrc = values[2].Trim();
            // A quantity that is not an integer becomes 0 and is rejected below, so "2.5" or "abc"
            // both fail.
            dataPceQty = ObjectExtensions.ToInt32(values[3], 0);
            // Every text field must be non-empty after trimming and the quantity must be at least
            // 1.
            if (string.IsNullOrEmpty(dataComNam))
                return false;
            if (string.IsNullOrEmpty(dataPceNam))
                return false;
            if (string.IsNullOrEmpty(dataComSrc))
                return false;
            if (dataPceQty <= 0)
                return false;
            return true;
        }
        #endregion
    }
}
