/*
 * Implements IScopeContext by storing the four values passed to its constructor and returning them
 * from read-only properties.
 */
namespace GarteVia.Cn.API
{
    public class ScopeContext<T> : IScopeContext<T>
    {
        private Jalvavel.Logic.Objects.IDbParams dbParams;
        private IContributor contributor;
        private Jalvavel.Logic.Services.WorkUnit.IWorkUnitService workUnitService;
        private T service;

        public Jalvavel.Logic.Objects.IDbParams DbParams { get { return this.dbParams; } }
        public IContributor Contributor { get { return this.contributor; } }
        public Jalvavel.Logic.Services.WorkUnit.IWorkUnitService WorkUnitService { get { return this.workUnitService; } }
        public T Service { get { return this.service; } }


        /// <summary>
        /// The fields are set only here, so a context never changes after it is built. There are no
        /// null checks, so each property returns exactly what was passed, null included.
        /// </summary>
        public ScopeContext(Jalvavel.Logic.Objects.IDbParams dbParams, IContributor contributor, Jalvavel.Logic.Services.WorkUnit.IWorkUnitService workUnitService, T service)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.workUnitService = workUnitService;
            this.service = service;
        }
    }
}
