/*
 * Holds the inputs for a day duration request: the kind of information, the employee, the
 * workstation, the day and the database connection. All are plain read-write properties with no
 * validation.
 */
using NormeLin;
using System;

namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Parametres d'entree pour la recuperations des durees d'operations.
    /// </summary>
    class OperationInfoReaderArgs
    {
        #region Members

        /// <summary>
        /// Type d'information.
        /// </summary>
        OperationInfoRequired _infoRequired;

        /// <summary>
        /// Defaults to 0 when never set, and is passed unchanged to the duration query.
        /// </summary>
        Int32 _employeeId;

        Int32 _wsId;

        /// <summary>
        /// Initialised to DateTime.Today by the constructor, so it holds midnight of the current
        /// local date unless the caller sets it.
        /// </summary>
        DateTime _day;
        /// <summary>
        /// Connexion à la base de données
        /// </summary>
        ConnectionFlavorBase _cnxObject;

        #endregion

        #region Properties

        /// <summary>
        /// Type d'information.
        /// </summary>
        public OperationInfoRequired InfoRequired
        {
            get
            {
                return _infoRequired;
            }
            set
            {
                _infoRequired = value;
            }
        }
        public Int32 EmployeeId
        {
            get
            {
                return _employeeId;
            }
            set
            {
                _employeeId = value;
            }
        }

        public Int32 WsId
        {
            get
            {
                return _wsId;
            }
            set
            {
                _wsId = value;
            }
        }

        public DateTime Day
        {
            get
            {
                return _day;
            }
            set
            {
                _day = value;
            }
        }
        /// <summary>
        /// Connexion à la base de données
        /// </summary>
        public ConnectionFlavorBase CnxObject
        {
            get
            {
                return _cnxObject;
            }
            set
            {
                _cnxObject = value;
            }
        }

        #endregion properties
        #region Public method

        /// <summary>
        /// Ctor
        /// </summary>
        public OperationInfoReaderArgs()
        {
            // Only Day gets a default here. The enum, the two identifiers and the connection keep
            // their type defaults, so CnxObject is null until it is set.
            Day = DateTime.Today;

        }
        #endregion
    }
}
