using System.Xml.Serialization;

using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Applications;

using AgiModels;

namespace Jalvavel.Solrozo.V310
{
 internal partial class AgiExporter : AgiApplication
 {
 }
}
