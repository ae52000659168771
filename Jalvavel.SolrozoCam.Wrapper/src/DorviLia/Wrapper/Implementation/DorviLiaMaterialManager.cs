/*
 * An internal front for the shared material manager from DorviLiaManager. It holds the manager in
 * a static field that each construction replaces. The context property and the material lookup
 * forward to it.
 */
using Jalvavel.DorviLia.Wrapper.Interface;
using Jalvavel.DorviLia.Wrapper.InterfaceDorviLia;

namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    internal class DorviLiaMaterialManager : DorviLiaBase, IDorviLiaMaterialManager
    {
        static IDorviLiaMaterialManager _instance;

        public IDorviLiaContext DorviLiaContext
        {
            get { return _instance?.DorviLiaContext ?? null; }
            set { if (_instance != null) _instance.DorviLiaContext = value; }
        }

        public DorviLiaMaterialManager()
        {
            _instance = DorviLiaManager.GetDorviLiaMaterialManagerInstance();
        }

        public DorviLiaMaterialManager(IDorviLiaContext dorviLiaContext) : this()
        {
            _instance.DorviLiaContext = dorviLiaContext;
        }

        public IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create = true, bool approx = false)
        {
            // The create and approx flags default to true and false and are passed on unchanged. A
            // null result can come from the lookup itself or from a missing shared instance.
            return _instance?.FindMaterialFromGradeAndThickness(gradeName, pceThickNess, create, approx) ?? null;
        }
    }
}
