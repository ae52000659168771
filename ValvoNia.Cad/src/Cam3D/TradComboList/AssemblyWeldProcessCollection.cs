/*
 * Provides the weld process choices for a combo list, one item per enum value. The item text is
 * put together on each read. Any process other than None shows its ISO 2553 code and its AWS code
 * in parentheses before the translated name, while None shows the name alone.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.WeldingSymbol;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class AssemblyWeldProcess : TradComboListItem
    {
        public override string TradText
        {
            get
            {
                // Turns the stored integer back into the enum so the code lookups below take a
                // typed process.
                Cad.Cam3D.AssemblyWeldProcess process = (Cad.Cam3D.AssemblyWeldProcess) Enum.ToObject(typeof(Cad.Cam3D.AssemblyWeldProcess), Value);
                if (process != Cad.Cam3D.AssemblyWeldProcess.None)
                {
                    // Gives "(iso) (aws) name". Both codes come from AssemblyWeldTail for the same
                    // process and differ only in representation mode.
                    return String.Format("({0}) ({1}) {2}", 
                        AssemblyWeldTail.GetProcessCode(WeldingSymbolRepresentationMode.ISO2553, process),
                        AssemblyWeldTail.GetProcessCode(WeldingSymbolRepresentationMode.AWS24, process), base.TradText);
                }
                return base.TradText;
            }
        }
    }

    public class AssemblyWeldProcessCollection : TradComboList<AssemblyWeldProcess>
    {
        protected AssemblyWeldProcess AddNewItem(ValvoNia.Cad.Cam3D.AssemblyWeldProcess value)
        {
            AssemblyWeldProcess item = base.AddNewItem((int)value, 
                Traduction.GetTradEnumKeyWord(typeof(Cad.Cam3D.AssemblyWeldProcess), value), 
                null, null);
            return item;
        }

        public static AssemblyWeldProcessCollection GetAll()
        {
            AssemblyWeldProcessCollection collection = new AssemblyWeldProcessCollection();
            // Every value from Enum.GetValues is added, None included, in ascending order of
            // underlying value.
            foreach (Cad.Cam3D.AssemblyWeldProcess value in Enum.GetValues(typeof(Cad.Cam3D.AssemblyWeldProcess)))
            {
                collection.AddNewItem(value);
            }
            return collection;
        }
    }
}
