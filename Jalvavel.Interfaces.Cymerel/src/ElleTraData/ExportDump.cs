#region Using directives


using Newtonsoft.Json;

using Jalvavel.Interfaces.Cymerel.ExportData;
#endregion

namespace Jalvavel.Interfaces.Cymerel.ElleTraData {
}
