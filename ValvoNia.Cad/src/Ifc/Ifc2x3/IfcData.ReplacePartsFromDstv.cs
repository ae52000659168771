/*
 * Picks IFC elements whose geometry should come from matching DSTV NC data and stores a converted
 * part for each in otherGeometries. It reads state shared across the IfcData partial class: parts
 * supplies the elements, partNames maps an element's GlobalId to a part name, profiles holds its
 * profile definition, and dstvs maps part names to NC data. Those dictionaries must be filled
 * before the method runs. An element is replaced when its profile is null or when a configured
 * boolean property marks it as complex, cambered or bent. Each decision also appends a warning
 * line to log.
 */
using Xbim.Ifc2x3;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.IO;
using Xbim.XbimExtensions.SelectTypes;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    /// <summary>
    /// Data containers for single ifc file
    /// </summary>
    internal partial class IfcData : Ifc.IfcData
    {

        #region Private Methods

        /// <summary>
        /// Builds replacement parts from NC data for elements with no profile or flagged complex,
        /// cambered or bent; does nothing when parts is null or empty.
        /// </summary>
        void ReplacePartsFromDstv()
        {
            if (parts?.Count > 0)
            {
                foreach (var ifcElement in parts.Values)
                {
                    // The guards below skip any element that lacks a non-empty part name, a
                    // profiles entry or a dstvs entry under that name, so only elements with
                    // usable NC data go on.
                    if (!partNames.ContainsKey(ifcElement.GlobalId))
                        continue;

                    if (string.IsNullOrEmpty(partNames[ifcElement.GlobalId]))
                        continue;

                    if (!profiles.ContainsKey(ifcElement.GlobalId))
                        continue;

                    // Checked per element, so with UseDstv off every element is skipped and otherGeometries
                    // stays unchanged.
                    if (!options.UseDstv)
                        continue;

                    if (!dstvs.ContainsKey(partNames[ifcElement.GlobalId]))
                        continue;

                    // The profiles entry can exist yet hold null; that case logs a warning here
                    // and later forces a replacement without any property lookups.
                    var ifcProfileDef = profiles[ifcElement.GlobalId];
                    if (ifcProfileDef == null)
                    {
                        log += jm.fwd(93002) + ifcElement.GlobalId.ToString() + jm.fwd(93035) + Environment.NewLine;
                        //15820:Warning Ifc object {0} no have profile!
                    }

                    var camberedInt = false;
                    // The complex property is read only when a name is configured and a profile
                    // exists; a true value skips the cambered and bent checks, since it already
                    // causes replacement.
                    if (!string.IsNullOrEmpty(Options.PartComplexPropertyName) && ifcProfileDef != null)
                    {
                        var propertySingleValue =
                            this.GetPropertySingleValue(ifcElement,
                            Options.PartComplexPropertyName,
                            options.PartComplexPropertySet);

                        if (propertySingleValue != null)
                        {
                            camberedInt = propertySingleValue.ToBoolean();
                            if (camberedInt)
                            {
                                log += jm.fwd(93002) + ifcElement.GlobalId.ToString() + jm.fwd(92833) + Environment.NewLine;
                                //15820:{0} part is cambered and bend!
                            }
                        }
                    }

                    var camberedExt = false;
                    // The cambered property is consulted only when the element is not already
                    // marked complex.
                    if (!string.IsNullOrEmpty(Options.PartCamberedPropertyName) && ifcProfileDef != null && !camberedInt)
                    {
                        var propertySingleValue =
                            this.GetPropertySingleValue(ifcElement,
                            Options.PartCamberedPropertyName,
                            options.PartCamberedPropertySet);

                        if (propertySingleValue != null)
                        {
                            camberedExt = propertySingleValue.ToBoolean();
                            if (camberedExt)
                            {
                                log += jm.fwd(93002) + ifcElement.GlobalId.ToString() + jm.fwd(92905) + Environment.NewLine;
                                //15820:{0} part no is bend but have cambered!
                            }
                        }
                    }

                    var bendedInt = false;
                    // The bent check depends only on the complex flag, so an element can be both
                    // cambered and bent; either one alone is enough to replace it.
                    if (!string.IsNullOrEmpty(Options.PartBendedPropertyName) && ifcProfileDef != null && !camberedInt)
                    {
                        var propertySingleValue =
                            this.GetPropertySingleValue(ifcElement,
                            Options.PartBendedPropertyName,
                            options.PartBendedPropertySet);

                        if (propertySingleValue != null)
                        {
                            bendedInt = propertySingleValue.ToBoolean();
                            if (bendedInt)
                            {
                                log += jm.fwd(93002) + ifcElement.GlobalId.ToString() + jm.fwd(92905) + Environment.NewLine;
                            }
                        }
                    }

                    // For example, an element with a profile, complex false, cambered false and
                    // bent true is replaced, while one with all three false keeps its IFC
                    // geometry.
                    if (ifcProfileDef == null || camberedInt || camberedExt || bendedInt)
                    {
                        var dstv = dstvs[partNames[ifcElement.GlobalId]];
                        if (dstv != null)
                        {
                            if (dstv.StEntity != null)
                            {
                                // The NC data is converted only when it has an StEntity, whose
                                // Assemblage is needed below; a null conversion result adds
                                // nothing.
                                var cam3D = DstvConverter.ToCam3D(dstv, options.DstvOptions);
                                if (cam3D != null)
                                {
                                    // Only the first part of the converted project structure is
                                    // used. It is tagged as replaced by DSTV, and the assembly
                                    // matching the NC assemblage is marked invalid.
                                    var part = cam3D.ProjectStructure.Parts.GetFirst();
                                    part.PartErrorTypeValue = PartErrorTypeValue.ReplacedByDstv;
                                    part.GetAssembly(dstv.StEntity.Assemblage).IsValid = false;

                                    // An entry already stored for this GlobalId is kept, so the
                                    // first stored geometry wins and duplicates are ignored rather
                                    // than throwing.
                                    if (!otherGeometries.ContainsKey(ifcElement.GlobalId))
                                        otherGeometries.Add(ifcElement.GlobalId, part);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
