/*
 * Fills a TAccessoryItem from one part occurrence inside an assembly: its identity and numbering,
 * rounded length and weight, GUID, parent link, position and axes, and a section-specific profile.
 * GeneratePart numbers part and item pairs through the shared nameCounters dictionary and
 * faceCounter, and reads solidCounter without changing it. Its parent lookups find a number only
 * if the assembly pair or main part pair was numbered earlier in the same dictionary; otherwise
 * the parent key is 0. GenerateTFeatures sends each of the ten section types that
 * CheckProfileforPartProfile accepts to a builder such as GenerateBeam, and GeneralPosition
 * derives placement from matrices.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ProjectStructure = ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Sets the identity, size, GUID and parent fields of the accessory for one occurrence and
        /// rejects a null argument with ArgumentNullException before any field is written.
        /// </summary>
        private void GeneratePart(TAccessoryItem accessory, TAssemblyItem tassembly, ProjectStructure.Assembly assembly, ProjectStructure.AssemblyItem assemblyItem, ProjectStructure.Part part, ProjectStructure.PartItem partItem)
        {
            if (accessory == null)
            {
                throw new ArgumentNullException("accessory");
            }
            if (tassembly == null)
            {
                throw new ArgumentNullException("tassembly");
            }
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (assemblyItem == null)
            {
                throw new ArgumentNullException("assemblyItem");
            }
            if (part == null)
            {
                throw new ArgumentNullException("part");
            }
            if (partItem == null)
            {
                throw new ArgumentNullException("partItem");
            }

            string ptkey;
            // The assembly pair key is built the same way as a part key, so it can be looked up in
            // nameCounters below; it is never added here.
            var apkey = assembly.Key + "_" + assemblyItem.Key;
                accessory.IsMainPart = part.IsMainPart();
                accessory.Name = part.Name;
                // Preset description, which a section builder such as GenerateBeam may set again
                // later.
                accessory.Description = DescriptionEnum.CURVE_BOUNDED_SURFACE;
               ptkey=part.Key + "_" + partItem.Key;
            // The numeric key is shared across all occurrences of the same part and item pair, so
            // a repeated pair reuses its earlier number instead of taking a new one. Keys start at
            // faceCounter plus one, assigned in first-seen order.
            if(!nameCounters.ContainsKey(ptkey))
            {
                nameCounters.Add(ptkey, ++faceCounter);

            }
            // PartID and Key carry the same number as text and integer, e.g. with faceCounter at 4
            // a new pair gets 5, so PartID is "5" and Key is 5.
            accessory.PartID = (nameCounters[ptkey]).ToString();
            accessory.Key=nameCounters[ptkey];

            // The length comes from the part's profile item rounded to six decimals, or 0 when the
            // part has no profile item; GenerateBeam may overwrite it afterwards.
            accessory.PartLength = part.GetPartProfileItem() != null ? ValvoNia.Base.Tools.Math.Round(part.GetPartProfileItem().Length, 6) : 0;
            accessory.PartWeight = ValvoNia.Base.Tools.Math.Round(part.NetWeight, 6);
            // GUID choice: a parsable internal GUID wins, else a parsable external GUID, else
            // Guid.Empty; a failed external parse also yields Guid.Empty, while a failed internal
            // parse keeps the external result.
            Guid guid = Guid.Empty;
            if (!string.IsNullOrEmpty(partItem.GetGUID(assemblyItem.Id)?.ExternalGuid))
            {
                Guid.TryParse(partItem.GetGUID(assemblyItem.Id).ExternalGuid, out guid);
            }
            if (!string.IsNullOrEmpty(partItem.GetGUID(assemblyItem.Id)?.InternalGuid))
            {
                if (Guid.TryParse(partItem.GetGUID(assemblyItem.Id).InternalGuid, out Guid internalGuid))
                {
                    guid = internalGuid;
                }
            }
            accessory.Guid = guid;

            // The order comes from solidCounter as it stands, so the caller decides when that
            // counter advances.
            accessory.OrderInAssembly = solidCounter;
            // Falls back to 0 when the assembly pair has no number yet.
            accessory.ParentKey = nameCounters.ContainsKey(apkey) ? nameCounters[apkey]:0;
            // A part that is not the main part is re-parented to the main part's first item, which
            // needs GetMainPart to return a part with at least one item; the result is 0 unless
            // that main pair was numbered before this call.
            if(!part.IsMainPart())
            {
                var mainItem = assembly.GetMainPart().Key + "_" + assembly.GetMainPart().PartItems[0].Key;
            accessory.ParentKey = nameCounters.ContainsKey(mainItem) ? nameCounters[mainItem]:0 ;
            }
        }

        /// <summary>
        /// Writes position and direction vectors only when the part item has a matrix; otherwise
        /// the accessory's placement fields stay as they were.
        /// </summary>
        private void GeneralPosition(TAccessoryItem accessory, TAssemblyItem tassembly, ProjectStructure.Assembly assembly, ProjectStructure.AssemblyItem assemblyItem, ProjectStructure.Part part, ProjectStructure.PartItem partItem)
        {
            if (accessory == null)
            {
                throw new ArgumentNullException("accessory");
            }
            if (tassembly == null)
            {
                throw new ArgumentNullException("tassembly");
            }
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (assemblyItem == null)
            {
                throw new ArgumentNullException("assemblyItem");
            }
            if (part == null)
            {
                throw new ArgumentNullException("part");
            }
            if (partItem == null)
            {
                throw new ArgumentNullException("partItem");
            }

            var pltCs = this.GetPartTransform(tassembly, assembly, assemblyItem);

            var apsCs = this.GetAccessotyPositionSystem(tassembly, assembly, assemblyItem, part);

            if (partItem.Matrix != null)
            {
                // The chain starts from identity, is multiplied by the accessory position system's
                // local-to-global matrix and then by the item matrix, giving partMatrix ×
                // apsLocalToGlobal.
                var transformation = (new Identity3D()).Matrix;

                var partMatrix = (partItem.Matrix.Clone() as Matrix);
                // This inverse of the part transform is computed now but applied only after the
                // position and x axis have been read.
                var pltFromGlobal = pltCs.FromGlobalToLocal();
                transformation = (apsCs.FromLocalToGlobal()).Matrix * transformation;

                transformation = partMatrix * transformation;

                // Position is the translation column (rows 0 to 2 of column 3), rounded to six
                // decimals.
                accessory.PositionInAssembly = new TPositionXYZ
                {
                    X = ValvoNia.Base.Tools.Math.Round(transformation[0, 3], 6),
                    Y = ValvoNia.Base.Tools.Math.Round(transformation[1, 3], 6),
                    Z = ValvoNia.Base.Tools.Math.Round(transformation[2, 3], 6)
                };

                // The x direction is the first column of the same combined matrix, so it shares
                // the position's frame.
                accessory.Directionvectorx = new TCoordinateVector
                {
                    I = ValvoNia.Base.Tools.Math.Round(transformation[0, 0], 6),
                    J = ValvoNia.Base.Tools.Math.Round(transformation[1, 0], 6),
                    K = ValvoNia.Base.Tools.Math.Round(transformation[2, 0], 6)
                };

                // Premultiplying by the part transform's global-to-local matrix moves the result
                // into that local frame, so the z direction read next is in a different frame from
                // the position and x direction above.
                transformation = pltFromGlobal.Matrix * transformation;

                accessory.Directionvectorz = new TCoordinateVector
                {
                    I = ValvoNia.Base.Tools.Math.Round(transformation[0, 2], 6),
                    J = ValvoNia.Base.Tools.Math.Round(transformation[1, 2], 6),
                    K = ValvoNia.Base.Tools.Math.Round(transformation[2, 2], 6)
                };

            }
        }

        /// <summary>
        /// Returns true only for the ten section types that GenerateTFeatures sends to a builder; a
        /// part without a profile gives false and a null part throws.
        /// </summary>
        private bool CheckProfileforPartProfile(Part part)
        {
            if (part == null)
            {
                throw new ArgumentNullException("part");
            }

            if (part.GetProfile() == null)
            {
                return false;
            }

            SectionType sectionType = part.GetProfile().Type;

            // The switch is on the boolean result of the combined comparison, so case true acts as
            // the membership test.
            switch (sectionType == SectionType.CUBE || sectionType == SectionType.PLATE_CURVED_SURFACE || sectionType == SectionType.PLATE_CURVE
                || sectionType == SectionType.ANGLE || sectionType == SectionType.STG || sectionType == SectionType.BAR_LYR
                || sectionType == SectionType.BAR_HP || sectionType == SectionType.ELEMENT_CURVE || sectionType == SectionType.PLATE_V_SECTION
                || sectionType == SectionType.PLATE)
            {
                case true:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Chooses a builder from the profile's section type and then copies shared fields into the
        /// profile that builder produced.
        /// </summary>
        private void GenerateTFeatures(TAccessoryItem accessory, TAssemblyItem tassembly, ProjectStructure.Assembly assembly, ProjectStructure.AssemblyItem assemblyItem, ProjectStructure.Part part, ProjectStructure.PartItem partItem)
        {
            if (accessory == null)
            {
                throw new ArgumentNullException("accessory");
            }
            if (tassembly == null)
            {
                throw new ArgumentNullException("tassembly");
            }
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (assemblyItem == null)
            {
                throw new ArgumentNullException("assemblyItem");
            }
            if (part == null)
            {
                throw new ArgumentNullException("part");
            }
            if (partItem == null)
            {
                throw new ArgumentNullException("partItem");
            }

            if (part.GetProfile() != null)
            {
                SectionType sectionType = part.GetProfile().Type;

                // Several section types share a builder, e.g. ELEMENT_CURVE and CUBE both go to
                // GenerateBeam, and any type not listed falls through without building.
                switch (sectionType)
                {
                    case SectionType.ELEMENT_CURVE:
                    case SectionType.CUBE:
                        this.GenerateBeam(accessory, tassembly, assembly, assemblyItem, part, partItem);
                        break;
                    case SectionType.STG:
                        this.GenerateStiffener(accessory, tassembly, assembly, assemblyItem, part, partItem);
                        break;
                    case SectionType.PLATE_CURVED_SURFACE:
                    case SectionType.PLATE_V_SECTION:
                        this.GeneratePlate(accessory, tassembly, assembly, assemblyItem, part, partItem);
                        break;
                    case SectionType.PLATE_CURVE:
                    case SectionType.PLATE:
                        this.GenerateBilge(accessory, tassembly, assembly, assemblyItem, part, partItem);
                        break;
                    case SectionType.ANGLE:
                        this.GenerateDoubleBottom(accessory, tassembly, assembly, assemblyItem, part, partItem);
                        break;
                    case SectionType.BAR_LYR:
                    case SectionType.BAR_HP:
                        this.GenerateBrace(accessory, tassembly, assembly, assemblyItem, part, partItem);
                        break;
                    default:
                        break;
                }

                // Runs after the builder so the description and main-part flag copied here reflect
                // any change the builder made to the accessory.
                accessory.PartProfile.Name = part.GetProfile().Name;
                accessory.PartProfile.Description = accessory.Description;
                accessory.PartProfile.IsMainPart = accessory.IsMainPart;
            }
            else
            {
                // With no profile the accessory carries no part profile at all.
                accessory.PartProfile = null;
            }
        }

        /// <summary>
        /// Builds a TSection_Plane for ELEMENT_CURVE and CUBE profiles and replaces PartLength with
        /// the profile's A value when the cast matches.
        /// </summary>
        private void GenerateBeam(TAccessoryItem accessory, TAssemblyItem tassembly, ProjectStructure.Assembly assembly, ProjectStructure.AssemblyItem assemblyItem, ProjectStructure.Part part, ProjectStructure.PartItem partItem)
        {
            if (accessory == null)
            {
                throw new ArgumentNullException("accessory");
            }
            if (tassembly == null)
            {
                throw new ArgumentNullException("tassembly");
            }
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (assemblyItem == null)
            {
                throw new ArgumentNullException("assemblyItem");
            }
            if (part == null)
            {
                throw new ArgumentNullException("part");
            }
            if (partItem == null)
            {
                throw new ArgumentNullException("partItem");
            }

            var profile = part.GetProfile();
            var pi = part.GetProfileItem();

            if (profile != null)
            {
                var planystrofromky = new TSection_Plane();

                // For ELEMENT_CURVE the height is the B_Profile's H and the width is the profile
                // item's length.
                if (profile.Type == SectionType.ELEMENT_CURVE)
                {
                    var tsection = profile as B_Profile;

                    if (tsection != null)
                    {
                        planystrofromky.Height = tsection.H;

                        planystrofromky.Width = pi.Length;

                        accessory.PartLength = tsection.A;
                    }
                }
                else if (profile.Type == SectionType.CUBE)
                {
                    // For CUBE the height is the profile item's width instead of a profile
                    // dimension, and the width is again the item's length.
                    var plateProfile = profile as Plate_Profile;

                    if (plateProfile != null)
                    {
                        planystrofromky.Height = pi.Width;
                        planystrofromky.Width = pi.Length;
                        accessory.PartLength = plateProfile.A;
                    }
                }

                // The plane is assigned even when neither cast matched, leaving its dimensions at
                // their defaults.
                accessory.PartProfile = planystrofromky;
                accessory.Description = DescriptionEnum.CURVE_BOUNDED_SURFACE;
            }
        }
    }
}
