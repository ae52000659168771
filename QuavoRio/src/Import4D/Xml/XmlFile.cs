/*
 * Describes the root element for XmlSerializer, a production-type list plus one project, and
 * converts it into a Cam3D object model in a single pass. ConvertToCam3D first builds feedback
 * types from the production-type list, because later lookups by order depend on them. It then
 * walks project, phases, assemblies and parts, creating a drawing per phase, reusing assemblies
 * and parts found by name, and adding one production feedback per matched Type element. Each
 * numeric attribute goes through Tools.Decrypt and Convert.ToInt32, so a non-numeric result throws
 * and stops the conversion.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.Cad.Cam3D.Production;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Single;
using System.Xml.Serialization;
using Cam3DProject = ValvoNia.Cad.Cam3D.ProjectStructure.Project;
using Cam3DAssembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
using Cam3DPart = ValvoNia.Cad.Cam3D.ProjectStructure.Part;

namespace QuavoRio.Import4D.Xml
{
    [XmlRoot("Tekla")]
    public sealed class XmlFile
    {
        #region Properties

        /// <summary>
        /// Each ProductionType is read from a Type element inside a single wrapping ProductionType
        /// element.
        /// </summary>
        private List<ProductionType> productionTypes;
        [XmlArray("ProductionType")]
        [XmlArrayItem("Type")]
        public List<ProductionType> ProductionTypes
        {
            get
            {
                return this.productionTypes;
            }
            set
            {
                this.productionTypes = value;
            }
        }

        /// <summary>
        /// The constructor leaves this null, so it stays null when the document has no Project
        /// element; ConvertToCam3D checks for that and then returns a Cam3D holding only feedback
        /// types.
        /// </summary>
        private Project project;
        [XmlElement("Project")]
        public Project Project
        {
            get
            {
                return this.project;
            }
            set
            {
                this.project = value;
            }
        }

        #endregion Properties



        #region Constructors

        public XmlFile()
        {
            this.productionTypes = new List<ProductionType>();
        }

        #endregion Constructors



        #region Methods

        /// <summary>
        /// Returns a new Cam3D on each call and leaves this instance unchanged. Lists that are null
        /// or empty are skipped at every level, so an empty document yields the Cam3D as freshly
        /// constructed.
        /// </summary>
        public Cam3D ConvertToCam3D()
        {
            Cam3D cam3D = new Cam3D();

            if (this.productionTypes != null && this.productionTypes.Count > 0)
            {
                foreach (ProductionType xmlType in this.productionTypes)
                {
                    //General
                    FeedbackType fbType = new FeedbackType();
                    // The order comes from TypeName, not Description; for example, a TypeName
                    // whose Tools.Decrypt result is "2" gives Order 2, which the FindByOrder calls
                    // below match against. CompanyId -1 is assigned to every feedback type created
                    // here.
                    fbType.Order = Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlType.TypeName));
                    fbType.Name = xmlType.Description;
                    fbType.CompanyId = -1;
                    cam3D.CompanyData.FeedbackTypes.Add(fbType);
                }
            }

            if (this.project != null)
            {
                //Project
                Cam3DProject project = new Cam3DProject();
                // One Cam3D project is created per file, and its Id is read after Add to link each
                // drawing to it.
                project.Name = this.project.ProjectName;
                cam3D.ProjectStructure.Projects.Add(project);

                if (this.project.Phases != null && this.project.Phases.Count > 0)
                {
                    foreach (Phase xmlPhase in this.project.Phases)
                    {
                        //Drawing
                        Drawing drawing = new Drawing();
                        // Each phase becomes a new drawing, even if another phase has the same
                        // name; the assemblies and feedback below record this drawing's Id.
                        drawing.Name = xmlPhase.PhaseName;
                        drawing.ProjectId = project.Id;
                        cam3D.ProjectStructure.Drawings.Add(drawing);

                        if (xmlPhase.Assemblies != null && xmlPhase.Assemblies.Count > 0)
                        {
                            foreach (Assembly xmlAssembly in xmlPhase.Assemblies)
                            {
                                // Assemblies are shared across phases by name: the first
                                // occurrence creates the assembly, and later ones only add another
                                // drawing link with that phase's quantity. For example, assembly A
                                // in phases P1 (quantity 3) and P2 (quantity 5) ends up as one
                                // assembly with two drawing links, 3 to P1's drawing and 5 to
                                // P2's.
                                Cam3DAssembly assembly = cam3D.ProjectStructure.Assemblies.FindByName(xmlAssembly.AssemblyName);

                                if (assembly == null)
                                {
                                    assembly = new Cam3DAssembly();
                                    assembly.Name = xmlAssembly.AssemblyName;
                                    assembly.Drawings.Add(new AssemblyDrawing());
                                    assembly.Drawings[0].Quantity = Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlAssembly.Quantity));
                                    assembly.Drawings[0].DrawingId = drawing.Id;
                                    cam3D.ProjectStructure.Assemblies.Add(assembly);
                                }
                                else
                                {
                                    assembly.Drawings.Add(new AssemblyDrawing());
                                    // Count - 1 addresses the link appended just above, so the
                                    // links made for earlier phases are left untouched.
                                    assembly.Drawings[assembly.Drawings.Count - 1].Quantity = Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlAssembly.Quantity));
                                    assembly.Drawings[assembly.Drawings.Count - 1].DrawingId = drawing.Id;
                                }


                                //Add deliveries
                                if (xmlAssembly.Types != null && xmlAssembly.Types.Count > 0)
                                {
                                    foreach (Type xmlType in xmlAssembly.Types)
                                    {
                                        // Type elements directly under an assembly produce
                                        // assembly-level feedback with PartId -1; start and end
                                        // times are both the time of conversion.
                                        ProductionFeedback deliveryAssembly = new ProductionFeedback();
                                        deliveryAssembly.DrawingId = drawing.Id;
                                        deliveryAssembly.StartDateTime = System.DateTime.Now;
                                        deliveryAssembly.EndDateTime = System.DateTime.Now;
                                        deliveryAssembly.PartId = -1;
                                        // Quantity is parsed before the type lookup, so a bad
                                        // Quantity throws even on a record that would later be
                                        // skipped.
                                        deliveryAssembly.Quantity = Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlType.Quantity));
                                        // If no feedback type has this order, the record is
                                        // skipped.
                                        FeedbackType feedbackType = cam3D.CompanyData.FeedbackTypes.FindByOrder(Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlType.TypeName)));
                                        if (feedbackType == null)
                                        {
                                            continue;
                                        }
                                        deliveryAssembly.FeedbackTypeId = feedbackType.Id;
                                        deliveryAssembly.AssemblyId = assembly.Id;
                                        // One record is added per matched Type element, so
                                        // repeated Type elements produce repeated records rather
                                        // than merged quantities.
                                        cam3D.Production.ProductionFeedbacks.Add(deliveryAssembly);
                                    }
                                }

                                if (xmlAssembly.Parts != null && xmlAssembly.Parts.Count > 0)
                                {
                                    foreach (Part xmlPart in xmlAssembly.Parts)
                                    {
                                        // Parts are also shared by name across assemblies and
                                        // phases, so a known part gains one more assembly link
                                        // instead of becoming a duplicate part.
                                        Cam3DPart part = cam3D.ProjectStructure.Parts.FindByName(xmlPart.PartName);

                                        if (part == null)
                                        {
                                            part = new Cam3DPart();
                                            part.Name = xmlPart.PartName;
                                            part.Assemblies.Add(new PartAssembly());
                                            part.Assemblies[0].Quantity = Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlAssembly.Quantity));
                                            part.Assemblies[0].AssemblyId = assembly.Id;
                                            cam3D.ProjectStructure.Parts.Add(part);
                                        }
                                        else
                                        {
                                            part.Assemblies.Add(new PartAssembly());
                                            part.Assemblies[part.Assemblies.Count - 1].Quantity = Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlAssembly.Quantity));
                                            part.Assemblies[part.Assemblies.Count - 1].AssemblyId = assembly.Id;
                                        }


                                        if (xmlPart.Types != null && xmlPart.Types.Count > 0)
                                        {
                                            foreach (Type xmlType in xmlPart.Types)
                                            {
                                                //Deliveries
                                                ProductionFeedback deliveryPart = new ProductionFeedback();
                                                // Part-level feedback carries the assembly, drawing
                                                // and part Ids together, unlike assembly-level
                                                // feedback, whose PartId is -1.
                                                deliveryPart.AssemblyId = assembly.Id;
                                                deliveryPart.DrawingId = drawing.Id;
                                                deliveryPart.StartDateTime = System.DateTime.Now;
                                                deliveryPart.EndDateTime = System.DateTime.Now;
                                                deliveryPart.PartId = part.Id;
                                                deliveryPart.Quantity = Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlType.Quantity));
                                                // As with assembly feedback, an unmatched order
                                                // skips the record, but the quantity above has
                                                // already been parsed by then.
                                                FeedbackType feedbackType = cam3D.CompanyData.FeedbackTypes.FindByOrder(Convert.ToInt32(Tools.Decrypt(InputKind.Number, xmlType.TypeName)));
                                                if (feedbackType == null)
                                                {
                                                    continue;
                                                }
                                                deliveryPart.FeedbackTypeId = feedbackType.Id;
                                                cam3D.Production.ProductionFeedbacks.Add(deliveryPart);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }            
            return cam3D;
        }

        #endregion Methods
    }
}
