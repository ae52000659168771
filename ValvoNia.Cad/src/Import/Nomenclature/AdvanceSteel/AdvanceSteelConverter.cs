/*
 * Converts a parsed Advance Steel file into a new import-type Cam3D model. ToCam3D runs three
 * steps in a fixed order. The header step creates the optional customer and the project. The
 * profile step seeds the profile catalogue from the section tables. The drawing step builds one
 * drawing tied to that project and turns main parts and standalone single parts into assemblies,
 * parts, materials, profile items and quantity-driven item rows. Lookups by name before adding let
 * repeated numbers merge quantities, and bolt patterns become products and parts only when
 * Param.GestionProduit is set.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;

namespace ValvoNia.Cad.Import.Nomenclature.AdvanceSteel
{
    public static class AdvanceSteelConverter
    {
        #region ToCam3D
        /// <summary>
        /// The call order matters: convertDrawings reads Projects[0], which exists only after
        /// convertHeader. convertPartDetail reuses catalogue profiles added by convertProfiles when
        /// the names match. A null file throws ArgumentNullException.
        /// </summary>
        public static Cam3D.Cam3D ToCam3D(this AdvanceSteelFile advanceSteelFile)
        {
            if (advanceSteelFile == null) { throw new ArgumentNullException("advanceSteelFile"); }
            Cam3D.Cam3D converted = new Cam3D.Cam3D(Cam3DType.Import);
            convertHeader(advanceSteelFile, converted);
            convertProfiles(advanceSteelFile, converted);
            convertDrawings(advanceSteelFile, converted);

            return converted;
        }

        private static void convertHeader(AdvanceSteelFile advanceSteelFile, Cam3D.Cam3D cam3D)
        {
            // customer stays null when Client is null or empty, and the project then gets
            // CustomerId -1.
            Customer customer = null;
            if (!string.IsNullOrEmpty(advanceSteelFile.Header.Project.Client))
            {
                customer = new Customer(advanceSteelFile.Header.Project.Client);
                cam3D.BaseData.Customers.Add(customer);
            }

            // Name falls back to "NoName" only when Number is null; an empty number is kept as it
            // is.
            Cam3D.ProjectStructure.Project project = new Cam3D.ProjectStructure.Project()
            {
                Name = advanceSteelFile.Header.Project.Number ?? "NoName",
                Description = advanceSteelFile.Header.Project.Name,
                Comment1 = advanceSteelFile.Header.Project.UserProjAttr1,
                Comment2 = advanceSteelFile.Header.Project.UserProjAttr2,
                CustomerId = customer != null ? customer.Id : -1
            };
            cam3D.ProjectStructure.Projects.Add(project);
        }

        private static void convertProfiles(AdvanceSteelFile advanceSteelFile, Cam3D.Cam3D cam3D)
        {
            foreach (var pfsec in advanceSteelFile.Tables.ProfileSections)    //Profile Db
            {
                // The length passed to Right is the count of characters after the last '#'. For
                // "DB#HEA200", lastIndex is 2 and the count is 9 - 2 - 1 = 6. With no '#',
                // lastIndex is -1 and the count is the whole key length.
                int lastIndex = pfsec.Key.LastIndexOf('#');
                string profName = pfsec.Key.Right(pfsec.Key.Length - lastIndex - 1);
                // A name already in the catalogue is skipped, so duplicate names keep the section
                // class of the first entry seen.
                if (cam3D.BaseData.Profiles.FindByName(profName) == null)
                {
                    // Any section class not matched below becomes an UnknownProfile.
                    Profile profile = pfsec.SectionClass switch
                    {
                        "STEEL_I_Section" => new I1_Profile() { Name = profName },
                        "STEEL_U_Section" => new U1_Profile() { Name = profName },
                        "STEEL_L_Section" => new L1_Profile() { Name = profName },
                        "STEEL_M_Section" => new M_Profile() { Name = profName },
                        "STEEL_T_Section" => new T1_Profile() { Name = profName },
                        "STEEL_BFlat_Section" => new B_Profile() { Name = profName },
                        _ => new UnknownProfile() { Name = profName },
                    };
                    cam3D.BaseData.Profiles.Add(profile);
                }
            }
        }

        private static void convertDrawings(AdvanceSteelFile advanceSteelFile, Cam3D.Cam3D cam3D)
        {

            // Every main part and standalone single part in the file is linked to this one
            // drawing.
            Drawing drawing = new Drawing("Importé de Advance Steel");
            cam3D.ProjectStructure.Drawings.Add(drawing);
            // Projects[0] is the project added by convertHeader.
            drawing.ProjectId = cam3D.ProjectStructure.Projects[0].Id;  // we set the projectId of the new created Project

            //Parts
            foreach (var part in advanceSteelFile.Parts.MainParts)
            {
                // Main parts sharing a Num merge into one assembly, whose Weight comes from the
                // first such part.
                var asm = cam3D.ProjectStructure.Assemblies.FindByName(part.Num);
                if (asm == null)
                {
                    asm = new Assembly(part.Num)
                    {
                        Name = part.Num,
                        Weight = part.Proxy.AssemblyExactWeight
                    };
                    cam3D.ProjectStructure.Assemblies.Add(asm);
                }

                // The link to this drawing is looked up so that repeated main parts add to its
                // quantity instead of adding a second link.
                AssemblyDrawing assemblyDrawing = asm.Drawings.FindDrawing(drawing.Id);
                if (assemblyDrawing == null)
                {
                    assemblyDrawing = new AssemblyDrawing(drawing.Id, part.Quantity);
                    asm.Drawings.Add(assemblyDrawing);
                }
                else
                {
                    assemblyDrawing.Quantity += part.Quantity;
                }

                // AssemblyItems : on ajoute part.Quantity lignes
                for (int n = 0; n < part.Quantity; n++)
                {
                    // n restarts at 0 for each part entry, while Order continues from the current
                    // count. Quantities 2 then 3 for the same Num give indices 0,1,0,1,2 and
                    // Orders 0 to 4. A quantity of zero or less adds no items.
                    AssemblyItem item = new AssemblyItem(n, assemblyDrawing.Id) 
                    {
                        Order = asm.AssemblyItems.Count
                    };
                    asm.AssemblyItems.Add(item);
                }

                // Only the first single part of the proxy is passed as main, so only it can set
                // MainPartId on a newly created part.
                bool isMainPart = true;
                foreach (var singlePart in part.Proxy.SingleParts)
                {
                    convertSinglePart(singlePart, isMainPart, asm);
                    isMainPart = false;
                }

                // Passing the main part sends these bolt patterns into that part's assembly rather
                // than the default one.
                if (Param.GestionProduit)
                {
                    foreach (BoltPatternOnSite bps in part.BoltPatternsOnSite)
                    {
                        convertBoltPatternOnSite(bps, cam3D, part);
                    }
                }
            }

            //SingleParts
            foreach (var singlePart in advanceSteelFile.Parts.SingleParts)
            {
                // A standalone single part is handled only when no assembly with its Num exists
                // yet. If a main part already created one with that Num, the entry is skipped
                // entirely, including its quantity.
                var asm = cam3D.ProjectStructure.Assemblies.FindByName(singlePart.Num);
                if (asm == null)
                {
                    asm = new Assembly(singlePart.Num);
                    cam3D.ProjectStructure.Assemblies.Add(asm);

                    AssemblyDrawing assemblyDrawing = asm.Drawings.FindDrawing(drawing.Id);
                    if (assemblyDrawing == null)
                    {
                        assemblyDrawing = new AssemblyDrawing(drawing.Id, singlePart.Quantity);
                        asm.Drawings.Add(assemblyDrawing);
                    }
                    else
                    {
                        assemblyDrawing.Quantity += singlePart.Quantity;
                    }

                    // AssemblyItems : on ajoute singlePart.Quantity lignes
                    for (int n = 0; n < singlePart.Quantity; n++)
                    {
                        AssemblyItem item = new AssemblyItem(n, assemblyDrawing.Id)
                        {
                            Order = asm.AssemblyItems.Count
                        };
                        asm.AssemblyItems.Add(item);
                    }

                    // A standalone single part is the main part of its own assembly.
                    convertSinglePart(singlePart, isMain: true, asm);
                }
            }

            if (Param.GestionProduit)
            {
                // Bolt patterns not tied to a main part go to the default drawing and assembly for
                // the project.
                foreach (BoltPatternOnSite bps in advanceSteelFile.Parts.BoltPatternOnSites)
                {
                    convertBoltPatternOnSite(bps, cam3D);
                }
            }
        }

        /// <summary>
        /// Finds or creates the Part by Num in the model reached through asm.ItemCam3D. It then
        /// links the part to asm with a quantity, appends PartItems, and converts the part detail.
        /// The material and the main-part flag are applied only when the part is new.
        /// </summary>
        private static void convertSinglePart(SinglePart singlePart, bool isMain, Assembly asm)
        {
            // An existing part keeps its first material and main-part link, and isMain is ignored
            // for it.
            var part = asm.ItemCam3D.ProjectStructure.Parts.FindByName(singlePart.Num);
            if (part == null)
            {
                Cam3D.BaseData.Material material = null;
                if (singlePart.Part.Material != null)
                {
                    string materialName = null;
                    // Name takes priority over Key when both are filled.
                    if (!string.IsNullOrEmpty(singlePart.Part.Material.Name)) // File version 2 ==> new criterion "Name"
                    {
                        materialName = singlePart.Part.Material.Name;
                    }
                    else if (!string.IsNullOrEmpty(singlePart.Part.Material.Key)) // File version 1 ==> old criterion "Key"
                    {
                        materialName = singlePart.Part.Material.Key;
                    }

                    if (!string.IsNullOrEmpty(materialName))
                    {
                        material = asm.ItemCam3D.BaseData.Materials.FindByName(materialName);
                        if (material == null)
                        {
                            // The density is divided by 1000, so 7850 becomes 7.85. The first part
                            // that names a material fixes that material's density.
                            material = new Cam3D.BaseData.Material(materialName) { Density = singlePart.Part.Density / 1000 };
                            asm.ItemCam3D.BaseData.Materials.Add(material);
                        }
                    }
                }

                part = new Part(singlePart.Num);
                if (material != null)
                {
                    part.MaterialId = material.Id;
                }
                asm.ItemCam3D.ProjectStructure.Parts.Add(part);
                if (isMain)
                {
                    asm.MainPartId = part.Id;
                }

            }

            // Repeats of the same part in the same assembly add to one link's quantity.
            PartAssembly partAssembly = part.Assemblies.FindAssembly(asm.Id);
            if (partAssembly == null)
            {
                partAssembly = new PartAssembly(asm.Id, singlePart.Quantity);
                part.Assemblies.Add(partAssembly);
            }
            else
            {
                partAssembly.Quantity += singlePart.Quantity;
            }

            // PartItems
            for (int n = 0; n < singlePart.Quantity; n++) // on ajoute singlePart.Quantity lignes
            {
                // As with assembly items, n restarts at 0 for each call while Order keeps counting
                // up.
                PartItem item = new PartItem(n, partAssembly.Id)
                {
                    Order = part.PartItems.Count
                };
                part.PartItems.Add(item);
            }
            // This runs on every call, even for an existing part, so each call adds a new profile
            // item and repoints ProfileItemId.
            convertPartDetail(singlePart.Part, part);
        }

        /// <summary>
        /// Chooses a profile name from the part class, then finds or creates the profile and
        /// attaches a new PartProfileItem. If no name results, the part is removed instead.
        /// </summary>
        private static void convertPartDetail(PartDetail partDetail, Part part)
        {
            // BEAM, SEL or FLAT detected in xml
            string profileName = string.Empty;
            bool isBeam = (partDetail.Class == "STEEL_Beam_Part");
            bool isPlate = (partDetail.Class == "STEEL_Flat_Part");

            if (isBeam)
            {
                profileName = partDetail.Section.Name;
            }
            else if (isPlate)
            {
                profileName = partDetail.Name;
                if (string.IsNullOrEmpty(profileName))
                {
                    profileName = partDetail.DstvName;
                }
            }
            else
            {
                // Any class other than beam or flat gets a thickness-based name, so a thickness of
                // 10 gives "PLATE_10".
                profileName = $"PLATE_{partDetail.Thickness}";
            }

            // A null or empty name is possible for a beam whose section has no name, or for a flat
            // with neither Name nor DstvName. It leads to removal below.
            if (profileName != null && profileName.Length > 0)
            {
                // Names are capped at 31 characters, so two longer names sharing their first 31
                // characters share one profile.
                if (profileName.Length > 31)
                {
                    profileName = profileName.Substring(0, 31);
                }

                Profile profile = part.ItemCam3D.BaseData.Profiles.FindByName(profileName);
                if (profile == null)
                {
                    // A beam whose section name was not seeded by convertProfiles gets an
                    // UnknownProfile.
                    if (isBeam) { profile = new UnknownProfile(); }
                    else if (isPlate) { profile = new Unknown2_Profile(); }
                    else
                    {
                        // For thickness-named parts, the thickness is stored as the profile's A
                        // value.
                        profile = new Plate_Profile() { A = partDetail.Thickness };
                    }
                    profile.Name = profileName;
                    part.ItemCam3D.BaseData.Profiles.Add(profile);
                }

                //ProfileItem
                PartProfileItem profItem = new PartProfileItem()
                {
                    Type = ProfileItemType.Part,
                    ProfileType = (isBeam || isPlate) ? ProfileType.Part : ProfileType.RealSize,
                    ProfileId = profile.Id,
                };
                // Flat parts get neither length nor width, beams get length only, and other parts
                // get both length and width.
                if (!isPlate)
                {
                    profItem.Length = partDetail.Length;
                    if (!isBeam)
                    {
                        if (!isPlate)
                        {
                            profItem.Width = partDetail.Width;
                        }
                    }
                }
                part.ItemCam3D.ProfileItems.PartProfileItems.Add(profItem);
                part.ProfileItemId = profItem.Id;
            }
            else
            {
                // The part was already added, linked to its assembly and given items in
                // convertSinglePart; here it is dropped from Parts by id.
                part.ItemCam3D.ProjectStructure.Parts.RemoveById(part.Id);
            }
        }

        /// <summary>
        /// Turns a bolt pattern into a product-backed part and adds its explicit quantity to an
        /// assembly. With mainPart, that is the main part's assembly; without it, a default
        /// assembly on a default drawing for the project.
        /// </summary>
        private static void convertBoltPatternOnSite(BoltPatternOnSite boltPatternOnSite, Cam3D.Cam3D cam3D, MainPart mainPart = null)
        {
            //Product 
            string prodName = boltPatternOnSite.Name;
            // The product name is capped at 31 characters, as profile names are.
            if (prodName.Length >= 31)
            {
                prodName = prodName.Substring(0, 31);
            }
            // Products are matched on the name with the five other criteria empty. The first bolt
            // pattern with a given name fixes the Diameter and BoltLength specs.
            Product product = cam3D.BaseData.Products.Find(prodName, "", "", "", "", "");
            if (product == null)
            {
                product = new Product()
                {
                    Name = prodName,
                    Spec1 = boltPatternOnSite.Diameter.ToString(),
                    Spec2 = boltPatternOnSite.BoltLength.ToString()
                };
                cam3D.BaseData.Products.Add(product);
            }
            // The part is named from the product, so every bolt pattern resolving to the same
            // product shares one part.
            Part part = cam3D.ProjectStructure.Parts.FindByName(product.GetFormatedPartName());
            if (part == null)
            {
                part = new Part(product.GetFormatedPartName());
                part.ProductId = product.Id;
                cam3D.ProjectStructure.Parts.Add(part);
            }
            Assembly assembly = null;
            Drawing drawing = null;
            if (mainPart == null)
            {
                Cam3D.ProjectStructure.Project project = cam3D.ProjectStructure.Projects[0];
                // The default drawing name is the defaultNomDrawing prefix plus the first
                // project's name. It is created once and then reused.
                drawing = cam3D.ProjectStructure.Drawings.FindByName(Cam3D.Cam3D.defaultNomDrawing + project.Name);
                if (drawing == null)
                {
                    drawing = new Drawing(Cam3D.Cam3D.defaultNomDrawing + project.Name);
                    drawing.ProjectId = project.Id;
                    cam3D.ProjectStructure.Drawings.Add(drawing);
                }
                // Stripping the prefix recovers the project name, so the default assembly ends up
                // with the same name as the drawing.
                string drawingName = drawing.Name.Replace(Cam3D.Cam3D.defaultNomDrawing, "");
                assembly = cam3D.ProjectStructure.Assemblies.FindByName(Cam3D.Cam3D.defaultNomDrawing + drawingName);
                if (assembly == null)
                {
                    assembly = new Assembly(Cam3D.Cam3D.defaultNomDrawing + drawingName);
                    cam3D.ProjectStructure.Assemblies.Add(assembly);
                    // A new default assembly gets one drawing link with quantity 1 and a single
                    // assembly item.
                    AssemblyDrawing assDrawing = new AssemblyDrawing(drawing.Id, 1);
                    assembly.Drawings.Add(assDrawing);
                    AssemblyItem assItem = new AssemblyItem(0, assDrawing.Id);
                    assembly.AssemblyItems.Add(assItem);
                }
            }
            else
            {
                // Drawings[0] is the import drawing added at the start of convertDrawings.
                drawing = cam3D.ProjectStructure.Drawings[0];
                // In convertDrawings the assembly for mainPart.Num is created before its bolt
                // patterns are converted, so this lookup finds it there.
                assembly = cam3D.ProjectStructure.Assemblies.FindByName(mainPart.Num);
                if (assembly == null)
                {
                    assembly = new Assembly(Cam3D.Cam3D.defaultNomDrawing + drawing.Name);
                    cam3D.ProjectStructure.Assemblies.Add(assembly);
                    AssemblyDrawing assDrawing = new AssemblyDrawing(0, 1);
                    assembly.Drawings.Add(assDrawing);
                    AssemblyItem assItem = new AssemblyItem(0, assDrawing.Id);
                    assembly.AssemblyItems.Add(assItem);
                }
            }

            if (drawing != null)
            {
                if (assembly != null)
                {
                    PartAssembly partAssembly = part.Assemblies.FindAssembly(assembly.Id);
                    // ExplicitQuantity is added on every call, so repeated patterns with the same
                    // product accumulate in the same assembly link.
                    int qty = boltPatternOnSite.ExplicitQuantity;
                    if (partAssembly == null)
                    {
                        partAssembly = new PartAssembly(assembly.Id, qty);
                        part.Assemblies.Add(partAssembly);
                    }
                    else
                    {
                        partAssembly.Quantity += qty;
                    }

                    //PartItems
                    PartItem item;
                    // The index offset is taken after the quantity is updated. For example, with
                    // an existing 2 and qty 3, the quantity becomes 5 and the indices are 2, 3, 4.
                    int offsetOrder = partAssembly.Quantity - qty;
                    // Unlike the other item loops, the indices continue from the earlier total
                    // instead of restarting at 0.
                    for (int i = 0; i < qty; i++)
                    {
                        item = new PartItem(offsetOrder + i, partAssembly.Id);
                        part.PartItems.Add(item);
                    }
                }
            }
        }
        #endregion ToCam3D
    }
}
