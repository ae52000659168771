using Jalvavel.Interfaces.SollaVio.API.Feedback.Export;
using Jalvavel.Interfaces.SollaVio.API.Exceptions;
using Jalvavel.Interfaces.SollaVio.API.FabJob.Import;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using Jalvavel.Interfaces.SollaVio.API.Requ;
using Jalvavel.Interfaces.SollaVio.API.Data;
using Jalvavel.Interfaces.SollaVio.API.Data.Sorting;
using Jalvavel.Interfaces.SollaVio.API.Data.Paging;
using Jalvavel.Interfaces.SollaVio.API.Data.Filters;

namespace Jalvavel.Interfaces.SollaVio.API
{
}
