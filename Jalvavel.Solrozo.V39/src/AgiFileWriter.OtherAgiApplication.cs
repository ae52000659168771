using Jalvavel.Solrozo.Base.Applications;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {
    }
}
