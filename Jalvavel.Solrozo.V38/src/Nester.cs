using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;
using System.ComponentModel.Composition;

namespace Jalvavel.Solrozo.V38
{
    /// <summary>
    ///  .. Solrozo Nester 控制程序
    /// </summary>
    [Export(typeof(NesterApplication))]
    internal class Nester : NesterApplication
    {
        /// <summary>
        /// Nester执行名称
        /// </summary>
        public override string ExeName => ResourceStrings.LookupString(21260);

        /// <summary>
        /// SolrozoCut版本
        /// </summary>
        public override ActcutVersion Version => ActcutVersion.Actcut38;
    }
}
