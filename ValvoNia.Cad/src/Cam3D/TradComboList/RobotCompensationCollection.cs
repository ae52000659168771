/*
 * Builds the list of compensation directions from the Compensation enum. Each value is wrapped in
 * a temporary RobotCompensationItem for its Value and Text, added through AddNewItem, and the
 * value is then stored on the returned item.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    /// <summary>
    /// 補正方向のマスタ
    /// </summary>
    public class RobotCompensationCollection : TradComboList<RobotCompensationItem>
    {
        /// <summary>
        /// Returns a new collection each time, ordered by numeric value as Enum.GetValues sorts it.
        /// An enum with no members would give an empty collection.
        /// </summary>
        public static RobotCompensationCollection GetAll()
        {
            RobotCompensationItem tradCADRobotxCompVarItem;
            RobotCompensationCollection tradCADRobotxCompVarCol;
            Compensation val;
            
            tradCADRobotxCompVarCol = new RobotCompensationCollection();
            var enumerator = Enum.GetValues(typeof(Compensation)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                val = (Compensation)enumerator.Current;
                
                tradCADRobotxCompVarItem = new RobotCompensationItem(val);
                
                tradCADRobotxCompVarItem = tradCADRobotxCompVarCol.AddNewItem(tradCADRobotxCompVarItem.Value, tradCADRobotxCompVarItem.Text);
                // The constructor-built item is not used past AddNewItem, so the enum value must
                // be copied onto the returned item here.
                tradCADRobotxCompVarItem.Compensation = val;
            }
            return tradCADRobotxCompVarCol;
        }


    }
}
