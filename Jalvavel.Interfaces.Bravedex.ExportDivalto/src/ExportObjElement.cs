/*
 * Holds one exported work record (date, operator, estimated duration, name, code, a true/false
 * type flag and a section) and turns it into text. IsValid decides whether the record can be
 * exported, and GetInvalidDataDescription gives a message for one that cannot. GetGroupingKey
 * builds a fixed-width key for combining records, and ToString writes the record as one line of
 * fields separated by "|$|".
 */
using System;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
#pragma warning disable CS1591
    #region Classe ExportObjElement

    /// <summary>
    /// Classe ExportObjElement
    /// </summary>
    class ExportObjElement
    {
        #region Fields

        private DateTime operationDate;
        private string operatorName;
        private double duration;
        private string dataName;
        private string dataCode;
        /// <summary>
        /// TRUE -> MDL
        /// FALSE -> PRJ
        /// </summary>
        private bool dataType;
        private string section;

        #endregion

        #region costruttore

        /// <summary>
        /// Metodo costruttore della classe ExportObjElement
        /// </summary>        
        public ExportObjElement()
        {
            // Every string starts empty rather than null so that the PadLeft and ToUpper calls in
            // GetGroupingKey and ToString work on a new object; a setter given null would make
            // those calls throw.
            OperationDate = DateTime.Now;
            OperatorName = string.Empty;
            Duration = 0;
            DataName = string.Empty;
            DataType = true;
            Section = string.Empty;
            DataCode = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Data operazione
        /// </summary>
        public DateTime OperationDate
        {
            get
            {
                return this.operationDate;
            }
            set
            {
                this.operationDate = value;
            }
        }

        /// <summary>
        /// Nome operatore
        /// </summary>
        public string OperatorName
        {
            get
            {
                return this.operatorName;
            }
            set
            {
                this.operatorName = value;
            }
        }

        /// <summary>
        /// Durata (stimata, utilizzata ai fini proRata in fase di completamento
        /// </summary>
        public double Duration
        {
            get
            {
                return this.duration;
            }
            set
            {
                this.duration = value;
            }
        }

        /// <summary>
        /// Nome del progetto o codice modello
        /// </summary>
        public string DataName
        {
            get
            {
                return this.dataName;
            }
            set
            {
                this.dataName = value;
            }
        }

        /// <summary>
        /// Codice del progetto (determinato dall\'associazione)
        /// </summary>
        public string DataCode
        {
            get
            {
                return this.dataCode;
            }
            set
            {
                this.dataCode = value;
            }
        }

        /// <summary>
        /// TRUE -> MDL FALSE -> PRJ
        /// </summary>
        public bool DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                this.dataType = value;
            }
        }

        /// <summary>
        /// Sezione
        /// </summary>
        public string Section
        {
            get
            {
                return this.section;
            }
            set
            {
                this.section = value;
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// A record is valid only when name, code and operator are all present, and the checks
        /// return false at the first one missing.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrEmpty(DataName) == true)
            {
                return false;
            }

            // A code of "0" counts as no code, so it is rejected just like an empty one.
            if (string.IsNullOrEmpty(DataCode) == true || DataCode == "0")
            {
                return false;
            }

            if (string.IsNullOrEmpty(OperatorName) == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only a missing operator gets its own message. In every other case the text names the
        /// item by its type label and DataName, e.g. "Codice modello: ABC" when DataType is true.
        /// </summary>
        public string GetInvalidDataDescription()
        {
            if (string.IsNullOrEmpty(OperatorName) == true)
            {
                return "Operatore non definito.";
            }

            // This uses the same labels as the field comment, where true stands for MDL.
            return     (DataType == true ? "Codice modello" : "Codice di progetto") 
                    + ": " 
                    + DataName;
        }

        /// <summary>
        /// The key keeps the time down to the second, so two records of the same day at different
        /// times never share a key. PadLeft right-aligns each part to a minimum width and does not
        /// cut longer values, e.g. an operator "AB" becomes 28 spaces followed by AB.
        /// </summary>
        public string GetGroupingKey()
        {
            return string.Format(@"{0}_{1}_{2}_{3}", OperationDate.ToString("yyyy-MM-dd HH:mm:ss"), OperatorName.PadLeft(30), DataName.PadLeft(30), Section.PadLeft(10));
        }

        public override string ToString()

        {
            // There are five placeholders, but DataName and DataCode are joined with the same
            // separator, so the line has six fields: the date without time, the operator in upper
            // case, the duration with two decimals in the current culture (1.5 gives "1.50" or
            // "1,50"), then name, code and section.
            return string.Format(@"{0}|$|{1}|$|{2}|$|{3}|$|{4}", OperationDate.ToString("yyyy-MM-dd"), OperatorName.ToUpper(), Duration.ToString("0.00"), DataName + @"|$|" + DataCode, Section);
        }

        #endregion
    }

    #endregion
#pragma warning restore CS1591
}
