using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;
using System.ComponentModel.Composition;

namespace Jalvavel.Solrozo.V38
{
    /// <summary>
    /// 刀路程序
    /// </summary>
    [Export(typeof(PathFinderApplication))]
    internal class Pathfinder : PathFinderApplication
    {
        /// <summary>
        /// 执行文件名
        /// </summary>
        public override string ExeName => ResourceStrings.LookupString(21348);


        /// <summary>
        /// 版本号
        /// </summary>
        public override ActcutVersion Version => ActcutVersion.Actcut38;
    }
}
