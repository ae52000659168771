using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Api.Model;
using NormeLin;

namespace Jalvavel.Processes.Plm.Employee
{
    /// <summary>
    /// Arguments for <see cref="EmployeeReader"/>
    /// </summary>
    public class EmployeeReaderArgs
    {
        /// <summary>
        /// Id editada seleccionada.
        /// </summary>
        public int EmployeeId { get; set; }

        /// <summary>
        /// Matricula de Usuario
        /// </summary>
        public string EmployeeBadge { get; set; }

        /// <summary>
        /// Empleado
        /// </summary>
        public Jalvavel.Processes.Api.Model.Employee Employee { get; set; }

        /// <summary>
        /// Cargar Compañias
        /// </summary>
        public bool LoadCompanies { get; set; }

        /// <summary>
        /// Cargar Estaciones de trabajo
        /// </summary>
        public bool LoadWorkstations { get; set; }

        /// <summary>
        /// Cargar autorisaciones
        /// </summary>
        public bool LoadAuthorisations { get; set; }

        /// <summary>
        /// Filtrar Estaciones de trabajo
        /// </summary>
        public bool TestWorkstations { get; set; }

        /// <summary>
        /// Id de compañía.
        /// </summary>
        public int CpyId { get; set; }

        /// <summary>
        /// Id de estación de trabajo.
        /// </summary>
        public int WsId { get; set; }

        /// <summary>
        /// Lectura por matricula como propiedad de usuario o por PSR.
        /// </summary>
        public EmployeeReaderBadgeMode BadgeMode { get; set; }

        /// <summary>
        /// Conexión
        /// </summary>
        public ConnectionFlavorBase CnxObject { get; set; }

        /// <summary>
        /// Modo de carga de compañias.
        /// </summary>
        public CompanyLoadingLevel CompanyLoadingLevel { get; set; }
    }
}
