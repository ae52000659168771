/*
 * Builds a translated combo list holding one entry per robot version enum member.
 */
using devDept.Eyeshot;
using ValvoNia.Base;
using static ValvoNia.Base.Param;
using ValvoNia.Cad.Robot;
using System;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotVersionCollection : TradComboList<RobotVersionItem>
    {
        public static RobotVersionCollection GetAll()
        {
            RobotVersionItem robotVersionItem = default(RobotVersionItem);
            RobotVersionCollection robotVersionCollection = new RobotVersionCollection();
            
            // One entry per member, in the order Enum.GetValues returns them: the entry's value is
            // the member cast to int, its text is the translated keyword, and the item returned by
            // AddNewItem then gets the member itself.
            foreach (ValvoNia.Cad.Robot.Version rob in Enum.GetValues(typeof(ValvoNia.Cad.Robot.Version)))
            {
                robotVersionItem = robotVersionCollection.AddNewItem((int)rob, Traduction.GetTradEnumKeyWord(typeof(ValvoNia.Cad.Robot.Version), rob));
                robotVersionItem.Version = rob;
            }
            return robotVersionCollection;
        }
    }
}
