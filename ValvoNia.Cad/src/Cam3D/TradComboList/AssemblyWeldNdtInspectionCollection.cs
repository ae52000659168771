/*
 * Provides the NDT inspection choices for a combo list, one item for every value of the enum. Each
 * item stores only the integer value. Its display text is rebuilt on each read by converting that
 * integer back to the enum and, for anything other than None, putting the inspection code from
 * AssemblyWeldTail in front.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class AssemblyWeldNdtInspection : TradComboListItem
    {
        public override string TradText
        {
            get
            {
                // Enum.ToObject does not check that the integer names a member, so any stored
                // Value converts and is passed to the code lookup.
                Cad.Cam3D.AssemblyWeldNdtInspection inspection = (Cad.Cam3D.AssemblyWeldNdtInspection) Enum.ToObject(
                    typeof(Cad.Cam3D.AssemblyWeldNdtInspection), Value);
                if (inspection != Cad.Cam3D.AssemblyWeldNdtInspection.None)
                {
                    // Gives "code - translated name", while None shows the translated name alone.
                    return String.Format("{0} - {1}", AssemblyWeldTail.GetNDTInspectectionCode(inspection), base.TradText);
                }
                return base.TradText;
            }
        }
    }

    public class AssemblyWeldNdtInspectionCollection : TradComboList<AssemblyWeldNdtInspection>
    {
        protected AssemblyWeldNdtInspection AddNewItem(ValvoNia.Cad.Cam3D.AssemblyWeldNdtInspection value)
        {
            AssemblyWeldNdtInspection item = base.AddNewItem((int)value, 
                Traduction.GetTradEnumKeyWord(typeof(Cad.Cam3D.AssemblyWeldNdtInspection), value), 
                null, null);
            return item;
        }

        public static AssemblyWeldNdtInspectionCollection GetAll()
        {
            AssemblyWeldNdtInspectionCollection collection = new AssemblyWeldNdtInspectionCollection();
            // Enum.GetValues returns values sorted by underlying value, so None is included and
            // the list follows the enum's numbering.
            foreach (Cad.Cam3D.AssemblyWeldNdtInspection value in Enum.GetValues(typeof(Cad.Cam3D.AssemblyWeldNdtInspection)))
            {
                collection.AddNewItem(value);
            }
            return collection;
        }
    }
}
