using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
    }
}
