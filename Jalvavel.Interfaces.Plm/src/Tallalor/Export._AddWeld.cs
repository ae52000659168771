/*
 * Turns the welds of an assembly that touch a given part into weld records on that part's
 * accessory item, one record for each curve of a weld's above and below paths. AddWeld builds each
 * record, and this method then numbers it using a dictionary of composite string keys that
 * persists across calls. A weld met again through its other part reuses its weld number, while
 * each part-and-curve combination gets its own unique id. After the welds are added, the accessory
 * item may take a parent key read from the same dictionary under the partner part's key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using NormeLin.Plm;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Xml;
using System.Xml.XPath;
using Ionic.Zip;
using ValvoNia.Cad.Geometry;
using Newtonsoft.Json;
using System.Linq.Expressions;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public partial class Export : IProjectExport
    {

        /// <summary>
        /// Last weld number handed out; it is incremented before use. Here it numbers welds per
        /// assembly, assembly item and weld.
        /// </summary>
        private int laserCuttingEntitiesCount;
        /// <summary>
        /// Last unique id handed out, one per part, part item, weld index and curve index key.
        /// </summary>
        private int weldingEntitiesCount;
        /// <summary>
        /// Maps composite keys to assigned numbers and holds both weld keys and curve keys; it is
        /// also read with part keys to set ParentKey. It must exist before _AddWeld runs, since
        /// ContainsKey on a null dictionary throws.
        /// </summary>
        private Dictionary<string, int> weldingEntitiesIdBook;


        /// <summary>
        /// All six arguments must be non-null or ArgumentNullException is thrown; if the assembly
        /// has no toolings or no welds, nothing is added.
        /// </summary>
        private void _AddWeld(TAccessoryItem accessoryXItem, TAssemblyItem assemblyXItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
        {
            if (accessoryXItem == null)
                throw new ArgumentNullException("accessoryXItem");
            if (assemblyXItem == null)
                throw new ArgumentNullException("assemblyItem");
            if (assembly == null)
                throw new ArgumentNullException("assembly");
            if (assemblyItem == null)
                throw new ArgumentNullException("assemblyItem");
            if (part == null)
                throw new ArgumentNullException("part");
            if (partItem == null)
                throw new ArgumentNullException("partItem");
            var toolings = assembly.GetToolings();
            if (toolings != null && toolings.Count > 0)
            {
                var assemblyWelds = assembly.GetToolings().Welds;
                if (assemblyWelds != null && assemblyWelds.Count > 0)
                {
                    // Keeps welds with the part on either side, so a weld joining two parts is
                    // visited once from each part's call.
                    var welds = assembly.GetToolings().Welds.Where(x => x.MainPartId == part.Id || x.SecondaryPartId == part.Id).ToList();
                    if (welds != null && welds.Count > 0)
                    {
                        for (var i = 0; i < welds.Count; i++)
                        {
                            var weld = welds[i];
                            if (weld.AbovePath != null && weld.AbovePath.Curves != null && weld.AbovePath.Curves.Count > 0)
                            {
                                // Curves of the above path are exported only when AboveLine is
                                // also set; the true argument passed to AddWeld marks them as
                                // above.
                                if (weld.AboveLine != null)
                                {
                                    for (var j = 0; j < weld.AbovePath.Curves.Count; j++)
                                    {
                                        var curve = weld.AbovePath.Curves[j];
                                        var toolingXWeld = AddWeld(accessoryXItem, assemblyXItem, assembly, assemblyItem, part, partItem, weld, curve, true);
                                        // A curve for which AddWeld returns null uses no
                                        // number from either counter.
                                        if (toolingXWeld != null)
                                        {
                                            // The weld key leaves out part and curve, so both
                                            // parts of a weld and all its curves share one
                                            // WeldNumber. For example, with the counter at 0 the
                                            // first weld seen gets 1, and later curves and the
                                            // partner part's call find the key and reuse 1.
                                            var assemItemWeldKey = assembly.Key + spDelimiter3 + assemblyItem.Key + spDelimiter3 + weld.Key;
                                            // The curve key adds part, part item, the weld's index
                                            // i in this part's filtered list, and the curve index
                                            // j. Above joins i and j with spDelimiter2 and below
                                            // with spDelimiter4, which keeps their ids apart. For
                                            // example, two above curves with the id counter at 0
                                            // get UniqueIds 1 and 2.
                                            var assemItemPartWeldKey = assembly.Key + spDelimiter3 + assemblyItem.Key + spDelimiter3 + part.Key + spDelimiter3 + partItem.Key + spDelimiter3 + weld.Key + spDelimiter3 + i.ToString() + spDelimiter2 + j.ToString();
                                            if (!weldingEntitiesIdBook.ContainsKey(assemItemWeldKey))
                                                weldingEntitiesIdBook.Add(assemItemWeldKey, ++laserCuttingEntitiesCount);
                                            toolingXWeld.WeldNumber = weldingEntitiesIdBook[assemItemWeldKey];
                                            if (!weldingEntitiesIdBook.ContainsKey(assemItemPartWeldKey))
                                                weldingEntitiesIdBook.Add(assemItemPartWeldKey, ++weldingEntitiesCount);
                                            toolingXWeld.UniqueId = weldingEntitiesIdBook[assemItemPartWeldKey];
                                            // Name is the unique id written as text.
                                            toolingXWeld.Name = weldingEntitiesIdBook[assemItemPartWeldKey].ToString();
                                            accessoryXItem.Welds.Add(toolingXWeld);
                                        }
                                    }
                                }
                            }
                            if (weld.BelowPath != null && weld.BelowPath.Curves != null && weld.BelowPath.Curves.Count > 0)
                            {
                                if (weld.BelowLine != null)
                                {
                                    for (var j = 0; j < weld.BelowPath.Curves.Count; j++)
                                    {
                                        var curve = weld.BelowPath.Curves[j];
                                        // The false argument marks the below side; numbering here
                                        // follows the above branch except for the delimiter in the
                                        // curve key.
                                        var toolingXWeld = AddWeld(accessoryXItem, assemblyXItem, assembly, assemblyItem, part, partItem, weld, curve, false);
                                        if (toolingXWeld != null)
                                        {
                                            var assemItemWeldKey = assembly.Key + spDelimiter3 + assemblyItem.Key + spDelimiter3 + weld.Key;
                                            var assemItemPartWeldKey = assembly.Key + spDelimiter3 + assemblyItem.Key + spDelimiter3 + part.Key + spDelimiter3 + partItem.Key + spDelimiter3 + weld.Key + spDelimiter3 + i.ToString() + spDelimiter4 + j.ToString();
                                            if (!weldingEntitiesIdBook.ContainsKey(assemItemWeldKey))
                                                weldingEntitiesIdBook.Add(assemItemWeldKey, ++laserCuttingEntitiesCount);
                                            toolingXWeld.WeldNumber = weldingEntitiesIdBook[assemItemWeldKey];
                                            if (!weldingEntitiesIdBook.ContainsKey(assemItemPartWeldKey))
                                                weldingEntitiesIdBook.Add(assemItemPartWeldKey, ++weldingEntitiesCount);
                                            toolingXWeld.UniqueId = weldingEntitiesIdBook[assemItemPartWeldKey];
                                            toolingXWeld.Name = weldingEntitiesIdBook[assemItemPartWeldKey].ToString();
                                            accessoryXItem.Welds.Add(toolingXWeld);
                                        }
                                    }
                                }
                            }
                        }
                        // The parent lookup runs only when no matching weld has PartIdRef set, and
                        // it then looks only at the first matching weld.
                        var welds2 = welds.Where(x => x.PartIdRef != null).ToList();
                        if (welds2 != null && welds2.Count == 0)
                        {
                            var weld2 = welds.FirstOrDefault();
                            if (weld2 != null)
                            {
                                PartItem refPartItem = null;
                                // Picks the part item on the other side of the weld from the
                                // current part.
                                if (weld2.MainPartId == part.Id)
                                    refPartItem = weld2.GetSecondaryPartItem();
                                else if (weld2.SecondaryPartId == part.Id)
                                    refPartItem = weld2.GetMainPartItem();
                                if (refPartItem != null)
                                {
                                    // Key of the partner part and its part item; if no number is
                                    // stored under it, ParentKey is left unchanged.
                                    string assemItemPartKey = refPartItem.GetPart().Key + spDelimiter3 + refPartItem.Key;
                                    if (weldingEntitiesIdBook.ContainsKey(assemItemPartKey))
                                    {
                                        accessoryXItem.ParentKey = weldingEntitiesIdBook[assemItemPartKey];
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
