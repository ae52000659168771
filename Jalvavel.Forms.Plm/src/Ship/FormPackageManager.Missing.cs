// The parameterless constructor of the package screen's manager, which its other constructor and the shipping screens call, and that no piece holds.
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Package;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormPackageManager
    {
        /// <summary>
        /// Written piece (no piece holds it): sets the lock on the package table, as the part's other screen managers
        /// do in theirs. The status-manager and still-in-stock flags that the build's constructor set (from sources
        /// in no part) keep their default, false: no destock is offered after a status change.
        /// </summary>
        public FormPackageManager()
        {
            LockStandard = new LockStandard(Name, Package_Table.Name);
        }
    }
}
