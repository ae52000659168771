using Jalvavel.Solrozo.Base.Applications;

namespace Jalvavel.Solrozo.V35
{
	internal partial class AgiExporter : AgiApplication
	{
	}
}
