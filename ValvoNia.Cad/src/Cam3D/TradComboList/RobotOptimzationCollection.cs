/*
 * Lists every Optimization value as a combo list entry. A temporary RobotOptimzationItem supplies
 * Value and Text, AddNewItem takes those two, and the enum value is then written to the returned
 * item's Configuration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotOptimzationCollection : TradComboList<RobotOptimzationItem>
    {
        /// <summary>
        /// Builds a fresh collection per call, with entries in Enum.GetValues order: ascending by
        /// value. Aliased names yield repeated Values.
        /// </summary>
        public static RobotOptimzationCollection GetAll()
        {
            RobotOptimzationItem tradCADRobotxConfVarItem;
            RobotOptimzationCollection tradCADRobotxConfVarCol;
            Optimization optimization;
            
            tradCADRobotxConfVarCol = new RobotOptimzationCollection();
            var enumerator = Enum.GetValues(typeof(Optimization)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                optimization = (Optimization)enumerator.Current;
                
                tradCADRobotxConfVarItem = new RobotOptimzationItem(optimization);
                
                tradCADRobotxConfVarItem = tradCADRobotxConfVarCol.AddNewItem(tradCADRobotxConfVarItem.Value, tradCADRobotxConfVarItem.Text);
                // Only the item returned by AddNewItem is kept, so Configuration is set on it here
                // rather than on the temporary item.
                tradCADRobotxConfVarItem.Configuration = optimization;
            }
            return tradCADRobotxConfVarCol;
        }
        
        
    }
}
