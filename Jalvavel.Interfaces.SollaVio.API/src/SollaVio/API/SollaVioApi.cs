using Jalvavel.Interfaces.SollaVio.API.Feedback.Export;
using Jalvavel.Interfaces.SollaVio.API.FabJob.Import;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using Jalvavel.Interfaces.SollaVio.API.Requ;

namespace Jalvavel.Interfaces.SollaVio.API
{
}
