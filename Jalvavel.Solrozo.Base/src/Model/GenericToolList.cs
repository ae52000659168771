/*
 * Holds a serializable list of GenericTool objects and filters it: one method returns tools whose
 * MainCode equals 10151, and the other matches tool type, approximate diameter, properties and
 * disabled state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using System.IO.Ports;
using Jalvavel.Solrozo.Base.Model;
using System.Windows.Forms;
using ValvoNia.Base;
using System.Drawing.Design;
using ValvoNia.Cad;
using ValvoNia.Base.Attributes;
using ValvoNia.Single;
namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class GenericToolList : List<GenericTool>
    {
        public List<GenericTool> GetDrillings()
        {
            return FindAll(match => match.MainCode == 10151);
        }

        public List<GenericTool> Find(ToolType toolType, double Diametre, ToolProperty properties = ToolProperty.None, bool disabled = false)
        {
            // An empty list yields null instead of an empty list, so callers must check for null.
            if (this.Count > 0)
            {
                return FindAll(delegate(GenericTool tool)
                {
                    // The difference must be strictly below 0.1: 9.95 matches 10, while 9.85 does
                    // not.
                    var result = Math.Abs(tool.Diameter - Diametre) < 0.1;
                    // Properties must be exactly equal, so a tool carrying any flag fails the
                    // default None.
                    if (tool.Disabled == disabled && tool.Properties == properties && ((tool.Type == toolType) && result))
                        return true;
                    return false;
                });
            }
            return null;
        }
    }
}
