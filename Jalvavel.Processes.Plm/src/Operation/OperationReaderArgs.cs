using ValvoNia.Base.Enums;
using NormeLin;
using System;

namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Fonction : Parametres d'entree pour le processus de récupération des operations.
    /// </summary>
    public class OperationReaderArgs
    {
        #region Properties

        /// <summary>
        /// Operation Id
        /// </summary>
        public Int32 OperationId { get; set; }

        /// <summary>
        /// Employé
        /// </summary>
        public Int32 EmployeeId { get; set; }

        /// <summary>
        /// Poste
        /// </summary>
        public Int32 WsId { get; set; }

        /// <summary>
        /// Début de fenêtre
        /// </summary>
        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// Fin de fenêtre
        /// </summary>
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// OperationStatus
        /// </summary>
        public OperationStatus? OperationStatus { get; set; }

        /// <summary>
        /// Connexion à la base de données
        /// </summary>
        public ConnectionFlavorBase CnxObject { get; set; }
        #endregion
    }
}
