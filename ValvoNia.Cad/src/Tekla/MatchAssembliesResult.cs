/*
 * Groups the assemblies of a Cam3D project structure into candidate sets that can be treated as
 * the same assembly. MatchAssemblies drives the work. It first runs part matching through the
 * MatchPartsResult, then calls MatchAssembliesProperties to key numbered assemblies by their
 * upper-cased Number and to collect uniquely named unnumbered ones. Finally it splits off any
 * group member whose parts disagree, by number or by name, with the group's first assembly.
 * Split-off members go under a Number_Name key, the unnumbered sets are merged in last, and
 * problems are reported through the status callback and the console.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ValvoNia.Base;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Tekla.Import;

namespace ValvoNia.Cad.Tekla
{
    public class MatchAssembliesResult
    {
        private Cam3D.Cam3D _cam3D;
        private MatchPartsResult _matchPartsResult;
        /// <summary>
        /// Final grouping, keyed by upper-cased Number, by Number_Name for split-off assemblies, or
        /// by Name for unnumbered ones; it is replaced on each MatchAssemblies call.
        /// </summary>
        private Dictionary<string, List<Assembly>> _dtMatchAssemblies;
        /// <summary>
        /// Unnumbered assemblies keyed by Name, filled by MatchAssembliesProperties and merged into
        /// the final grouping by MatchAssemblies.
        /// </summary>
        private Dictionary<string, List<Assembly>> _noMatchAssemblies;
        private Cam3D.Cam3D cam3D;

        public Cam3D.Cam3D Cam3D { get => _cam3D; set => _cam3D = value; }
        public MatchPartsResult MatchPartsResult { get => _matchPartsResult; set => _matchPartsResult = value; }
        public Dictionary<string, List<Assembly>> GroupedAssemblies { get => _dtMatchAssemblies; set => _dtMatchAssemblies = value; }

        public MatchAssembliesResult()
        {
            _matchPartsResult = new MatchPartsResult(_cam3D);
            _cam3D = new Cam3D.Cam3D();
        }

        /// <summary>
        /// The same Cam3D instance is shared with the part matcher.
        /// </summary>
        public MatchAssembliesResult(Cam3D.Cam3D cam3D)
        {
            _cam3D = cam3D;
            _matchPartsResult = new MatchPartsResult(_cam3D);
        }

        /// <summary>
        /// Returns false, with an empty groupedAssemblies, when the project has no assemblies or no
        /// numbered assembly with parts; otherwise it returns true. Assemblies without parts are
        /// ignored throughout, and the unnumbered result goes to _noMatchAssemblies rather than to
        /// the out dictionary.
        /// </summary>
        public bool MatchAssembliesProperties(TeklaCam3DImportOptions options, Action<string, string> statusUpdater, out Dictionary<string, List<Assembly>> groupedAssemblies)
        {
            groupedAssemblies = new Dictionary<string, List<Assembly>>();
            _noMatchAssemblies = new Dictionary<string, List<Assembly>>();

            Assemblies assemblies = _cam3D?.ProjectStructure?.Assemblies;

            if (assemblies == null || assemblies.Count == 0)
            {
                return false;
            }

            // 1. Find Assemblies that have a Number property
            var groupMarkAssmbs =
                assemblies
                .Where(a => a.GetParts().Count > 0 && !string.IsNullOrEmpty(a.Number))
                .GroupBy(a => new { Number = a.Number.ToUpperInvariant(), PartsCount = a.GetParts().Count })
                .ToDictionary(group => group.Key, group => group.ToList());

            // 1.5 find Assemblies that have no Number, by their Name
            var assmbNames =
                assemblies
                .Where(a => a.GetParts().Count > 0 && string.IsNullOrEmpty(a.Number))
                .GroupBy(a => new { a.Name, PartsCount = a.GetParts().Count })
                .ToDictionary(group => group.Key, group => group.ToList());

            // 2. Check for duplicate Number strings value in Mark parameter
            var groupDupMarks =
                assemblies
                .Where(a => a.GetParts().Count > 0 && !string.IsNullOrEmpty(a.Number))
                .GroupBy(a => a.Number.ToUpperInvariant())
                .Where(g => g.Select(x => x.Number).Distinct(StringComparer.Ordinal).Count() > 1);

            // Each group here holds marks that are equal ignoring case but spelled differently,
            // e.g. 'A1' and 'a1'. Every assembly in such a group is reported, and these assemblies
            // still fall into the same upper-cased group below.
            foreach (var group in groupDupMarks)
            {
                foreach (var assembly in group.ToList())
                {
                    statusUpdater?.Invoke("", $"{Traduction.TradWord("Position")} en double {Traduction.TradWord("pour l'assemblage")} '{assembly.Number} : {assembly.Name}'");
                }
            }

            //break down if groupMarkAssmbs is null
            if (groupMarkAssmbs == null)
            {
                return false;
            }

            //Group the numbered assemblies by their Number
            foreach (var assmbGrp in groupMarkAssmbs)
            {
                string number = assmbGrp.Key.Number.ToString();

                // A number stays one group only when all its assemblies share one parts count, or
                // when ForceTheMatch merges the differing counts. Example: 'B2' on assemblies with
                // 3 and 4 parts gives two keys in groupMarkAssmbs, so Count is 2 and each assembly
                // goes under its own 'B2_<Name>' key, using the Number's original casing.
                if (options.ForceTheMatch || groupMarkAssmbs.Count(g => g.Key.Number == assmbGrp.Key.Number) == 1)
                {
                    if (!groupedAssemblies.ContainsKey(number))
                    {
                        groupedAssemblies[number] = new List<Assembly>();
                    }
                    groupedAssemblies[number].AddRange(assmbGrp.Value);
                }
                else
                {
                    foreach (var assembly in assmbGrp.Value)
                    {
                        string key = assembly.Number + "_" + assembly.Name;
                        if (!groupedAssemblies.ContainsKey(key))
                        {
                            groupedAssemblies[key] = new List<Assembly>();
                        }
                        groupedAssemblies[key].Add(assembly);
                    }
                }
            }

            // With no numbered group, the unnumbered assemblies are not considered either.
            if (groupedAssemblies.Count < 1)
            {
                return false;
            }
            else
            {
                //now add the non matching assemblies that are unique inside this dictionary
                if (assmbNames != null && assmbNames.Count > 0)
                {
                    foreach (var assmbGrp in assmbNames)
                    {
                        string name = assmbGrp.Key.Name.ToString();

                        // Names that occur with more than one parts count are left out entirely,
                        // and name comparison here is case-sensitive.
                        if (assmbNames.Count(g => g.Key.Name == assmbGrp.Key.Name) == 1)
                        {
                            if (!_noMatchAssemblies.ContainsKey(name))
                            {
                                _noMatchAssemblies[name] = new List<Assembly>();
                            }
                            _noMatchAssemblies[name].AddRange(assmbGrp.Value);
                        }
                    }

                    return true;
                }
                return true;
            }
        }


        /// <summary>
        /// Does nothing beyond part matching when MatchAssembliesProperties returns false. The
        /// comparison loop consults _matchPartsResult only after MatchParts has run.
        /// </summary>
        public void MatchAssemblies(TeklaCam3DImportOptions options, Action<string, string> statusUpdater)
        {
            // This is replaced again through the out argument below, so after a false return
            // GroupedAssemblies is an empty dictionary.
            _dtMatchAssemblies = new Dictionary<string, List<Assembly>>();

            // Match Parts by Id, Name OR Mark,  Position etc
            _matchPartsResult.MatchParts(options, statusUpdater);

            //Filter and match assemblies and create candidates groups
            if (MatchAssembliesProperties(options, statusUpdater, out _dtMatchAssemblies))
            {
                string firstGroupName;
                List<Assembly> firstGroupAss;
                List<Assembly> nonMatchedAss;

                // The snapshot is needed because keys are added and removed while iterating. The
                // lists themselves are shared, so removing from firstGroupAss changes the stored
                // group.
                foreach (var group in _dtMatchAssemblies.ToList())  // Create a copy of the collection
                {
                    firstGroupName = group.Key;
                    firstGroupAss = group.Value;

                    // A single assembly has nothing to compare against and keeps its key.
                    if (firstGroupAss.Count <= 1)
                    {
                        continue;
                    }

                    nonMatchedAss = new List<Assembly>();

                    var distinctPartNumbers = firstGroupAss.SelectMany(assembly => assembly.GetParts().Select(part => part.Number)).Distinct();

                    foreach (var assmbCombo in distinctPartNumbers)
                    {
                        // If the first assembly has no part with this number, the number is
                        // skipped, so a part number present only in other members never splits
                        // them.
                        var partMark = firstGroupAss[0].GetParts().FirstOrDefault(part => part.Number == assmbCombo);
                        //we are only using the 1rst to represent the combo, assuming the compatible assemblies share the same combo.

                        if (partMark != null)
                        {
                            var partName = partMark.Name;

                            foreach (var otherAss in firstGroupAss)
                            {
                                var otherMatchParts = otherAss.GetParts().Where(part => part.Number == assmbCombo).ToList();

                                // A member lacking the part number is split off even when
                                // ForceTheMatch is set, because only the name check below honours
                                // that option.
                                if (otherMatchParts.Count == 0)
                                {
                                    if (!nonMatchedAss.Contains(otherAss))
                                    {
                                        nonMatchedAss.Add(otherAss);
                                    }
                                    continue;
                                }

                                //remove the part to not compare it to itself
                                otherMatchParts.Remove(partMark);

                                foreach (var partNo in otherMatchParts)
                                {
                                    // Every remaining same-numbered part, including any extra ones
                                    // in the first assembly itself, must match the reference
                                    // part's name according to the part matcher.
                                    if (!_matchPartsResult.ArePartsMatching(partName, partNo.Name))
                                    {
                                        if (!options.ForceTheMatch)
                                        {
                                            Console.WriteLine("Incompatible part mark - Parts " + partName + " and " + partNo.Name);

                                            if (!nonMatchedAss.Contains(otherAss))
                                            {
                                                nonMatchedAss.Add(otherAss);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //now modified dictionnary key with assmbPart number and add it to a new element
                    foreach (var assembly in nonMatchedAss)
                    {
                        // Split-off assemblies with the same Number and Name share a key and are
                        // appended if it already exists; entries added here are not re-examined by
                        // this loop.
                        var key = $"{assembly.Number}_{assembly.Name}";
                        if (!_dtMatchAssemblies.ContainsKey(key))
                        {
                            _dtMatchAssemblies[key] = new List<Assembly>();
                        }
                        _dtMatchAssemblies[key].Add(assembly);
                        firstGroupAss.Remove(assembly);
                    }

                    //check if the group is empty, if so remove it
                    if (firstGroupAss.Count == 0)
                    {
                        // A group whose every member was split off disappears, leaving only the
                        // Number_Name entries.
                        _dtMatchAssemblies.Remove(firstGroupName);
                    }
                    else
                    {
                        _dtMatchAssemblies[firstGroupName] = firstGroupAss;
                    }
                }

                //finally merge the 2 dictionnary
                foreach (var groupNMMAss in _noMatchAssemblies)
                {
                    // When an unnumbered name is already used as a key, the existing group is kept
                    // and the unnumbered assemblies under that name are dropped.
                    if (!_dtMatchAssemblies.ContainsKey(groupNMMAss.Key))
                    {
                        _dtMatchAssemblies.Add(groupNMMAss.Key, groupNMMAss.Value);
                    }
                }
            }
        }
    }
}
