/*
 * Lists every Priority value as a combo list entry. Value and Text come from a temporary
 * RobotPriorityItem and are given to AddNewItem, and the priority is then written to the returned
 * item.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotPriorityCollection : TradComboList<RobotPriorityItem>
    {
        /// <summary>
        /// Builds a new collection on each call, in ascending numeric order from Enum.GetValues.
        /// Aliased names add repeated Values.
        /// </summary>
        public static RobotPriorityCollection GetAll()
        {
            RobotPriorityItem tradCADRobotxPriorityVarItem;
            RobotPriorityCollection tradCADRobotxPriorityVarCol;
            Priority priority;
            
            tradCADRobotxPriorityVarCol = new RobotPriorityCollection();
            var enumerator = Enum.GetValues(typeof(Priority)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                priority = (Priority)enumerator.Current;
                
                tradCADRobotxPriorityVarItem = new RobotPriorityItem(priority);
                
                tradCADRobotxPriorityVarItem = tradCADRobotxPriorityVarCol.AddNewItem(tradCADRobotxPriorityVarItem.Value, tradCADRobotxPriorityVarItem.Text);
                // The temporary item is discarded, so Priority is set on the returned item
                // instead.
                tradCADRobotxPriorityVarItem.Priority = priority;
            }
            return tradCADRobotxPriorityVarCol;
        }


    }
}
