using System.Linq;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Collection of <see cref="Contract"/>s available in <see cref="Cam3D"/>.
/// </summary>
public class Contracts : Cam3DItem<Contract>
{

    public Contracts() : base()
    {
    }

    public Contract? GetByName(string contractName)
    {
        // The match ignores case; a contract with a null Name makes this throw.
        return this.FirstOrDefault(m => m.Name.ToUpper() == contractName?.ToUpper());
    }
}
