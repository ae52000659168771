/*
 * Builds combo list entries for every PathOrientation value. A temporary RobotPathOrientationItem
 * yields the Value and Text passed to AddNewItem, and the orientation is then stored on the item
 * AddNewItem hands back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotPathOrientationCollection : TradComboList<RobotPathOrientationItem>
    {
        /// <summary>
        /// Each call creates a new collection, filled in the ascending numeric order of
        /// Enum.GetValues. Values declared 2, 0, 1 end up 0, 1, 2.
        /// </summary>
        public static RobotPathOrientationCollection GetAll()
        {
            RobotPathOrientationItem tradCADRobotxToolVarItem;
            RobotPathOrientationCollection tradCADRobotxToolVarCol;
            PathOrientation orientation;
            
            tradCADRobotxToolVarCol = new RobotPathOrientationCollection();
            var enumerator = Enum.GetValues(typeof(PathOrientation)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                orientation = (PathOrientation)enumerator.Current;
                
                tradCADRobotxToolVarItem = new RobotPathOrientationItem(orientation);
                
                tradCADRobotxToolVarItem = tradCADRobotxToolVarCol.AddNewItem(tradCADRobotxToolVarItem.Value, tradCADRobotxToolVarItem.Text);
                // Only the returned item is kept after this point, so Orientation has to be set on
                // it here.
                tradCADRobotxToolVarItem.Orientation = orientation;
            }
            return tradCADRobotxToolVarCol;
        }
        
    }
}
