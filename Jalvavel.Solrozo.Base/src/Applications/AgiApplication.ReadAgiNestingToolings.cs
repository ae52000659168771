/*
 * Builds a list of GenericTool entries from parallel tool arrays in an AGI nesting's Content. Each
 * tool code is matched against the known turret, punching and cut codes to pick a ToolType. A
 * quantity is then taken from the cut or safe-under totals or the per-tool array, scaled by the
 * G-code length, filtered, and merged into any equal entry. Any exception is logged, and the tools
 * gathered so far are returned.
 */
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        protected static List<GenericTool> ReadAgiNestingToolings(dynamic agiNesting)
        {
            List<ActcutToolCodes> toolCodes;
            string callOutName;
            var nesting = agiNesting.Nesting;
            var objs = nesting.Content;
            var toolings = new List<GenericTool>();
            try
            {
                // The code array drives the loop; with no codes an empty list is returned before
                // the other arrays are read.
                var toolCodesIn = (int[])ReadAgiToolingValues<int>(objs, "toolCodesIn");
                if (toolCodesIn.Length == 0)
                    return toolings;

                var toolNamesIn = (string[])ReadAgiToolingValues<string>(objs, "toolNamesIn");
                var diamstersIn = (double[])ReadAgiToolingValues<double>(objs, "toolDiamtersIn");


                // These arrays share position i with the codes, and each is used only when it is
                // long enough to reach i.
                var widthsIn = (double[])ReadAgiToolingValues<double>(objs, "toolWidthsIn");
                var quantitiesIn = (double[])ReadAgiToolingValues<double>(objs, "toolQuantitiesIn");
                var gCodeLenghtsIn = (double[])ReadAgiToolingValues<double>(objs, "gCodeLenghtsIn");

                // Find returns the first match, so if a code appears twice, turret codes win over
                // punching codes, and both win over the Cut entry.
                toolCodes = SolrozoConstants.ToolCodes.GetTurretCodes();
                toolCodes.AddRange(SolrozoConstants.ToolCodes.GetByType(ToolType.Punching));
                toolCodes.Add(new SolrozoConstants.ToolCodes.Cut());

                for (int i = 0; i < toolCodesIn.Length; i++)
                {
                    var aGenericTool = new GenericTool(ToolCompareType.ActCut) { Code = toolCodesIn[i].ToString() };
                    callOutName = toolNamesIn[i].ToUpper();
                    aGenericTool.Name = callOutName;

                    var attainedCode = toolCodes.Find(item => item.Code == toolCodesIn[i]);
                    // The type comes from the matched code's ToolType; if that is null, code 1
                    // gives Cutting, and an unmatched code gives Undefined.
                    aGenericTool.Type = (attainedCode != null && attainedCode.ToolType != null) ?
                       attainedCode.ToolType.Value : (attainedCode != null && attainedCode.Code == 1)
                            ? ToolType.Cutting : ToolType.Undefined;
                    if (diamstersIn.Length > i)
                    {
                        aGenericTool.Diameter = diamstersIn[i];
                        if (widthsIn.Length > i)
                        {
                            aGenericTool.Width = widthsIn[i];
                        }
                        // A tool with a diameter starts at Int32.MaxValue and keeps it only if
                        // none of the branches below replace it.
                        aGenericTool.Quantity = Int32.MaxValue;
                    }
                    var isCutter = (attainedCode != null) && (attainedCode.Code == 1);
                    if (isCutter)
                    {
                        aGenericTool.Quantity = (int)objs.GetValue("cutQuantity");
                    }
                    else
                    {
                        // Code 31 counts as safe-under only when the upper-cased name equals
                        // SafeUnderOneMeterBoring; otherwise the per-tool quantity applies.
                        var safeUnderCondition = ((attainedCode != null) && (attainedCode.Code == 31));
                        if (safeUnderCondition &&
                                    (aGenericTool.Name == SolrozoConstants.NameCodes.SafeUnderOneMeterBoring))
                        {
                            aGenericTool.Quantity = (int)objs.GetValue("safeUnderQuantity");
                        }
                        else
                        {
                            if (quantitiesIn.Length > i)
                            {
                                aGenericTool.Quantity = Convert.ToInt32(quantitiesIn[i]);
                            }
                        }
                    }
                    if (gCodeLenghtsIn.Length > i)
                    {
                        // The product is taken in long and clamped to int range, and the length is
                        // truncated first. Quantity 3 with length 2.7 gives 3*2=6, while
                        // Int32.MaxValue times 2 clamps back to Int32.MaxValue.
                        aGenericTool.Quantity = (int)Math.Max(Int32.MinValue, Math.Min(Int32.MaxValue, (long)aGenericTool.Quantity * (int)gCodeLenghtsIn[i]));
                    }

                    // Zero or negative quantities drop the tool; above 200000, including a clamped
                    // MaxValue, the tool is kept with quantity 0.
                    if (aGenericTool.Quantity <= 0)
                        continue;
                    if (aGenericTool.Quantity > 200000)
                        aGenericTool.Quantity = 0;

                    // An entry equal under GenericTool's == absorbs the new quantity instead of a
                    // second entry being added.
                    var x = toolings.Find(item => item == aGenericTool);

                    if (x != null)
                        x.Quantity = aGenericTool.Quantity + x.Quantity;
                    else
                        toolings.Add(aGenericTool);
                }
            }
            catch (Exception exp)
            {
                // Errors are logged, not rethrown, so callers get the tools added before the
                // failure.
                Log.WriteLog(exp, "Y10", String.Empty);
            }
            return toolings;
        }

    }
}
