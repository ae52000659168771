using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Utils;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
    }
}
