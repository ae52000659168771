/*
 * Wraps one PartTooling item for conversion to CAM paths, supplying default lead and tool settings
 * that derived converters may override, and handing the conversion itself to a static ToCamPath
 * overload that receives the converter.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        public abstract partial class BaseCamPathConverter<T>:ICamPathConverter  where T : PartTooling
        {
            /// <summary>
            /// Defaults are an undefined lead-cut, no automatic lead-in, point lead-in and lead-out
            /// of zero size, and an empty tool description.
            /// </summary>
            public virtual LeadcutType LeadcutType { get => LeadcutType.Undefined; }
            public virtual bool AutomaticLeadIn { get => false; }
            public virtual LeadInType LeadInType { get => LeadInType.Point; }
            public virtual double LeadInDimension { get => 0; }
            public virtual LeadOutType LeadOutType { get => LeadOutType.Point; }
            public virtual double LeadOutDimension { get => 0; }
            public virtual string ToolDescription { get => string.Empty; }

            public BaseCamPathConverter(T item)
            {
                t = item;
            }

            public Part GetPart()
            {
                return t.GetPart();
            }

            public List<CamPath> ToCamPath()
            {
                // Passing this means any property the static overload reads resolves to the
                // concrete subclass's overrides.
                return BaseCamPathConverter<T>.ToCamPath(this);
            }
        }
    }
}
