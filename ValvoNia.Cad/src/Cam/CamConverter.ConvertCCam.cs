/*
 * Fills a Cam3D model from a CCam's header fields and from CamShape profile descriptions.
 * ConvertCCam writes header values onto the first part already in the model. If the model has no
 * project yet and the header names a customer, draw group and assembly, it also builds a single
 * project, drawing and assembly chain that links that part to its quantities. Numeric header codes
 * become enum values through GetExecutionClass, GetToolingReference and GetPartAnalysis, each
 * falling back to a default for text it cannot map. CamShape sends a shape through GetProfile,
 * which picks a builder per category and stamps unit and section, then stores the result in the
 * model's profile list.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        #region Private

        /// <summary>
        /// Copies header data onto the first part already present in cam3D and, while the model has
        /// no project, creates the records that tie that part to its project. The parts must be
        /// added before this runs; with no parts the method only checks its arguments and returns.
        /// cam3D is passed by ref but never reassigned here, so all changes land on the object the
        /// caller already holds.
        /// </summary>
        private static void ConvertCCam(ref Cam3D.Cam3D cam3D, CCam cCam)
        {
            if (cam3D == null)
            {
                throw new ArgumentNullException("cam3D");
            }

            if (cCam == null)
            {
                throw new ArgumentNullException("cCam");
            }

            // Every step below works on the first part only; any other parts in the collection are
            // left untouched by this method.
            if (cam3D.ProjectStructure.Parts.Count > 0)
            {
                Part part = cam3D.ProjectStructure.Parts.GetFirst();
                string customer = cCam.ReadHead(CCam.iCustomer);
                string assembly = cCam.ReadHead(CCam.iAssembly);
                string drawGroup = cCam.ReadHead(CCam.iDrawGroup);
                // The chain is built only when all three names are present and no project exists
                // yet. Calling this again on the same model therefore adds no second project,
                // drawing or assembly, but still refreshes the part properties further down.
                if (!string.IsNullOrEmpty(customer) && !string.IsNullOrEmpty(drawGroup) && !string.IsNullOrEmpty(assembly)
                    && cam3D.ProjectStructure.Projects.Count == 0)
                {
                    int QteOfAssembly = 1;
                    string qteOfAssemblyStr = cCam.ReadHead(CCam.iQteOfProject);
                    // A missing, non-numeric, out-of-range or zero quantity falls back to 1. A
                    // parsed negative value is kept.
                    if (string.IsNullOrEmpty(qteOfAssemblyStr) || !int.TryParse(qteOfAssemblyStr, out QteOfAssembly) || QteOfAssembly == 0)
                    {
                        QteOfAssembly = 1;
                    }

                    // Unlike the assembly quantity, only a missing or non-numeric drawing quantity
                    // falls back to 1. A zero or negative value from the header is kept and flows
                    // into both the AssemblyDrawing and the part's per-assembly quantity.
                    int QteOfDraw = 1;
                    string qteOfDrawStr = cCam.ReadHead(CCam.iQteOfDraw);
                    if (string.IsNullOrEmpty(qteOfDrawStr) || !int.TryParse(qteOfDrawStr, out QteOfDraw))
                    {
                        QteOfDraw = 1;
                    }

                    // The records are linked by ids: the drawing stores proj.Id, the assembly
                    // lists the drawing through an AssemblyDrawing carrying the drawing quantity,
                    // and the part lists the assembly through a PartAssembly. Each record takes
                    // its execution class from its own header field.
                    Project proj = new Project(customer);
                    proj.ExecutionClass = CamConverter.GetExecutionClass(cCam.ReadHead(CCam.iExeClass));
                    cam3D.ProjectStructure.Projects.Add(proj);

                    Drawing drawing = new Drawing(drawGroup);
                    drawing.ExecutionClass = CamConverter.GetExecutionClass(cCam.ReadHead(CCam.iDrawExeClass));
                    drawing.ProjectId = proj.Id;
                    cam3D.ProjectStructure.Drawings.Add(drawing);

                    Assembly assemb = new Assembly(assembly);
                    assemb.ExecutionClass = CamConverter.GetExecutionClass(cCam.ReadHead(CCam.iAssExeClass));
                    // The assembly gets no project id here; it reaches the project only through
                    // its drawing, which carries ProjectId.
                    cam3D.ProjectStructure.Assemblies.Add(assemb);

                    AssemblyDrawing assemblyDrawing = new AssemblyDrawing(drawing.Id, QteOfDraw);
                    assemb.Drawings.Add(assemblyDrawing);
                    // Integer division of the drawing quantity by the assembly quantity, truncated
                    // toward zero: 10 / 4 gives 2 and 3 / 5 gives 0. A header assembly quantity of
                    // 0 has already fallen back to 1 above, so the divisor is never zero.
                    PartAssembly partAssembly = new PartAssembly(assemb.Id, QteOfDraw / QteOfAssembly);
                    part.Assemblies.Add(partAssembly);
                }

                // part properties
                string sPartName = cCam.ReadHead(CCam.iPart);

                // An empty header name leaves the part's current name. Length, width, material and
                // treatment below follow the same rule: an empty field changes nothing.
                if (!string.IsNullOrEmpty(sPartName))
                {
                    part.Name = sPartName;
                }

                string sPartLength = cCam.ReadHead(CCam.iLength);
                if (!string.IsNullOrEmpty(sPartLength))
                {
                    double length = 0.0;
                    // Parsing uses the current culture, so whether "12.5" or "12,5" is read as a
                    // number depends on the machine's settings. Text that fails to parse leaves
                    // the existing length.
                    if (double.TryParse(sPartLength, out length))
                    {
                        // The length is written to the part's own profile item, like the plate
                        // width below. Both assume the part has a profile item.
                        part.GetPartProfileItem().Length = ValvoNia.Base.Tools.Math.Round(length, 2, false);
                    }
                }

                // The plate test reads the type from GetProfileItem, while the width goes to the
                // item returned by GetPartProfileItem, as the length does. Only plate parts take a
                // width, and it is read from the third arbitrary header field.
                if (part.GetProfileItem().ProfileType == Cad.Cam3D.ProfileType.Plate)
                {
                    PartProfileItem ppi = part.GetPartProfileItem();
                    string sWidth = cCam.ReadHead(CCam.iArbitrary3);
                    if (!string.IsNullOrEmpty(sWidth))
                    {
                        double width = 0.0;
                        if (double.TryParse(sWidth, out width))
                        {
                            ppi.Width = ValvoNia.Base.Tools.Math.Round(width, 2, false);
                        }
                    }

                }

                string sMaterialName = cCam.ReadHead(CCam.iMaterialName);
                if (!string.IsNullOrEmpty(sMaterialName))
                {
                    // A new Material is built from the name and added to the model's base data
                    // each time a name is found. The part then refers to it by id, not by name.
                    // Treatment below works the same way.
                    Material material = new Material(sMaterialName);
                    cam3D.BaseData.Materials.Add(material);
                    part.MaterialId = material.Id;
                }

                string sTreatmentName = cCam.ReadHead(CCam.iTreatmentName);
                if (!string.IsNullOrEmpty(sTreatmentName))
                {
                    Treatment treatment = new Treatment(sTreatmentName);
                    cam3D.BaseData.Treatments.Add(treatment);
                    part.TreatmentId = treatment.Id;
                }
                
                string sMeasuringSystem = cCam.ReadHead(CCam.iMeasuringSystem);
                // default
                part.Unit = Unite.Metrique;
                if (!string.IsNullOrEmpty(sMeasuringSystem))
                {
                    int measureSys = 0;
                    if (int.TryParse(sMeasuringSystem, out measureSys))
                    {
                        // Only 0 and 1 are recognised. Any other integer leaves the Metrique
                        // default set above.
                        if (measureSys == 0)
                            part.Unit = Unite.Metrique;
                        else if (measureSys == 1)
                            part.Unit = Unite.Imperial;
                    }
                }

                // These three are always assigned. An empty or unknown header value still replaces
                // the part's current setting with the mapping method's default.
                string sExecClass = cCam.ReadHead(CCam.iExecutionClass);
                part.ExecutionClass = CamConverter.GetExecutionClass(sExecClass);
                string sTooling = cCam.ReadHead(CCam.iToolingReference);
                part.ToolingReference = CamConverter.GetToolingReference(sTooling);
                string sAnalysis = cCam.ReadHead(CCam.iAnalysis);
                part.Analysis = CamConverter.GetPartAnalysis(sAnalysis);



            }//if cam3D.ProjectStructure.Parts.Count>0
        }

        /// <summary>
        /// Maps an execution class code to the enum: "1" to "4" give Exc1 to Exc4. Null, empty and
        /// non-numeric text give Default, and so does any other integer, including 0 and 5. For
        /// example "3" yields Exc3, while "07" parses to 7 and yields Default.
        /// </summary>
        private static ExecutionClass GetExecutionClass(string str)
        {
            int val = 0;
            if (int.TryParse(str, out val))
            {
                switch (val)
                {
                    case 1:
                        return ExecutionClass.Exc1;
                    case 2:
                        return ExecutionClass.Exc2;
                    case 3:
                        return ExecutionClass.Exc3;
                    case 4:
                        return ExecutionClass.Exc4;
                    default:
                        return ExecutionClass.Default;
                }
            }
            return ExecutionClass.Default;
        }

        /// <summary>
        /// Maps codes 1 to 9 to the nine tooling reference positions, with 1 giving TopMiddle.
        /// Unparseable text and any integer outside 1 to 9 also give TopMiddle, so a TopMiddle
        /// result cannot tell an explicit 1 from a missing value. The starting value of val does
        /// not matter, since TryParse overwrites it in every case.
        /// </summary>
        private static ToolingReference GetToolingReference(string str)
        {
            int val = 1;
            if ( int.TryParse(str, out val))
            {
                switch (val)
                {
                    case 1:
                        return ToolingReference.TopMiddle;
                    case 2:
                        return ToolingReference.MiddleMiddle;
                    case 3:
                        return ToolingReference.BottomMiddle;
                    case 4:
                        return ToolingReference.TopBack;
                    case 5:
                        return ToolingReference.MiddleBack;
                    case 6:
                        return ToolingReference.BottomBack;
                    case 7:
                        return ToolingReference.TopFront;
                    case 8:
                        return ToolingReference.MiddleFront;
                    case 9:
                        return ToolingReference.BottomFront;
                    default:
                        return ToolingReference.TopMiddle;
                }
            }
            return ToolingReference.TopMiddle;
        }

        /// <summary>
        /// Maps codes 0 to 6 to part analysis values, with 0 giving Default. As in the other
        /// mappers, unparseable text and integers outside the range, such as 7 or -1, also give
        /// Default.
        /// </summary>
        private static PartAnalysis GetPartAnalysis(string str)
        {
            int val = 0;
            if (int.TryParse(str, out val))
            {
                switch (val)
                {
                    case 0:
                        return PartAnalysis.Default;
                    case 1:
                        return PartAnalysis.FinalAssembly;
                    case 2:
                        return PartAnalysis.StructureAssembly;
                    case 3:
                        return PartAnalysis.NestedStraight;
                    case 4:
                        return PartAnalysis.SerialNumerotation;
                    case 5:
                        return PartAnalysis.SerialNumerotationStraight;
                    case 6:
                        return PartAnalysis.IgnoreInModel;
                    default:
                        return PartAnalysis.Default;
                }
            }
            return PartAnalysis.Default;
        }

        /// <summary>
        /// Public lookup from a profile category to its section type and sub-type. It never returns
        /// null, because every branch, the default included, builds a tuple. Categories with no
        /// case here, such as E1 to E3 and Other, get Unknown with sub-type Unknown.
        /// </summary>
        public static Tuple<SectionType, SectionSubType> GetProfileSection(Profile_Category prfCat)
        {
            Tuple<SectionType, SectionSubType> tuple = null;
            switch (prfCat)
            {
                case Profile_Category.I1:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.I, SectionSubType.I1);
                    break;
                case Profile_Category.I2:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.I, SectionSubType.I2);
                    break;
                case Profile_Category.I3:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.I, SectionSubType.I3);
                    break;
                case Profile_Category.U1:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.U, SectionSubType.U1);
                    break;
                case Profile_Category.U2:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.U, SectionSubType.U2);
                    break;
                case Profile_Category.U3:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.U, SectionSubType.U3);
                    break;
                case Profile_Category.L1:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.L, SectionSubType.L1);
                    break;
                case Profile_Category.L2:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.L, SectionSubType.L2);
                    break;
                case Profile_Category.B:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.B, SectionSubType.Default);
                    break;
                case Profile_Category.FB:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.FB, SectionSubType.Default);
                    break;
                case Profile_Category.HB:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.HB, SectionSubType.Default);
                    break;
                case Profile_Category.M:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.M, SectionSubType.Default);
                    break;
                case Profile_Category.RO:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.RO, SectionSubType.Default);
                    break;
                case Profile_Category.RU:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.RU, SectionSubType.Default);
                    break;
                case Profile_Category.Tole:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Plate, SectionSubType.Default);
                    break;
                case Profile_Category.D1:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Plate, SectionSubType.Plate1);
                    break;
                case Profile_Category.D2:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Plate, SectionSubType.Plate2);
                    break;
                case Profile_Category.T1:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.T, SectionSubType.T1);
                    break;
                case Profile_Category.T2:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.T, SectionSubType.T2);
                    break;
                // C1, C2 and C3 map to sub-types C2, C3 and C4 respectively, all under section
                // type C.
                case Profile_Category.C1:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.C, SectionSubType.C2);
                    break;
                case Profile_Category.C2:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.C, SectionSubType.C3);
                    break;
                case Profile_Category.C3:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.C, SectionSubType.C4);
                    break;
                case Profile_Category.W:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.W, SectionSubType.Default);
                    break;
                case Profile_Category.BF:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.BF, SectionSubType.Default);
                    break;
                case Profile_Category.Z1:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Z, SectionSubType.Z1);
                    break;
                case Profile_Category.Z2:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Z, SectionSubType.Z2);
                    break;
                case Profile_Category.Z3:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Z, SectionSubType.Z3);
                    break;
                // Tube1, Tube2 and BI have no section type of their own and differ only in their
                // Unknown sub-type variant. Tube1 yields the same pair as the default case.
                case Profile_Category.Tube1:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Unknown, SectionSubType.Unknown);
                    break;
                case Profile_Category.Tube2:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Unknown, SectionSubType.Unknown1);
                    break;
                case Profile_Category.BI:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Unknown, SectionSubType.Unknown2);
                    break;
                default:
                    tuple = new Tuple<SectionType, SectionSubType>(SectionType.Unknown, SectionSubType.Unknown);
                    break;
            }
            return tuple;
        }

        /// <summary>
        /// Builds a profile from camShape through GetProfile and adds it to the model's base data
        /// profiles. A non-empty shapeCode replaces the name the builder gave; a null or empty code
        /// keeps that name. Nothing is added when no profile comes back.
        /// </summary>
        private static void CamShape(ref Cam3D.Cam3D cam3D, CamShape camShape, string shapeCode)
        {
            if (cam3D == null)
            {
                throw new ArgumentNullException("cam3D");
            }

            if (camShape == null)
            {
                throw new ArgumentNullException("camShape");
            }
            Cam3D.BaseData.Profile profile = GetProfile(camShape);
            if (profile != null)
            {
                if (!string.IsNullOrEmpty(shapeCode))
                {
                    profile.Name = shapeCode;
                }

                cam3D.BaseData.Profiles.Add(profile);
            }
        }
        #endregion

        #region IConverter
        /// <summary>
        /// Sends the shape to one builder per profile family, with related sub-categories sharing a
        /// builder. For example, I1 to I3 all go to GetProfileI, and Tole, D1 and D2 all go to
        /// GetPlate. Other goes to the custom builder, and any category without a case goes to
        /// GetProfileUnknown.
        /// </summary>
        public static Profile GetProfile(CamShape shape)
        {
            Profile returnProfile = null;

            switch (shape.Category)
            {
                case Profile_Category.I1:
                case Profile_Category.I2:
                case Profile_Category.I3:
                    returnProfile = GetProfileI(shape);
                    break;
                case Profile_Category.U1:
                case Profile_Category.U2:
                case Profile_Category.U3:
                    returnProfile = GetProfileU(shape);
                    break;
                case Profile_Category.L1:
                case Profile_Category.L2:
                    returnProfile = GetProfileL(shape);
                    break;
                case Profile_Category.B:
                    returnProfile = GetProfileB(shape);
                    break;
                case Profile_Category.M:
                    returnProfile = GetProfileM(shape);
                    break;
                case Profile_Category.RO:
                    returnProfile = GetProfileRO(shape);
                    break;
                case Profile_Category.RU:
                    returnProfile = GetProfileRU(shape);
                    break;
                case Profile_Category.Tole:
                case Profile_Category.D1:
                case Profile_Category.D2:
                    returnProfile = GetPlate(shape);
                    break;

                case Profile_Category.T1:
                case Profile_Category.T2:
                    returnProfile = GetProfileT(shape);
                    break;
                case Profile_Category.C1:
                case Profile_Category.C2:
                case Profile_Category.C3:
                    returnProfile = GetProfileC(shape);
                    break;
                case Profile_Category.W:
                    returnProfile = GetProfileW(shape);
                    break;
                case Profile_Category.BF:
                    returnProfile = GetProfileBF(shape);
                    break;
                case Profile_Category.Z1:
                case Profile_Category.Z2:
                case Profile_Category.Z3:
                    returnProfile = GetProfileZ(shape);
                    break;

                case Profile_Category.E1:
                case Profile_Category.E2:
                case Profile_Category.E3:
                    returnProfile = GetProfileE(shape);
                    break;


                case Profile_Category.FB:
                    returnProfile = GetProfileFB(shape);
                    break;
                case Profile_Category.HB:
                    returnProfile = GetProfileHB(shape);
                    break;


                case Profile_Category.Other:
                    returnProfile = GetProfileCustom(shape);
                    break;

                default:
                    returnProfile = GetProfileUnknown(shape);
                    break;
            }
            // These lines run after the switch for every category, so the returned profile always
            // takes its unit and section from the shape, replacing any values the builder set.
            returnProfile.Unit = shape.Unit;
            returnProfile.Section = shape.Sect;

            return returnProfile;
        }
        #endregion
    }
}
