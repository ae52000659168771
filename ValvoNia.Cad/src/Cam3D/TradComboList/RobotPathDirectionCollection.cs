/*
 * Turns the PathDirection enum into combo list entries. Each value passes through a temporary
 * RobotPathDirectionItem to produce Value and Text, which go to AddNewItem, and the direction is
 * then set on the returned item.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotPathDirectionCollection : TradComboList<RobotPathDirectionItem>
    {
        /// <summary>
        /// A new collection per call, ordered by numeric value as Enum.GetValues returns. Names
        /// that alias one value each add an entry.
        /// </summary>
        public static RobotPathDirectionCollection GetAll()
        {
            RobotPathDirectionItem tradCADRobotxCanalVarItem;
            RobotPathDirectionCollection tradCADRobotxCanalVarCol;
            PathDirection direction;
            
            tradCADRobotxCanalVarCol = new RobotPathDirectionCollection();
            var enumerator = Enum.GetValues(typeof(PathDirection)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                direction = (PathDirection)enumerator.Current;
                
                tradCADRobotxCanalVarItem = new RobotPathDirectionItem(direction);
                
                tradCADRobotxCanalVarItem = tradCADRobotxCanalVarCol.AddNewItem(tradCADRobotxCanalVarItem.Value, tradCADRobotxCanalVarItem.Text);
                // The reference to the temporary item was replaced by AddNewItem's result, so
                // Direction is assigned to that returned item.
                tradCADRobotxCanalVarItem.Direction = direction;
            }
            return tradCADRobotxCanalVarCol;
        }
        
    }
}
