/*
 * Copies nesting options, priority and descriptive text from a NestPart onto a dynamically typed
 * part object, whose members are resolved only at run time. The part's name fields are joined into
 * one comment, and each text value is passed through ToASCII with the shared encoder field before
 * it is stored. The text values go into the numbered custom fields custom1 to custom28, with one
 * fixed slot for each source property.
 */
using System;
using System.Linq;
using System.Reflection;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication, IActcutBaseApplication, IDisposable
    {
        protected void UpdateAgiPartInfos(dynamic agiPart, NestPart nestPart)
        {
            // If either argument is null, the method returns without changing anything.
            if (agiPart != null && nestPart != null)
            {
                // The six symmetry and rotation flags are passed by position, so their order has
                // to match the parameter order of the part's SetNestingOptions.
                agiPart.SetNestingOptions(
                    nestPart.AllowSym0,
                    nestPart.AllowSymX,
                    nestPart.AllowSymY,
                    nestPart.AllowSymXY,
                    nestPart.AllowRotation90,
                    nestPart.AllowAnyRotation);
                agiPart.Priority = nestPart.Priority;

                // Blank and whitespace-only names are dropped before the join, so no doubled or
                // leading underscores appear. For example, project "P1", an empty drawing,
                // assembly "A" and part "X" give "P1_A_X". If all four are blank, the result is an
                // empty string.
                var additionalInfo = string.Join("_", new[]
                {
                    nestPart.ProjectName,
                    nestPart.DrawingName,
                    nestPart.AssemblyName,
                    nestPart.PartName
                }.Where(s => !string.IsNullOrWhiteSpace(s)));

                agiPart.Comment = additionalInfo.ToASCII(encoder);
                // The value is read back from Comment after it is assigned, so both members hold
                // the same text and the conversion runs only once.
                agiPart.AdditionalNestInfo = agiPart.Comment;

                // Unlike the joined comment, these values are not filtered for blanks; each one is
                // converted and stored as it comes.
                agiPart.SetCustomField("custom1", nestPart.ContractName.ToASCII(encoder));
                agiPart.SetCustomField("custom2", nestPart.ContractDescription.ToASCII(encoder));
                // The four names joined into the comment are also stored one by one in custom3,
                // custom5, custom6 and custom7.
                agiPart.SetCustomField("custom3", nestPart.ProjectName.ToASCII(encoder));
                agiPart.SetCustomField("custom4", nestPart.ProjectDescription.ToASCII(encoder));
                agiPart.SetCustomField("custom5", nestPart.DrawingName.ToASCII(encoder));
                agiPart.SetCustomField("custom6", nestPart.AssemblyName.ToASCII(encoder));
                agiPart.SetCustomField("custom7", nestPart.PartName.ToASCII(encoder));
                agiPart.SetCustomField("custom8", nestPart.MaterialName.ToASCII(encoder));
                agiPart.SetCustomField("custom9", nestPart.Description.ToASCII(encoder));
                agiPart.SetCustomField("custom10", nestPart.TreatmentName.ToASCII(encoder));
                agiPart.SetCustomField("custom11", nestPart.FinishName.ToASCII(encoder));
                agiPart.SetCustomField("custom12", nestPart.Comment1.ToASCII(encoder));
                agiPart.SetCustomField("custom13", nestPart.Comment2.ToASCII(encoder));
                agiPart.SetCustomField("custom14", nestPart.Comment3.ToASCII(encoder));
                agiPart.SetCustomField("custom15", nestPart.Comment4.ToASCII(encoder));
                agiPart.SetCustomField("custom16", nestPart.CustomerName.ToASCII(encoder));
                agiPart.SetCustomField("custom17", nestPart.ProjectComment1.ToASCII(encoder));
                agiPart.SetCustomField("custom18", nestPart.ProjectComment2.ToASCII(encoder));
                agiPart.SetCustomField("custom19", nestPart.ProjectComment3.ToASCII(encoder));
                agiPart.SetCustomField("custom20", nestPart.ProjectSource.ToASCII(encoder));
                agiPart.SetCustomField("custom21", nestPart.PartSource.ToASCII(encoder));
                agiPart.SetCustomField("custom22", nestPart.PhaseName.ToASCII(encoder));
                agiPart.SetCustomField("custom23", nestPart.JobName.ToASCII(encoder));
                agiPart.SetCustomField("custom24", nestPart.ExecutionClass.ToASCII(encoder));
                agiPart.SetCustomField("custom25", nestPart.PreparationDegree.ToASCII(encoder));
                agiPart.SetCustomField("custom26", nestPart.LengthUnit.ToASCII(encoder));
                agiPart.SetCustomField("custom27", nestPart.WidthUnit.ToASCII(encoder));
                // The tool name list fills custom28, the last slot.
                agiPart.SetCustomField("custom28", nestPart.ToolNameList.ToASCII(encoder));
            }
        }
    }
}
