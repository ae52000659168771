/*
 * Converts a Cam3DDto transfer object into a new Cam3D model. Base data (materials, material
 * types, treatments, paintings, profiles) is copied first, and the project structure (contracts,
 * projects, drawings, assemblies, parts) follows. ConvertCam3D stores the input and the output in
 * two fields that every Set method reads and writes, so those methods only work after it has
 * assigned them. Base data must come first because SetParts looks up the already converted
 * profiles to classify each part's profile item. Missing optional ids become -1, null names become
 * empty strings, and extra values are read from metadata sets named UserInfo.
 */
using System;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry.Array;
using ZalneBex.Cad.Cam3D;
using ZalneBex.Cad.Metadata;
using SA = ZalneBex.Cad.Cam3D;
using SAAB = ZalneBex.Cad.Cam3D.BaseData;
using SAPI = ZalneBex.Cad.Cam3D.ProfileItems;

namespace Jalvavel.Interfaces.Plm.Ifc_Api.Mappers
{
    // 116's own Cam3D namespace hides the model class (as in the Tekla and Garvefen links)
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    /// <summary>
    /// Conversion state lives in fields rather than parameters. Each ConvertCam3D call overwrites
    /// both fields with a new input and a fresh Cam3D, so concurrent calls on one instance would
    /// share them.
    /// </summary>
    internal class Cam3DDtoMapper
    {
        /// <summary>
        /// Set names and item keys are compared with string ==, which is ordinal and
        /// case-sensitive, so "userinfo" or "comment1" would be ignored. Projects read origin,
        /// source, the three comments, object, the two dates and manager. Drawings read only the
        /// designer, assemblies read the comments and the three dimensions, and parts read only the
        /// comments.
        /// </summary>
        private const string UserInfoSetName = "UserInfo";
        private const string ProjectOriginKey = "ProjectOrigin";
        private const string ProjectSourceKey = "ProjectSource";
        private const string Comment1Key = "Comment1";
        private const string Comment2Key = "Comment2";
        private const string Comment3Key = "Comment3";
        private const string ObjectKey = "Object";
        private const string StartDateKey = "StartDate";
        private const string EndDateKey = "EndDate";
        private const string ManagerKey = "Manager";
        private const string DesignerKey = "Designer";
        private const string LengthKey = "Length";
        private const string WidthKey = "Width";
        private const string DepthKey = "Depth";

        /// <summary>
        /// Input of the conversion in progress, assigned by ConvertCam3D before any Set method
        /// runs.
        /// </summary>
        private Cam3DDto _cam;
        /// <summary>
        /// Model being filled by the Set methods and returned once both phases finish.
        /// </summary>
        private Cam3D _cam3D;

        public Cam3D ConvertCam3D(Cam3DDto cam3DDto)
        {
            // A null DTO returns null before the fields are touched, so they still hold the
            // previous conversion.
            if (cam3DDto == null) return null;

            _cam = cam3DDto;
            _cam3D = new Cam3D();

            // Order matters here. SetParts, reached through SetProjectStructure, searches
            // _cam3D.BaseData.Profiles, which stays empty until SetProfiles has run.
            SetBaseData();
            SetProjectStructure();

            return _cam3D;
        }

        /// <summary>
        /// None of these five steps reads another one's output. Links between contracts, projects,
        /// drawings, assemblies and parts are kept as raw ids copied from the DTOs.
        /// </summary>
        private void SetProjectStructure()
        {
            SetContracts();
            SetProjects();
            SetDrawings();
            SetAssemblies();
            SetParts();
        }

        /// <summary>
        /// Of these five steps, only the output of SetProfiles is consulted later, by SetParts. The
        /// others just fill their collections.
        /// </summary>
        private void SetBaseData()
        {
            SetMaterials();
            SetMaterialTypes();
            SetTreatments();
            SetPaintings();
            SetProfiles();
        }

        private void SetContracts()
        {
            // A null collection skips the whole step and an empty one adds nothing. Every Set
            // method follows this same guard.
            if (_cam.ProjectStructure.Contracts == null) return;

            foreach (var ctrDto in _cam.ProjectStructure.Contracts)
            {
                var ctr = new Contract
                {
                    Id = ctrDto.Id,
                    Name = ctrDto.Name ?? string.Empty,
                    Description = ctrDto.Description
                };

                _cam3D.ProjectStructure.Contracts.Add(ctr);
            }
        }

        private void SetProjects()
        {
            if (_cam.ProjectStructure.Projects == null) return;

            foreach (var prjDto in _cam.ProjectStructure.Projects)
            {
                var prj = new Project
                {
                    Id = prjDto.Id,
                    Name = prjDto.Name ?? string.Empty,
                    Description = prjDto.Description
                };

                // Only sets named UserInfo are read, and item keys that match none of the
                // constants are ignored. If a key appears in several items or sets, the last one
                // processed wins.
                if (prjDto.Metadata != null && prjDto.Metadata.Sets != null)
                {
                    foreach (MetadataSetDto metadataSetDto in prjDto.Metadata.Sets)
                    {
                        if (metadataSetDto.Name == UserInfoSetName)
                        {
                            foreach (var metadataItemDto in metadataSetDto.Items)
                            {
                                // Enum.TryParse here is case-sensitive and also accepts a numeric
                                // string. When parsing fails, Origin keeps its default value.
                                if (metadataItemDto.Key == ProjectOriginKey)
                                    if (Enum.TryParse(metadataItemDto.Value.ToString(), out ProjectOrigin tmpOrigin))
                                        prj.Origin = tmpOrigin;
                                if (metadataItemDto.Key == ProjectSourceKey)
                                    prj.SourceName = metadataItemDto.Value.ToString();

                                if (metadataItemDto.Key == Comment1Key)
                                    prj.Comment1 = metadataItemDto.Value.ToString();
                                if (metadataItemDto.Key == Comment2Key)
                                    prj.Comment2 = metadataItemDto.Value.ToString();
                                if (metadataItemDto.Key == Comment3Key)
                                    prj.Comment3 = metadataItemDto.Value.ToString();

                                if (metadataItemDto.Key == ObjectKey)
                                    prj.Obj = metadataItemDto.Value.ToString();

                                // DateTime.TryParse uses the current culture, so the same text can
                                // parse to different days on machines with different regional
                                // settings. Unparseable text leaves StartDate, and likewise
                                // EndDate below, unchanged.
                                if (metadataItemDto.Key == StartDateKey)
                                    if (DateTime.TryParse(metadataItemDto.Value.ToString(), out DateTime tmpStartDt))
                                        prj.StartDate = tmpStartDt;
                                if (metadataItemDto.Key == EndDateKey)
                                    if (DateTime.TryParse(metadataItemDto.Value.ToString(), out DateTime tmpEndDt))
                                        prj.EndDate = tmpEndDt;
                                if (metadataItemDto.Key == ManagerKey)
                                    prj.Manager = metadataItemDto.Value.ToString();
                            }
                        }
                    }
                }

                // A missing contract or customer id is stored as -1 rather than 0.
                prj.ContractId = prjDto.ContractId ?? -1;
                prj.CustomerId = prjDto.CustomerId ?? -1;

                _cam3D.ProjectStructure.Projects.Add(prj);
            }
        }

        private void SetDrawings()
        {
            if (_cam.ProjectStructure.Drawings == null) return;

            foreach (var drawDto in _cam.ProjectStructure.Drawings)
            {
                var draw = new Drawing
                {
                    Id = drawDto.Id,
                    Name = drawDto.Name ?? string.Empty
                };

                // A missing project id becomes -1. Quantity is copied without a default.
                draw.ProjectId = drawDto.ProjectId ?? -1;
                draw.Quantity = drawDto.Quantity;

                if (drawDto.Metadata != null && drawDto.Metadata.Sets != null)
                    foreach (MetadataSetDto metadataSetDto in drawDto.Metadata.Sets)
                    {
                        if (metadataSetDto.Name == UserInfoSetName)
                        {
                            foreach (var metadataItemDto in metadataSetDto.Items)
                            {
                                // Designer is the only UserInfo key read for drawings; any other
                                // key in the set is skipped.
                                if (metadataItemDto.Key == DesignerKey)
                                    draw.Designer = metadataItemDto.Value.ToString();
                            }
                        }
                    }

                draw.Description = drawDto.Description;

                _cam3D.ProjectStructure.Drawings.Add(draw);
            }
        }

        private void SetAssemblies()
        {
            if (_cam.ProjectStructure.Assemblies == null) return;

            foreach (var assDto in _cam.ProjectStructure.Assemblies)
            {
                var ass = new ValvoNia.Cad.Cam3D.ProjectStructure.Assembly
                {
                    Id = assDto.Id,
                    Name = assDto.Name ?? string.Empty
                };

                if (assDto.Metadata != null && assDto.Metadata.Sets != null)
                    foreach (MetadataSetDto metadataSetDto in assDto.Metadata.Sets)
                    {
                        if (metadataSetDto.Name == UserInfoSetName)
                        {
                            foreach (var metadataItemDto in metadataSetDto.Items)
                            {
                                if (metadataItemDto.Key == Comment1Key)
                                    ass.Comment1 = metadataItemDto.Value.ToString();
                                if (metadataItemDto.Key == Comment2Key)
                                    ass.Comment2 = metadataItemDto.Value.ToString();
                                if (metadataItemDto.Key == Comment3Key)
                                    ass.Comment3 = metadataItemDto.Value.ToString();

                                // double.TryParse uses the current culture, where the group
                                // separator is allowed. For example "1.5" gives 1.5 under a
                                // dot-decimal culture but 15 under one that uses the dot for
                                // thousands. Text that fails to parse leaves the dimension
                                // unchanged.
                                if (metadataItemDto.Key == LengthKey)
                                    if (double.TryParse(metadataItemDto.Value.ToString(), out double tmpLength))
                                        ass.Length = tmpLength;
                                if (metadataItemDto.Key == WidthKey)
                                    if (double.TryParse(metadataItemDto.Value.ToString(), out double tmpWidth))
                                        ass.Width = tmpWidth;
                                if (metadataItemDto.Key == DepthKey)
                                    if (double.TryParse(metadataItemDto.Value.ToString(), out double tmpDepth))
                                        ass.Depth = tmpDepth;
                            }
                        }
                    }

                // Each missing main part, treatment or painting id becomes -1.
                ass.MainPartId = assDto.MainPartId ?? -1;
                ass.TreatmentId = assDto.TreatmentId ?? -1;
                ass.PaintingId = assDto.PaintingId ?? -1;

                ass.Description = assDto.Description;


                if (assDto.AssemblyItems.Count > 0)
                {
                    foreach (var assemblyItemDto in assDto.AssemblyItems)
                    {
                        // Every assembly item gets Order 0 and a Matrix built from the DTO's
                        // matrix values.
                        var assItem = new AssemblyItem
                        {
                            Id = assemblyItemDto.Id,
                            Matrix = new Matrix(assemblyItemDto.Matrix.Values),
                            Order = 0
                        };

                        // Items are grouped by DrawingId into the assembly's Drawings, and each
                        // group's Quantity counts its items. For example, items with drawing ids
                        // 7, 7 and 9 give two AssemblyDrawing entries, with quantities 2 and 1.
                        var drawing = ass.Drawings.FirstOrDefault(d => d.DrawingId == assemblyItemDto.DrawingId);
                        if (drawing == null)
                        {
                            drawing = new AssemblyDrawing {Quantity = 1, DrawingId = assemblyItemDto.DrawingId};
                            ass.Drawings.Add(drawing);
                        }
                        else
                        {
                            drawing.Quantity++;
                        }

                        // The item is linked to the group it was counted in, read after the group
                        // was either found or added.
                        assItem.AssemblyDrawingId = drawing.Id;

                        // Each DTO item contributes exactly one guid pair to its item.
                        var guid = new AssemblyGuid
                        {
                            InternalGuid = assemblyItemDto.InternalGuid,
                            ExternalGuid = assemblyItemDto.ExternalGuid
                        };
                        assItem.Guids.Add(guid);


                        ass.AssemblyItems.Add(assItem);
                    }
                }

                _cam3D.ProjectStructure.Assemblies.Add(ass);
            }
        }

        private void SetParts()
        {
            if (_cam.ProjectStructure.Parts == null) return;

            foreach (var partDto in _cam.ProjectStructure.Parts)
            {
                // Only UnitSystem.Imperial maps to Imperial; every other unit value becomes
                // Metric.
                var part = new Part
                {
                    Id = partDto.Id,
                    Name = partDto.Name ?? string.Empty,
                    Unit = partDto.Unit == ZalneBex.Cad.UnitSystem.Imperial ? Unite.Imperial : Unite.Metric,
                    Description = partDto.Description
                };

                part.TreatmentId = partDto.TreatmentId ?? -1;
                part.MaterialId = partDto.MaterialId ?? -1;
                part.ProfileItemId = partDto.ProfileItemId ?? -1;
                part.PaintingId = partDto.PaintingId ?? -1;

                // The part's profile item DTO is found by ProfileItemId, then the converted
                // profile is found by that item's ProfileId. The second lookup works on the
                // converted profiles, which is why base data is built first.
                var profileItemDto = _cam.ProfileItems.FirstOrDefault(p => p.Id == partDto.ProfileItemId);
                var profile = _cam3D.BaseData.Profiles.FirstOrDefault(p => p.Id == profileItemDto.ProfileId);

                // Width defaults to 0, and both ids default to -1. The ProfileType assigned below
                // is Beam for a found profile whose Type is neither Plate nor Unknown, and Plate
                // otherwise. For example, a ProfileId with no converted profile yields Plate.
                var partProfileItem = new PartProfileItem
                {
                    Id = partDto.ProfileItemId ?? -1,
                    Width = profileItemDto.Width ?? 0,
                    Length = profileItemDto.Length,
                    ProfileId = profileItemDto.ProfileId??-1
                };

                // Only a profile whose section type is Open counts as Structural; a missing
                // profile or any other section type becomes Laminate.
                // other version: Core.Cad.Cam3D.SectionType.Open (a section profile) / ProfileType.Structural / Laminate: here a known
                // section other than a plate gives a beam item, else a plate item
                partProfileItem.ProfileType = profile != null && profile.Type != SectionType.Plate && profile.Type != SectionType.Unknown ? ProfileType.Beam : ProfileType.Plate;
                // One PartProfileItem is added per part, so parts sharing a ProfileItemId each add
                // an entry with the same Id.
                _cam3D.ProfileItems.PartProfileItems.Add(partProfileItem);

                if (partDto.Metadata != null && partDto.Metadata.Sets != null)
                    foreach (MetadataSetDto metadataSetDto in partDto.Metadata.Sets)
                    {
                        if (metadataSetDto.Name == UserInfoSetName)
                        {
                            foreach (var metadataItemDto in metadataSetDto.Items)
                            {
                                if (metadataItemDto.Key == Comment1Key)
                                    part.Comment1 = metadataItemDto.Value.ToString();
                                if (metadataItemDto.Key == Comment2Key)
                                    part.Comment2 = metadataItemDto.Value.ToString();
                                if (metadataItemDto.Key == Comment3Key)
                                    part.Comment3 = metadataItemDto.Value.ToString();
                            }
                        }
                    }

                if (partDto.PartItems.Count > 0)
                {
                    foreach (var partItemDto in partDto.PartItems)
                    {
                        // Item DTOs are grouped per AssemblyId into PartAssembly entries. An entry
                        // starts at Quantity 0 and is incremented only when a new PartItem is
                        // created for it.
                        var partAssembly =
                            part.Assemblies.FirstOrDefault(p => p.AssemblyId == partItemDto.AssemblyId);

                        if (partAssembly == null)
                        {
                            partAssembly =
                                new PartAssembly {Quantity = 0, AssemblyId = partItemDto.AssemblyId};
                            part.Assemblies.Add(partAssembly);
                        }

                        // Only the first PartItem linked to this group's Id is examined, even if
                        // the group already has several.
                        var partItem = part.PartItems.FirstOrDefault(p => p.PartAssemblyId == partAssembly.Id);

                        // A new PartItem is created when the group has none, or when the found
                        // item's first guid already carries the incoming AssemblyItemId. Otherwise
                        // the incoming guid joins the found item. For example, AssemblyItemIds 5,
                        // 6, 5 in one assembly go as follows: the first 5 creates an item
                        // (Quantity 1), 6 is appended to it, and the second 5 matches the first
                        // guid and creates a second item (Quantity 2).
                        if (partItem == null || (partItem.Guids.Count > 0 &&
                            partItem.Guids.FirstOrDefault().AssemblyItemId == partItemDto.AssemblyItemId))
                        {
                            partItem = new PartItem
                            {
                                Id = partItemDto.Id,
                                Matrix = new Matrix(partItemDto.Matrix.Values),
                                Order = 0,
                                PartAssemblyId = partAssembly.Id
                            };

                            part.PartItems.Add(partItem);
                            partAssembly.Quantity++;
                        }

                        if (partItem != null)
                        {

                            var guid = new PartGuid
                            {
                                InternalGuid = partItemDto.InternalGuid,
                                ExternalGuid = partItemDto.ExternalGuid,
                                AssemblyItemId = partItemDto.AssemblyItemId
                            };

                            // Each DTO adds exactly one PartGuid, carrying its AssemblyItemId, to
                            // whichever item was chosen above.
                            partItem.Guids.Add(guid);
                        }
                    }
                }

                _cam3D.ProjectStructure.Parts.Add(part);
            }
        }

        private void SetMaterials()
        {
            if (_cam.BaseData.Materials == null) return;

            foreach (var matDto in _cam.BaseData.Materials)
            {
                var mat = new Material
                {
                    Id = matDto.Id,
                    Name = matDto.Name ?? string.Empty
                };

                // A missing material type id becomes -1, and the description is copied as given.
                mat.MaterialTypeId = matDto.MaterialTypeId ?? -1;
                mat.Description = matDto.Description;

                _cam3D.BaseData.Materials.Add(mat);
            }
        }

        private void SetMaterialTypes()
        {
            if (_cam.BaseData.MaterialTypes == null) return;

            foreach (var matTypeDto in _cam.BaseData.MaterialTypes)
            {
                var matType = new MaterialType
                {
                    Id = matTypeDto.Id,
                    Name = matTypeDto.Name ?? string.Empty,
                    Description = matTypeDto.Description
                };

                _cam3D.BaseData.MaterialTypes.Add(matType);
            }
        }

        private void SetTreatments()
        {
            if (_cam.BaseData.Treatments == null) return;

            foreach (var trtDto in _cam.BaseData.Treatments)
            {
                var trt = new Treatment
                {
                    Id = trtDto.Id,
                    Name = trtDto.Name ?? string.Empty,
                    Description = trtDto.Description
                };

                _cam3D.BaseData.Treatments.Add(trt);
            }
        }

        private void SetPaintings()
        {
            if (_cam.BaseData.Paintings == null) return;

            foreach (var pntDto in _cam.BaseData.Paintings)
            {
                var pnt = new Painting
                {
                    Id = pntDto.Id, Name = pntDto.Name ?? string.Empty,
                    Description = pntDto.Description
                };

                _cam3D.BaseData.Paintings.Add(pnt);
            }
        }

        private void SetProfiles()
        {
            if (_cam.BaseData.Profiles == null) return;

            foreach (var prfDto in _cam.BaseData.Profiles)
            {
                // GetRequestedProfile only chooses the concrete class and fills its dimensions.
                // Id, Name and Description are set here in one place for every profile type.
                var prf = GetRequestedProfile(prfDto);

                if (prf == null) continue;
                prf.Id = prfDto.Id;
                prf.Name = prfDto.Name ?? string.Empty;
                prf.Description = prfDto.Description;

                _cam3D.BaseData.Profiles.Add(prf);
            }
        }

        /// <summary>
        /// Type checks run top to bottom and the first match returns. If one listed DTO class
        /// derived from another, it would have to stay above its base to reach its own branch. A
        /// DTO matching none of them yields an UnknownProfile that gets only Id, Name and
        /// Description.
        /// </summary>
        private Profile GetRequestedProfile(SAAB.ProfileDto dto)
        {
            // The standard I-beam branch also copies FlangeSlopeRatio into PRC, which the plain
            // IBeam branch below leaves unset.
            if (dto is SAAB.CadProfiles.StandardIBeamDto t2)
            {
                return new I2_Profile
                {
                    B = t2.Width,
                    H = t2.Height,
                    A = t2.WebThickness,
                    E = t2.FlangeThickness,
                    R = t2.WebRadius,
                    PRC = t2.FlangeSlopeRatio
                };
            }

            if (dto is SAAB.CadProfiles.IBeamDto b2)
            {
                return new I1_Profile
                {
                    B = b2.Width,
                    H = b2.Height,
                    A = b2.WebThickness,
                    E = b2.FlangeThickness,
                    R = b2.WebRadius
                };
            }

            // The bent angle passes its Angle into A, whereas the angle branch below passes
            // Thickness into A and adds FlangeRadius as R1.
            if (dto is SAAB.CadProfiles.BentAngleDto h1)
            {
                return new L2_Profile
                {
                    B = h1.Width,
                    H = h1.Height,
                    A = h1.Angle,
                    R = h1.Radius
                };
            }

            if (dto is SAAB.CadProfiles.AngleDto b4)
            {
                return new L1_Profile
                {
                    B = b4.Width,
                    H = b4.Height,
                    A = b4.Thickness,
                    R = b4.WebRadius,
                    R1 = b4.FlangeRadius
                };
            }

            if (dto is SAAB.CadProfiles.CChannelDto a3)
            {
                return new U1_Profile
                {
                    B = a3.Width,
                    H = a3.Height,
                    A = a3.WebThickness,
                    E = a3.FlangeThickness,
                    R = a3.WebRadius
                };
            }

            // Unlike CChannel above, the standard channel also fills R1 from FlangeRadius and PRC
            // from FlangeSlopeRatio. The same difference separates TBeam from StandardTBeam below.
            if (dto is SAAB.CadProfiles.StandardChannelDto c2)
            {
                return new U2_Profile
                {
                    B = c2.Width,
                    H = c2.Height,
                    A = c2.WebThickness,
                    E = c2.FlangeThickness,
                    R = c2.WebRadius,
                    R1 = c2.FlangeRadius,
                    PRC = c2.FlangeSlopeRatio
                };
            }

            if (dto is SAAB.CadProfiles.TBeamDto t1)
            {
                return new T1_Profile
                {
                    B = t1.Width,
                    H = t1.Height,
                    A = t1.WebThickness,
                    E = t1.FlangeThickness,
                    R = t1.WebRadius
                };
            }

            if (dto is SAAB.CadProfiles.StandardTBeamDto t3)
            {
                return new T2_Profile
                {
                    B = t3.Width,
                    H = t3.Height,
                    A = t3.WebThickness,
                    E = t3.FlangeThickness,
                    R = t3.WebRadius,
                    R1 = t3.FlangeRadius,
                    PRC = t3.FlangeSlopeRatio
                };
            }

            if (dto is SAAB.CadProfiles.ZBeamDto e1)
            {
                // The Z-beam DTO offers a single FlangeWidth, which is written to both B and C.
                return new Z1_Profile
                {
                    B = e1.FlangeWidth,
                    C = e1.FlangeWidth,
                    H = e1.Height,
                    A = e1.WebThickness,
                    E = e1.FlangeThickness,
                    R = e1.WebRadius,
                    R1 = e1.FlangeRadius
                };
            }

            // The bent C profile fills C from LipsHeight and takes a single Radius into R.
            if (dto is SAAB.CadProfiles.BentCcDto c1)
            {
                return new C2_Profile
                {
                    B = c1.Width,
                    H = c1.Height,
                    A = c1.Thickness,
                    C = c1.LipsHeight,
                    R = c1.Radius
                };
            }

            if (dto is SAAB.CadProfiles.RoundBarDto f1)
            {
                // The round bar fills only H, from Height. The pipe below fills H from Diameter
                // and A from Thickness.
                return new RU_Profile {H = f1.Height};
            }

            if (dto is SAAB.CadProfiles.PipeDto f3)
            {
                return new RO_Profile {H = f3.Diameter, A = f3.Thickness};
            }

            if (dto is SAAB.CadProfiles.FlatDto f2)
            {
                return new B_Profile {H = f2.Height, A = f2.Thickness};
            }

            if (dto is SAAB.CadProfiles.RectangularTubeDto e2)
            {
                // The rectangular tube fills B, H, A and R from width, height, thickness and
                // radius.
                return new M_Profile {B = e2.Width, H = e2.Height, A = e2.Thickness, R = e2.Radius};
            }

            if (dto is SAAB.CadProfiles.WeldedIBeamDto t4)
            {
                // In the welded I-beam, the bottom flange width goes to B and the top to C. The
                // top flange thickness goes to E and the bottom to E1.
                return new I3_Profile
                {
                    B = t4.BottomFlangeWidth,
                    C = t4.TopFlangeWidth,
                    H = t4.Height,
                    A = t4.WebThickness,
                    E = t4.TopFlangeThickness,
                    E1 = t4.BottomFlangeThickness
                };
            }

            if (dto is SAAB.CadProfiles.PlateDto p1)
            {
                // A plate keeps only its thickness, in A.
                return new Plate_Profile {A = p1.Thickness};
            }

            // Any profile DTO type not matched above becomes an UnknownProfile instead of null.
            return new UnknownProfile();
        }
    }
}
