/*
 * Converts a tool-file row into an FncTool. A drill row gives its own type and its diameter,
 * height, speed, angle and holder fields. A punch row is typed as punching, uses its diameter for
 * DN, DMin and DMax, and maps its length and width to height and width. A null row or any other
 * row type yields null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Fnc.Tools
{
    public static class Extensions
    {
        public static FncTool ToFncTool(this FncToolFileRow fr)
        {
            FncTool ft = null;

            if (fr != null)
            {
                // Drill rows are tested first. Height, Width and Material have no drill
                // counterpart, so they stay at their defaults.
                if (fr is FncToolFileRowDrill)
                {
                    var drill = fr as FncToolFileRowDrill;

                    ft = new FncTool
                    {
                        Type = drill.Type,
                        TS = drill.Outil.ToString(),
                        COD = drill.Cod.ToString(),
                        DN = drill.Dia.ToDouble(),
                        EMin = drill.E_min.ToDouble(),
                        EMax = drill.E_max.ToDouble(),
                        DMin = drill.Min.ToDouble(),
                        DMax = drill.Max.ToDouble(),
                        HStart = drill.Deb_h.ToDouble(),
                        HEnd = drill.Fin_h.ToDouble(),
                        Speed = drill.Vit.ToDouble(),
                        Angle = drill.Ang.ToDouble(),
                        ToolHolderDia = drill.ToolHolderDia.ToDouble(),
                        ToolHolderLen = drill.ToolHolderLen.ToDouble(),
                        Len = drill.Len.ToDouble(),
                    };
                }
                else if (fr is FncToolFileRowPunch)
                {
                    var punch = fr as FncToolFileRowPunch;

                    // Punch rows fill no height range, speed, angle or holder values, so those
                    // stay 0. With Dia 10, DN, DMin and DMax are all 10.
                    ft = new FncTool
                    {
                        Type = ValvoNia.Base.Enums.ToolType.Punching,
                        TS = punch.Outil.ToString(),
                        COD = punch.Cod.ToString(),
                        DN = punch.Dia.ToDouble(),
                        EMin = punch.E_min.ToDouble(),
                        EMax = punch.E_max.ToDouble(),
                        DMin = punch.Dia.ToDouble(),
                        DMax = punch.Dia.ToDouble(),
                        Height = punch.Len.ToDouble(),
                        Width = punch.Wid.ToDouble(),
                    };
                }

                if (ft != null)
                {
                    // Both row kinds replace FncTool's default Life of -1 with the row's LifeTime.
                    ft.Life = fr.LifeTime;

                    // A blank COD such as "  " becomes null, so KeyString prints "T1--10" rather
                    // than "T1-  -10" for a tool that KeyEquals already treats as having no COD.
                    if (string.IsNullOrWhiteSpace(ft.COD))
                    {
                        // Pour le moment on affecte à null si le COD est vide
                        ft.COD = null;
                    }
                }
            }

            return ft;
        }
    }
}
