/*
 * Fills a combo list with one entry per Technology value. A temporary RobotTechnologyItem yields
 * Value and Text, AddNewItem takes them, and the technology is then stored on the item it returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotTechnologyCollection : TradComboList<RobotTechnologyItem>
    {
        /// <summary>
        /// Returns a fresh collection each time, in Enum.GetValues order, sorted by value. An alias
        /// name adds a second entry with the same Value.
        /// </summary>
        public static RobotTechnologyCollection GetAll()
        {
            RobotTechnologyItem tradCADRobotxTechnoVarItem;
            RobotTechnologyCollection tradCADRobotxTechnoVarCol;
            Technology technology;
            
            tradCADRobotxTechnoVarCol = new RobotTechnologyCollection();
            var enumerator = Enum.GetValues(typeof(Technology)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                technology = (Technology)enumerator.Current;
                
                tradCADRobotxTechnoVarItem = new RobotTechnologyItem(technology);
                
                tradCADRobotxTechnoVarItem = tradCADRobotxTechnoVarCol.AddNewItem(tradCADRobotxTechnoVarItem.Value, tradCADRobotxTechnoVarItem.Text);
                // Technology is set on the returned item because the temporary one is no longer
                // referenced after AddNewItem.
                tradCADRobotxTechnoVarItem.Technology = technology;
            }
            return tradCADRobotxTechnoVarCol;
        }
        
        
    }
}
