/*
 * Builds the translated combo list of assembly weld types, where each entry carries the enum's
 * integer value, a translated label and a 16x16 icon from the AssemblyWeldTypeImage resources.
 * GetAll creates an empty collection and sends every entry through the local AddNewItem overload.
 * That overload converts the enum to its number and looks up its label before handing the entry to
 * the base list, so each entry's value and text come from one argument.
 */
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class AssemblyWeldTypeCollection : TradComboList<AssemblyWeldType>
    {
        /// <summary>
        /// Takes the enum itself, so the number and the translation key cannot disagree: both are
        /// derived from assemblyWeldType. The icon may be null, as the None entry shows. The last
        /// base argument is always passed as null here.
        /// </summary>
        protected AssemblyWeldType AddNewItem(Cad.Cam3D.AssemblyWeldType assemblyWeldType, System.Drawing.Icon icon16x16)
        {
            return base.AddNewItem((int)assemblyWeldType, ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(Cad.Cam3D.AssemblyWeldType), assemblyWeldType), icon16x16, null);
        }

        /// <summary>
        /// Builds a new collection on every call, and each call reads the 26 icons again through
        /// ResourceManager.GetObject. Entries keep the order in which they are added, so the
        /// sequence below is the display order.
        /// </summary>
        public static AssemblyWeldTypeCollection GetAll()
        {
            AssemblyWeldTypeCollection l = new AssemblyWeldTypeCollection();

            // None comes first and is the only entry added without an image.
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.None, null);
                                                
            // From ISO 2553_IN_WELD / ROOT / EDGE
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Edge_Flange, AssemblyWeldTypeImage.WeldingType_01);
            // Each icon resource is used once, in sequence by position in this list. An entry's
            // image is therefore chosen by hand here and is not derived from its enum value.
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Square_Groove_Square_Butt, AssemblyWeldTypeImage.WeldingType_02);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Bevel_Groove_Single_V_Butt, AssemblyWeldTypeImage.WeldingType_03);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Bevel_Groove_Single_Bevel_Butt, AssemblyWeldTypeImage.WeldingType_04);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Single_V_Butt_With_Broad_Root_Face, AssemblyWeldTypeImage.WeldingType_05);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Single_Bevel_Butt_With_Broad_Root_Face, AssemblyWeldTypeImage.WeldingType_06);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.U_Groove_Single_U_Butt, AssemblyWeldTypeImage.WeldingType_07);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.J_Groove_J_Butt, AssemblyWeldTypeImage.WeldingType_08);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Bevel_Backing, AssemblyWeldTypeImage.WeldingType_09);

            // From ISO 3677
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Fillet, AssemblyWeldTypeImage.WeldingType_10);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Plug, AssemblyWeldTypeImage.WeldingType_11);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Spot, AssemblyWeldTypeImage.WeldingType_12);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Seam, AssemblyWeldTypeImage.WeldingType_13);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Slot, AssemblyWeldTypeImage.WeldingType_14);

            // From AWS_WELD_RWD_1e
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Flare_Bevel_Groove, AssemblyWeldTypeImage.WeldingType_15);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Flare_V_Groove, AssemblyWeldTypeImage.WeldingType_16);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Corner_Flange, AssemblyWeldTypeImage.WeldingType_17);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Partial_Penetration_Single_Bevel_Butt_Plus_Fillet, AssemblyWeldTypeImage.WeldingType_18);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Partial_Penetration_Square_Groove_Plus_Fillet, AssemblyWeldTypeImage.WeldingType_19);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Melt_Through, AssemblyWeldTypeImage.WeldingType_20);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Flanked_Bevel_Groove_Single_V_Butt, AssemblyWeldTypeImage.WeldingType_21);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Flanked_Bevel_Groove_Single_Bevel_Butt, AssemblyWeldTypeImage.WeldingType_22);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Edge, AssemblyWeldTypeImage.WeldingType_23);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Iso_Surfacing, AssemblyWeldTypeImage.WeldingType_24);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Fold, AssemblyWeldTypeImage.WeldingType_25);
            l.AddNewItem(Cad.Cam3D.AssemblyWeldType.Inclined, AssemblyWeldTypeImage.WeldingType_26);

            // The filled list holds 27 entries: None plus 26 weld types.
            return l;
        }

    }
}
