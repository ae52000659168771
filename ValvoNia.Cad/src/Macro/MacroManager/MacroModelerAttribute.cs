/*
 * Declares an attribute that only stores five names and a BreakTranslation flag. Its single
 * constructor takes no arguments, so every value is set through named property assignments where
 * it is applied. With no AttributeUsage given, it defaults to any target, once per target.
 */
using ValvoNia;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    internal class MacroModelerAttribute : Attribute
    {
        private string name;
        private string robotName;
        private string millName;
        private string fenlavanName;
        private string ddxName;
        private bool breakTranslation;

        public string Name { get { return name; } set { name = value; } }
        public string RobotName { get { return robotName; } set { robotName = value; } }
        public string MillName { get { return millName; } set { millName = value; } }
        public string FenlavanName { get { return fenlavanName; } set { fenlavanName = value; } }
        public string DDXName { get { return ddxName; } set { ddxName = value; } }
        public bool BreakTranslation { get { return breakTranslation; } set { breakTranslation = value; } }

        public MacroModelerAttribute()
        {

        }
    }
}
