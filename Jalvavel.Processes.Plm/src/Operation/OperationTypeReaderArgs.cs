using ValvoNia.Base.Enums;
using NormeLin;
using System;

namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Fonction : Parametres d'entree pour le processus de récupération des types d'operations.
    /// </summary>
    public class OperationTypeReaderArgs
    {
        #region Properties

        /// <summary>
        /// Operation type Id
        /// </summary>
        public Int32 OperationTypeId { get; set; }

        /// <summary>
        /// Only Enabled
        /// </summary>
        public bool OnlyEnabled { get; set; }

        /// <summary>
        /// Test Enabled Operation Type
        /// </summary>
        public bool TestEnabledOperationType { get; set; }


        #endregion
    }
}
