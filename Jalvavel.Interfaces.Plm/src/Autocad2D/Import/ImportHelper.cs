/*
 * Fills a DXF part's nomenclature from the attributes of a title-block reference in its drawing,
 * then applies defaults and a value check. AnalyseNomenclature finds the header block by name and
 * maps numbered entries of the options' header table to attribute tags. It copies each attribute
 * value into the nomenclature, mostly only where the field is still empty. Profile, material and
 * treatment names become Cam3D views through private lookup helpers, which return a default or
 * unknown view when the name is blank or not found. Ids are read in a fixed sequence, so later ids
 * can read or overwrite fields that earlier steps set.
 */
using System.Linq;
using Jalvavel.Common;
using ElnoRa.Data.Alridex.Cad;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Autocad;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.PartView;
using MaterialView = ValvoNia.Cad.Cam3D.BaseData.MaterialView;
using PaintingView = ValvoNia.Cad.Cam3D.BaseData.PaintingView;
using ProfileView = ValvoNia.Cad.Cam3D.BaseData.ProfileView;
using TreatmentView = ValvoNia.Cad.Cam3D.BaseData.TreatmentView;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
    // ReSharper disable once UnusedType.Global
    public static class ImportHelper
    {
        /// <summary>
        /// Changes dxfPart.Nomenclature in place and expects Nomenclature and its Profile, Material
        /// and Treatment to be non-null, because their Name is read. Values already present mostly
        /// win over header values. The exceptions are Length, Width and a positive header Scale,
        /// which are always taken, and Quantity, which is replaced only when it is exactly 1.
        /// </summary>
        public static void AnalyseNomenclature(DxfPart dxfPart, ImportOptions options, bool forceScaleWithOptions)
        {
            // Takes the first entity that wraps an Eyeshot BlockReference whose block name equals
            // options.HeaderBlocName, comparing both upper-cased so case is ignored.
            // DefaultIfEmpty makes First return null instead of throwing when no such block
            // exists.
            var blocHeaderEntity = dxfPart.DxfFile.Entities
                                          .Where(e => e.EyeShotEntity is devDept.Eyeshot.Entities.BlockReference &&
                                                      ((devDept.Eyeshot.Entities
                                                             .BlockReference) e.EyeShotEntity).BlockName.ToUpper() ==
                                                      options.HeaderBlocName.ToUpper()).Select(e =>
                                              e.EyeShotEntity as devDept.Eyeshot.Entities.BlockReference)
                                          .DefaultIfEmpty()
                                          .First();
            // Unit always comes from options, even when no header block is found, and the same
            // unit is passed to the profile lookups below.
            dxfPart.Nomenclature.Unit = options.Unit;
            // When the flag is false, the scale is reset to options.DefaultScale; when it is true,
            // the existing scale is kept. In both cases a positive header scale (id 12) overrides
            // it further down.
            if (forceScaleWithOptions == false)
            {
                dxfPart.Nomenclature.Scale = options.DefaultScale;
            }

            // Without a header block, all attribute mapping is skipped, but default values and
            // CheckValues still run at the end.
            if (null != blocHeaderEntity)
            {
                // The Value of each header-table entry is the attribute tag to read. An id with no
                // entry, or a tag the block does not carry, leaves the field untouched.
                if (null != options.HeaderTable.GetById(0))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(0).Value,
                            out var attributeReference))
                    {
                        // Project is filled only when empty, so a value set before this call is
                        // kept; header values are stored upper-cased.
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Project))
                        {
                            dxfPart.Nomenclature.Project = attributeReference.Value.ToUpper();
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(1))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(1).Value,
                            out var attributeReference))
                    {
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Drawing))
                        {
                            dxfPart.Nomenclature.Drawing = attributeReference.Value.ToUpper();
                            // If the header gives an empty drawing number and a project is known,
                            // Drawing falls back to Part. Part has not yet been read from the
                            // header, because id 3 comes later, so this copies the part name that
                            // was set before this call.
                            if (string.IsNullOrEmpty(dxfPart.Nomenclature.Drawing))
                            {
                                if (string.IsNullOrEmpty(dxfPart.Nomenclature.Project) == false)
                                {
                                    dxfPart.Nomenclature.Drawing = dxfPart.Nomenclature.Part;
                                }
                            }
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(2))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(2).Value,
                            out var attributeReference))
                    {
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Assembly))
                        {
                            dxfPart.Nomenclature.Assembly = attributeReference.Value.ToUpper();
                            // Same fallback as for Drawing: an empty assembly attribute with a
                            // known project takes the Part value from before the header was read.
                            if (string.IsNullOrEmpty(dxfPart.Nomenclature.Assembly))
                            {
                                if (string.IsNullOrEmpty(dxfPart.Nomenclature.Project) == false)
                                {
                                    dxfPart.Nomenclature.Assembly = dxfPart.Nomenclature.Part;
                                }
                            }
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(3))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(3).Value,
                            out var attributeReference))
                    {
                        // Part is replaced when it is empty, or when it still equals the file name
                        // (a case-sensitive compare) and the header value is non-empty. For
                        // example, Part "BRACKET01" from file BRACKET01.dxf with attribute "b-12"
                        // becomes "B-12". A part name that differs from the file name is kept.
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Part) ||
                            (dxfPart.Nomenclature.Part == dxfPart.DxfFile.FileNameWithoutExtension &&
                             string.IsNullOrEmpty(attributeReference.Value) == false))
                        {
                            dxfPart.Nomenclature.Part = attributeReference.Value.ToUpper();
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(4))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(4).Value,
                            out var attributeReference))
                    {
                        // The profile name is turned into a view only when no profile name is set
                        // yet; an unmatched name yields a view over UnknownProfile rather than
                        // null.
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Profile.Name))
                        {
                            dxfPart.Nomenclature.Profile = GetProfileView(attributeReference.Value.ToUpper(),options.Unit);
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(5))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(5).Value,
                            out var attributeReference))
                    {
                        // Quantity is taken from the header only while it is still 1; any other
                        // quantity already present is kept.
                        if (dxfPart.Nomenclature.Quantity == 1)
                        {
                            dxfPart.Nomenclature.Quantity = ConversionFunctions.StringToInt(attributeReference.Value);
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(6))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(6).Value,
                            out var attributeReference))
                    {
                        // Length and Width are overwritten whenever the attribute exists, with no
                        // emptiness check, using StringToDouble on the raw text.
                        dxfPart.Nomenclature.Length = ConversionFunctions.StringToDouble(attributeReference.Value);
                    }
                }

                if (null != options.HeaderTable.GetById(7))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(7).Value,
                            out var attributeReference))
                    {
                        dxfPart.Nomenclature.Width = ConversionFunctions.StringToDouble(attributeReference.Value);
                    }
                }

                if (null != options.HeaderTable.GetById(8))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(8).Value,
                            out var attributeReference))
                    {
                        // Material and Treatment follow the same rule: they are looked up only
                        // when the current view has no name, and an unmatched name gives a default
                        // view.
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Material.Name))
                        {
                            dxfPart.Nomenclature.Material = GetMaterialView(attributeReference.Value.ToUpper());
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(9))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(9).Value,
                            out var attributeReference))
                    {
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Treatment.Name))
                        {
                            dxfPart.Nomenclature.Treatment = GetTreatmentView(attributeReference.Value.ToUpper());
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(10))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(10).Value,
                            out var attributeReference))
                    {
                        // Description and Comment1 to Comment3 (ids 10, 11, 15 and 16) are copied
                        // upper-cased, each only when the field is still empty.
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Description))
                        {
                            dxfPart.Nomenclature.Description = attributeReference.Value.ToUpper();
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(11))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(11).Value,
                            out var attributeReference))
                    {
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Comment1))
                        {
                            dxfPart.Nomenclature.Comment1 = attributeReference.Value.ToUpper();
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(15))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(15).Value,
                            out var attributeReference))
                    {
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Comment2))
                        {
                            dxfPart.Nomenclature.Comment2 = attributeReference.Value.ToUpper();
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(16))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(16).Value,
                            out var attributeReference))
                    {
                        if (string.IsNullOrEmpty(dxfPart.Nomenclature.Comment3))
                        {
                            dxfPart.Nomenclature.Comment3 = attributeReference.Value.ToUpper();
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(12))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(12).Value,
                            out var attributeReference))
                    {
                        // The header scale is applied only when it converts to a value above zero;
                        // otherwise the scale chosen above stays.
                        if (ConversionFunctions.StringToDouble(attributeReference.Value) > 0d)
                        {
                            dxfPart.Nomenclature.Scale = ConversionFunctions.StringToDouble(attributeReference.Value);
                        }
                    }
                }

                if (null != options.HeaderTable.GetById(14))
                {
                    if (blocHeaderEntity.Attributes.TryGetValue(options.HeaderTable.GetById(14).Value,
                            out var attributeReference))
                    {
                        // Id 14 gives a thickness that builds a profile name only when the profile
                        // name is still empty at this point, including after id 4. The name is the
                        // gusset prefix for the unit followed by the thickness, so a prefix "PL"
                        // and a thickness of 8 give "PL8".
                        if (ConversionFunctions.StringToDouble(attributeReference.Value) > 0d)
                        {
                            if (string.IsNullOrEmpty(dxfPart.Nomenclature.Profile.Name))
                            {
                                var thickness = ConversionFunctions.StringToDouble(attributeReference.Value);
                                ProfilePrefix prefix = null;
                                if (prefix == null)
                                {
                                    prefix = Param.GetGussetPrefix(options.Unit);
                                }

                                if (thickness > 0 && prefix != null)
                                {
                                    // A null or empty prefix leaves the profile unchanged.
                                    if (string.IsNullOrEmpty(prefix.Value) == false)
                                    {
                                        var profileName = prefix.Value + thickness;
                                        dxfPart.Nomenclature.Profile = GetProfileView(profileName,options.Unit);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs whether or not a header block was found, passing the EyeShot import layer table
            // name and true. CheckValues follows, so it sees the values after defaults are
            // applied.
            CadNomenclatureControl.GetNomenclatureDefaultValues(dxfPart.Nomenclature, StringEnum.GetStringValue(TableName.EyeShotImportLayer), true);
            dxfPart.Nomenclature.CheckValues();
        }

        /// <summary>
        /// Looks up a profile row by name and unit. A blank name, or a row that is null or DBNull,
        /// returns a view over a new UnknownProfile, so callers never receive null.
        /// </summary>
        private static ProfileView GetProfileView(string profile, Unite unite)
        {
            if (string.IsNullOrEmpty(profile) == false)
            {
                var profilRow = PartView_Table.GetProfil(profile,unite);
                if (profilRow.IsNullOrDbNull() == false)
                {
                    return  profilRow.ToCam3D().GetView();
                }
            }

            return new ProfileView(new ValvoNia.Cad.Cam3D.BaseData.UnknownProfile());
        }

        /// <summary>
        /// Takes the first material row that matches the name; a blank name or no match returns a
        /// view over a new default Material.
        /// </summary>
        private static MaterialView GetMaterialView(string material)
        {
            if (string.IsNullOrEmpty(material) == false)
            {
                var materialRow = Material_Factory.GetByNam(material)
                                                  .GetFirst();
                if (materialRow.IsNullOrDbNull() == false)
                {
                    return materialRow.ToCam3D().GetView();
                }
            }

            return new MaterialView(new ValvoNia.Cad.Cam3D.BaseData.Material());
        }

        /// <summary>
        /// Same pattern as GetMaterialView for treatments, falling back to a view over a new
        /// Treatment.
        /// </summary>
        private static TreatmentView GetTreatmentView(string treatment)
        {
            if (string.IsNullOrEmpty(treatment) == false)
            {
                var treatmentRow = Treatment_Factory.GetByNam(treatment)
                                                    .GetFirst();
                if (treatmentRow.IsNullOrDbNull() == false)
                {
                    return treatmentRow.ToCam3D().GetView();
                }
            }

            return new TreatmentView(new ValvoNia.Cad.Cam3D.BaseData.Treatment());
        }
        /// <summary>
        /// Same pattern for paintings: the name passed in treatment is looked up through
        /// Painting_Factory, falling back to a view over a new Painting.
        /// </summary>
        private static PaintingView GetPaintingView(string treatment)
        {
            if (string.IsNullOrEmpty(treatment) == false)
            {
                var paintinglRow = Painting_Factory.GetByNam(treatment)
                                                  .GetFirst();
                if (paintinglRow.IsNullOrDbNull() == false)
                {
                    return paintinglRow.ToCam3D().GetView();
                }
            }

            return new PaintingView(new ValvoNia.Cad.Cam3D.BaseData.Painting());
        }
    }
}
