using ElnoRa.Data;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin.Base;
using Jalvavel.Forms;
using Jalvavel.Interfaces.SollaVio.API.FabJob.Import;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using Jalvavel.Interfaces.SollaVio.API.Requ;

using SpSolrozo = Jalvavel.Solrozo.Base;

namespace Jalvavel.Interfaces.SollaVio.API.FabCAD.Assemblies
{
	#region FabAssemblyList

#region ---- FormFabAssemblyList.Designer.cs ----
namespace FabCAD.FabJob.Assemblies
{
}
#endregion	

#region ---- FormFabAssemblyList.cs ----
namespace FabCAD.FabJob.Assemblies
{
	
}
#endregion

#region ---- FormFabAssemblyListManager.cs ----
namespace FabCAD.FabJob.Assemblies
{
	
}
#endregion

#endregion FabAssemblyList

	#region FormBaseAssembly

#region ---- FormBaseAssembly.Designer.cs ----
namespace FabCAD.FabJob.Assemblies
{

}
#endregion

#region ---- FormBaseAssembly.cs ----
namespace FabCAD.FabJob.Assemblies
{

}
#endregion

#region ---- FormBaseAssemblyManager.cs ----
namespace FabCAD.FabJob.Assemblies
{

}

#endregion

#endregion FormBaseAssembly

	#region FormImportDocumentStructure

#region ---- FormImportDocumentStructure.Designer.cs ----
namespace FabCAD.FabJob.Assemblies
{

}
#endregion

#region ---- FormImportDocumentStructure.cs ----
namespace FabCAD.FabJob.Assemblies
{

}
#endregion

#region ---- FormImportDocumentStructureManager.cs ----
namespace FabCAD.FabJob.Assemblies
{

}
#endregion

#endregion FormImportDocumentStructure

	#region FormFabAssemblyDetails_Import

#region ---- FormFabAssemblyDetails_Import.Designer.cs ----
namespace FabCAD.FabJob.Assemblies
{

}
#endregion

#region ---- FormFabAssemblyDetails_Import.cs ----

namespace FabCAD.FabJob.Assemblies
{
	
}
#endregion

#region ---- FormFabAssemblyDetails_ImportManager.cs ----

namespace FabCAD.FabJob.Assemblies
{

}
#endregion

#endregion FormFabAssemblyDetails_Import

}
