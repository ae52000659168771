/*
 * Delegate shapes for MaterialData and AGI events. IAgiApplication's events pass the AGI file path
 * and its MaterialData, and after a read they also pass the PlateNesting list.
 */
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public delegate void MaterialDataEventHandler(MaterialData materialData);
    public delegate void AgiFileEventHandler(string agiFilePath, MaterialData materialData);
    public delegate void AgiFileExEventHandler(string agiFilePath, MaterialData materialData, List<PlateNesting> plateNestings);

}
