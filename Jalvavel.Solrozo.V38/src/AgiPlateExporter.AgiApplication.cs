using Jalvavel.Solrozo.Base.Applications;

namespace Jalvavel.Solrozo.V38 {
	partial class AgiPlateExporter : AgiApplication {
	}
}
