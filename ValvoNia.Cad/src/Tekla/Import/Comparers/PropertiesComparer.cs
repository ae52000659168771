/*
 * Sorts the parts that have no product (ProductId -1) by part number, ignoring case, and splits
 * each number into clusters of parts whose profile and dimensions agree within Tolerance. It then
 * writes the part names into the caller's dictionary, under keys made from the number. With
 * ForceTheMatch every cluster of a number goes under one key. Otherwise the largest cluster is the
 * reference. Clusters whose key agrees with it go under the plain number, and the rest go under
 * "number|name", with the differing property reported through errorHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Tekla.Import.Comparers
{
    public class PropertiesComparer
    {
        /// <summary>
        /// Absolute tolerance. MatchPartProperties needs a difference strictly below it, while
        /// CompareGroups fails only above it. A difference exactly equal to Tolerance therefore
        /// splits two parts into separate clusters, but CompareGroups still treats those clusters
        /// as the same.
        /// </summary>
        private readonly double Tolerance;
        private ErrorHandler errorHandler;

        public PropertiesComparer(double tolerance, ErrorHandler errorHandler)
        {
            Tolerance = tolerance;
            this.errorHandler = errorHandler;
        }

        public void MatchByProperties(ValvoNia.Cad.Cam3D.ProjectStructure.Parts parts, TeklaCam3DImportOptions options, Dictionary<string, List<string>> matchingPartsByNames)
        {
            // Number groups are built from upper-cased numbers, so "b12" and "B12" fall together.
            // The dictionary keys below, however, use Number with its original casing.
            foreach (var part in parts.Where(p => p.ProductId == -1).GroupBy(p => p.Number.ToUpperInvariant()))
            {
                List<List<ValvoNia.Cad.Cam3D.ProjectStructure.Part>> groups = new List<List<ValvoNia.Cad.Cam3D.ProjectStructure.Part>>();
                List<ValvoNia.Cad.Cam3D.ProjectStructure.Part> matchingGroups = null;
                foreach (var p in part)
                {
                    //search in existing groups
                    matchingGroups = groups.FirstOrDefault(g => MatchPartProperties(p, g[0], Tolerance));
                    if (matchingGroups != null)
                        matchingGroups.Add(p);
                    else
                        groups.Add(new List<ValvoNia.Cad.Cam3D.ProjectStructure.Part>() { p });
                }
                // Each cluster's key comes from its first part. LINQ ordering is stable, so
                // clusters of equal size keep the order in which they were created.
                var listeDeListePartGroupes = groups.Select(g => new { Key = CreateKey(g[0]), Parts = g, Count = g.Count }).OrderByDescending(g => g.Count).ToList();
                if (options.ForceTheMatch)
                {
                    foreach (var partGroup in listeDeListePartGroupes)
                    {
                        // All clusters of a number land under the first cluster's Number. Names
                        // are appended, so entries already in the dictionary are kept.
                        if (!matchingPartsByNames.ContainsKey(partGroup.Parts.First().Number))
                            matchingPartsByNames[partGroup.Parts.First().Number] = new List<string>();
                        matchingPartsByNames[partGroup.Parts.First().Number].AddRange(partGroup.Parts.Select(p => p.Name));
                    }
                }
                else
                {
                    // Every number group holds at least one part, so there is always at least one
                    // cluster here.
                    var majorityPartGroup = listeDeListePartGroupes.First();
                    foreach (var group in listeDeListePartGroupes)
                    {
                        // The majority cluster is compared with its own key, which yields None, so
                        // its parts always go under the plain number.
                        var sameGroup = CompareGroups(majorityPartGroup.Key, group.Key);
                        var commonPart = sameGroup == ErrorType.None;
                        foreach (var foundpart in group.Parts)
                        {
                            string nmaction;
                            if (commonPart)
                            {
                                nmaction = foundpart.Number.ToString();
                            }
                            else
                            {
                                // A composite key gives each part of a differing cluster its own
                                // entry, unless two of those parts share a name.
                                nmaction = foundpart.Number + "|" + foundpart.Name;
                                if (sameGroup != ErrorType.None)
                                {
                                    // Only the first differing property is reported, checked in
                                    // the order height, width, item length, item width, name,
                                    // type.
                                    errorHandler.GetError(sameGroup, foundpart.Number, foundpart?.Name, null, null);
                                }
                            }

                            if (!matchingPartsByNames.ContainsKey(nmaction))
                                matchingPartsByNames[nmaction] = new List<string>();
                            matchingPartsByNames[nmaction].Add(foundpart.Name);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fails and logs an Exception error when either part lacks a profile or profile item. A
        /// cluster head with missing data is therefore reported again for every later part tested
        /// against it.
        /// </summary>
        private bool MatchPartProperties(ValvoNia.Cad.Cam3D.ProjectStructure.Part first, ValvoNia.Cad.Cam3D.ProjectStructure.Part other, double tolerance)
        {
            ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem profileItem = default;
            ValvoNia.Cad.Cam3D.BaseData.Profile profile = null;

            profile = first.GetProfile();
            profileItem = first.GetProfileItem();
            if (profile == null || profileItem == null)
            {
                errorHandler.GetError(ErrorType.Exception, first.Number, first?.Name, null, Traduction.TradWord("PropertiesComparer.Exception"));
                return false;
            }

            var profile2 = other.GetProfile();
            var profileItem2 = other.GetProfileItem();
            if (profile2 == null || profileItem2 == null)
            {
                errorHandler.GetError(ErrorType.Exception, other.Number, other?.Name, null, Traduction.TradWord("PropertiesComparer.Exception"));
                return false;
            }

            // Profiles of different section types never match.
            if (profile.Type == profile2.Type)
            {
                if (profile.Type != SectionType.Plate)
                {
                    return profile.Name == profile2.Name &&
                        Math.Abs(profile.GetHeight() - profile2.GetHeight()) < tolerance &&
                        Math.Abs(profile.GetWidth() - profile2.GetWidth()) < tolerance &&
                        Math.Abs(profileItem.Length - profileItem2.Length) < tolerance &&
                        Math.Abs(profileItem.Width - profileItem2.Width) < tolerance;
                }
                else
                {
                    // Plates also match when rotated, so a 200 by 100 plate item matches a 100 by
                    // 200 one.
                    return profile.Name == profile2.Name &&
                        Math.Abs(profile.GetHeight() - profile2.GetHeight()) < tolerance &&
                        Math.Abs(profile.GetWidth() - profile2.GetWidth()) < tolerance &&
                        ((Math.Abs(profileItem.Length - profileItem2.Length) < tolerance &&
                        Math.Abs(profileItem.Width - profileItem2.Width) < tolerance) ||
                        (Math.Abs(profileItem.Length - profileItem2.Width) < tolerance &&
                        Math.Abs(profileItem.Width - profileItem2.Length) < tolerance)
                        );
                }
            }
            return false;
        }

        /// <summary>
        /// Keys are built only from each group's first part. A part with no profile or profile item
        /// gets a key with default values.
        /// </summary>
        private PartGroupKey CreateKey(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            PartGroupKey key = new PartGroupKey();
            if (part.GetProfile() == null || part.GetProfileItem() == null)
                return key;
            key.ProfileItemWidth = part.GetProfileItem().Width;
            key.ProfileHeight = part.GetProfile().GetHeight();
            key.ProfileType = part.GetProfile().Type;
            key.ProfileItemLength = part.GetProfileItem().Length;
            key.ProfileWidth = part.GetProfile().GetWidth();
            key.ProfileName = part.GetProfile().Name;
            return key;
        }
        private ErrorType CompareGroups(PartGroupKey referenceKey, PartGroupKey key)
        {
            // Unlike MatchPartProperties, this check does not allow for swapped plate length and
            // width.
            if (Math.Abs(referenceKey.ProfileHeight - key.ProfileHeight) > Tolerance)
                return ErrorType.ProfileHeight;
            if (Math.Abs(referenceKey.ProfileWidth - key.ProfileWidth) > Tolerance)
                return ErrorType.ProfileWidth;
            if (Math.Abs(referenceKey.ProfileItemLength - key.ProfileItemLength) > Tolerance)
                return ErrorType.ProfileItemLength;
            if (Math.Abs(referenceKey.ProfileItemWidth - key.ProfileItemWidth) > Tolerance)
                return ErrorType.ProfileItemWidth;
            if (referenceKey.ProfileName != key.ProfileName)
                return ErrorType.ProfileName;
            if (referenceKey.ProfileType != key.ProfileType)
                return ErrorType.ProfileType;
            return ErrorType.None;
        }
    }
}
