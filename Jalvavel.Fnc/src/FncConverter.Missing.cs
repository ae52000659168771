using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Fnc.Parameters;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// The part-to-FNC conversion that every FNC conversion goes through (the file's single part, the Minosse and Rensaren
    /// programs' parts).
    /// </summary>
    public static partial class FncConverter
    {
        /// <summary>
        /// Converts a part into the FNC part entity, with the blocks chosen by convertFncBlocks: the head (project, drawing,
        /// part, material, the profile as the file's profile record names it, the part's length, in millimetres) and its
        /// origin, which Write needs to write the head; then its macros, each into the list of its block's kind (FncConverter.ToFnc
        /// converts them), its holes and its markings (FncConverter.OtherToFnc converts them, with the machine parameters' defaults,
        /// FncParameter.Default). A part without geometry (NoGeometry) gets its head only; the callers set its quantity. No
        /// piece shows the lead cut, scribing and outline conversions: a part holding such a tooling that the flags ask for
        /// stops here.
        /// </summary>
        public static PartEntity ToFnc(this Part part, ConvertFncBlocks convertFncBlocks, bool graphic = false)
        {
            if (part == null)
                throw new ArgumentNullException();

            var partEntity = new PartEntity();
            var head = partEntity.Head;
            head.Unite = FncUnit.Millimeter;
            head.Contract = part.GetProject()?.Name ?? string.Empty;
            head.Drawing = part.GetFirstDrawing()?.Name ?? string.Empty;
            head.Mark = part.Name;
            head.Material = part.GetMaterial()?.Name.Trim() ?? string.Empty;
            if (part.GetProfile() != null)
            {
                var fncProfile = part.GetProfile().ToFnc();
                head.Profil = fncProfile.P;
                head.ProfilCode = fncProfile.CP;
            }
            head.Lp = part.GetPartProfileItem().Length;
            partEntity.Liste_Origin.Add(new OrgBlock());

            if ((convertFncBlocks & ConvertFncBlocks.NoGeometry) != 0 || part.GetToolings() == null)
                return partEntity;

            var parameters = FncParameter.Default();
            foreach (PartTooling tooling in part.GetToolings())
            {
                if (tooling is PartMacro macro)
                {
                    if (!IsMacroAsked(macro, convertFncBlocks))
                        continue;
                    foreach (var block in macro.ToFnc(false, null, head.Unite))
                        AddMacroBlock(partEntity, block);
                }
                else if (tooling is PartHole hole && (convertFncBlocks & ConvertFncBlocks.Hole) != 0)
                {
                    partEntity.Liste_Hole.AddRange(hole.ToFnc(head.Unite, false, parameters));
                }
                else if (tooling is PartMarking marking && (convertFncBlocks & ConvertFncBlocks.Mark) != 0)
                {
                    partEntity.Liste_Mark.AddRange(marking.ToFnc(head.Unite, false, parameters));
                }
                else if ((tooling is IPartLeadcut && (convertFncBlocks & ConvertFncBlocks.LeadCut) != 0)
                    || (tooling is PartScribing && (convertFncBlocks & ConvertFncBlocks.Scribing) != 0)
                    || (tooling is PartContour && (convertFncBlocks & ConvertFncBlocks.Outline) != 0))
                {
                    throw new NotSupportedException("FncConverter.ToFnc(Part, ConvertFncBlocks): no piece shows the " + tooling.GetType().Name + " conversion");
                }
            }
            return partEntity;
        }

        /// <summary>Whether the flags ask for a macro of this kind (a saw macro goes with the macros).</summary>
        private static bool IsMacroAsked(PartMacro macro, ConvertFncBlocks convertFncBlocks)
        {
            switch (macro.Type)
            {
                case PartMacroType.Notch: return (convertFncBlocks & ConvertFncBlocks.Notch) != 0;
                case PartMacroType.Milling: return (convertFncBlocks & ConvertFncBlocks.Milling) != 0;
                case PartMacroType.Sp: return (convertFncBlocks & ConvertFncBlocks.SpMacro) != 0;
                case PartMacroType.Fold: return (convertFncBlocks & ConvertFncBlocks.MacroFold) != 0;
                default: return (convertFncBlocks & ConvertFncBlocks.Macro) != 0;
            }
        }

        /// <summary>Puts a macro's block into the part's list of its kind, in the order Write writes them.</summary>
        private static void AddMacroBlock(PartEntity partEntity, IPartMacroBlock block)
        {
            switch (block)
            {
                case MSawBlock sawBlock:
                    partEntity.Liste_MSaw.Add(sawBlock);
                    break;
                case MhtaBlock mhtaBlock:
                    partEntity.Liste_Mhta.Add(mhtaBlock);
                    break;
                case CopeBlock copeBlock:
                    switch (copeBlock.Type)
                    {
                        case FncMacroType.Notch: partEntity.Liste_Notch.Add(copeBlock); break;
                        case FncMacroType.Mill: partEntity.Liste_Mill_Macro.Add(copeBlock); break;
                        case FncMacroType.SpMacro: partEntity.Liste_Sp_Macro.Add(copeBlock); break;
                        case FncMacroType.Fold: partEntity.Liste_MacroFold.Add(copeBlock); break;
                        default: partEntity.Liste_Macro.Add(copeBlock); break;
                    }
                    break;
            }
        }
    }
}
