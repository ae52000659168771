/*
 * A plain list of Tooling objects, filled by Part.GetToolings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    public class Toolings : List<Tooling>
    {

    }
}
