/*
 * Describes kinds of workstation as bindable items. Each item pairs an integer index with a label,
 * an optional translated label, 16x16 and 32x32 icons and an optional Telsazo icon. Static factory
 * methods build fixed lists of these items. Each factory creates a new WorkstationTypeCollection,
 * adds items in a set order through AddNewItem, and returns it. AddNewItem clones the resource
 * icons into every new item, so two factory calls never share item objects. Items are found
 * afterwards by label or by WsType with a linear scan that returns the first match. Only TradText
 * can change after construction, and it is the only property that raises PropertyChanged.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;

namespace ValvoNia.Base.WorkstationType
{

    /// <summary>
    /// The debugger view shows the index, the label and the index cast to WsType.
    /// </summary>
    [DebuggerDisplay("Index={Index}, Text={Text}, Type={Type}")]
    public class WorkstationType : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at -1, but the only constructor always overwrites it with the given index.
        /// </summary>
        private int _Index = -1;
        private string _Text;
        /// <summary>
        /// Stays null until a translation is assigned; while it is null, TradText returns _Text.
        /// </summary>
        private string _TradText;
        private Icon _Icon16;
        private Icon _Icon32;
        private Icon _Icon32Telsazo;

        /// <summary>
        /// Raised only by the TradText setter, because every other property is read-only.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The icons are cloned so each item owns its own copies. icon16 and icon32 must not be
        /// null, because Clone is called on them unconditionally. The Telsazo icon is optional.
        /// </summary>
        internal WorkstationType(int index, string text, Icon icon16, Icon icon32, Icon icon32Telsazo)
        {
            _Index = index;
            _Icon32 = icon32.Clone() as Icon;
            if (icon32Telsazo != null)
            {
                _Icon32Telsazo = icon32Telsazo.Clone() as Icon;
            }
            _Icon16 = icon16.Clone() as Icon;
            _Text = text;
        }

        /// <summary>
        /// Invokes the handlers only when at least one is subscribed, and passes this item as the
        /// sender.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public int Index
        {
            get
            {
                return _Index;
            }
        }

        public string Text
        {
            get
            {
                return _Text;
            }
        }

        public string TradText
        {
            get
            {
                if (_TradText != null)
                {
                    return _TradText;
                }
                else
                {
                    return _Text;
                }
            }
            set
            {
                // The comparison is by string value, so assigning the same translation again
                // raises no event. Assigning null after a translation was set raises the event and
                // makes the getter fall back to Text.
                if (_TradText != value)
                {
                    _TradText = value;
                    OnPropertyChanged("TradText");
                }
            }
        }

        public Icon Icon16
        {
            get
            {
                return _Icon16;
            }
        }

        public Icon Icon32
        {
            get
            {
                return _Icon32;
            }
        }

        /// <summary>
        /// Kinds with no dedicated Telsazo icon reuse the 32x32 icon, so this property never returns
        /// null for a constructed item.
        /// </summary>
        public Icon Icon32Telsazo
        {
            get
            {
                if (_Icon32Telsazo != null)
                {
                    return _Icon32Telsazo;
                }
                else
                {
                    return _Icon32;
                }
            }
        }

        /// <summary>
        /// Casts the stored index without any check, so indexes such as -1, 99, 1000 or 2000 from
        /// GetAll still produce WsType values, whether or not WsType names them.
        /// </summary>
        public WsType Type
        {
            get
            {
                return (WsType)_Index;
            }
        }

        /// <summary>
        /// Joins the fixed integers below with commas and no spaces, giving "1,2,3,5,11". It reads
        /// no collection, so its result does not follow changes to the factory lists.
        /// </summary>
        public static string GetEnumMachineTypeBar()
        {
            int[] list = { 1, 2, 3, 5, 11 };
            return string.Join(",", list);
        }

    }

    /// <summary>
    /// As a BindingList it notifies bound controls when items are added or removed. Because
    /// WorkstationType implements INotifyPropertyChanged, it also reports a TradText change on an
    /// item as a change to the list.
    /// </summary>
    public class WorkstationTypeCollection : BindingList<WorkstationType>
    {

        /// <summary>
        /// Internal, so code outside this assembly gets collections only through the static factory
        /// methods.
        /// </summary>
        internal WorkstationTypeCollection()
        {
        }

        /// <summary>
        /// Leaving out the last argument gives the item no Telsazo icon of its own.
        /// </summary>
        internal void AddNewItem(int index, string text, Icon icon16, Icon icon32, Icon icon32Telsazo = null)
        {
            Add(new WorkstationType(index, text, icon16, icon32, icon32Telsazo));
        }

        /// <summary>
        /// Compares Text exactly and case-sensitively, ignores TradText, and returns the first
        /// match or null. In the GetAll list, indexes 9 and 99 are both labelled "Fin de Postes",
        /// so this indexer returns the index 9 item.
        /// </summary>
        public WorkstationType this[string text]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Text == text)
                    {
                        return this[i];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Compares each item's Type, which is its index cast to WsType, and returns the first
        /// match or null. Every index in the GetAll list occurs once, so each WsType value matches
        /// at most one item there.
        /// </summary>
        public WorkstationType GetByWsType(WsType enumVal)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Type == enumVal)
                {
                    return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Adds 13 items with indexes 0 through 12 in ascending order, so each item's position in
        /// the list equals its index.
        /// </summary>
        public static WorkstationTypeCollection GetAllWithoutEndWs()
        {
            WorkstationTypeCollection tmpCol = new WorkstationTypeCollection();
            int index;

            index = 0;
            tmpCol.AddNewItem(index, "Manuel", TradCombos.WorkstationTypeResource.WorkstationType_Manual_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Manual_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_Manual_Icon_Telsazo);

            index = 1;
            tmpCol.AddNewItem(index, "Plaque", TradCombos.WorkstationTypeResource.WorkstationType_Plate_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Plate_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_Plate_Icon_Telsazo);

            index = 2;
            tmpCol.AddNewItem(index, "Cisaille", TradCombos.WorkstationTypeResource.WorkstationType_Shear_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Shear_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_Shear_Icon_Telsazo);

            index = 3;
            tmpCol.AddNewItem(index, "Scie", TradCombos.WorkstationTypeResource.WorkstationType_Saw_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Saw_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_Saw_Icon_Telsazo);

            index = 4;
            tmpCol.AddNewItem(index, "Perceuse", TradCombos.WorkstationTypeResource.WorkstationType_Drill_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Drill_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_Drill_Icon_Telsazo);

            index = 5;
            tmpCol.AddNewItem(index, "Robot Coupe", TradCombos.WorkstationTypeResource.WorkstationType_RobotCoping_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_RobotCoping_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_RobotCoping_Icon_Telsazo);

            index = 6;
            tmpCol.AddNewItem(index, "Encoche", TradCombos.WorkstationTypeResource.WorkstationType_Notch_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Notch_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_Notch_Icon_Telsazo);

            index = 7;
            tmpCol.AddNewItem(index, "Grenailleuse", TradCombos.WorkstationTypeResource.WorkstationType_ShotBlasting_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_ShotBlasting_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_ShotBlasting_Icon_Telsazo);

            index = 8;
            tmpCol.AddNewItem(index, "Robot Soudage", TradCombos.WorkstationTypeResource.WorkstationType_RobotWelding_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_RobotWelding_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_RobotWelding_Icon_Telsazo);

            index = 9;
            // Items 9, 10 and 11 pass no Telsazo icon, so their Icon32Telsazo falls back to the 32x32
            // icon.
            tmpCol.AddNewItem(index, "Fin de Postes", TradCombos.WorkstationTypeResource.EndPointIco16x16, TradCombos.WorkstationTypeResource.EndPointIco32x32);

            index = 10;
            tmpCol.AddNewItem(index, "Convoyage", TradCombos.WorkstationTypeResource.Convoying_Node16x16, TradCombos.WorkstationTypeResource.Convoying_Node32x32);

            index = 11;
            tmpCol.AddNewItem(index, "Robot Nesting Plaque", TradCombos.WorkstationTypeResource.WorkstationType_RobotPlateNesting16x16, TradCombos.WorkstationTypeResource.WorkstationType_RobotPlateNesting32x32);

            index = 12;
            tmpCol.AddNewItem(index, "Cabine de Peinture", TradCombos.WorkstationTypeResource.WorkstationType_PaintBooth_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_PaintBooth_Icon_32x32, TradCombos.WorkstationTypeResource.WorkstationType_PaintBooth_Icon_Telsazo);

            return tmpCol;
        }

        /// <summary>
        /// Retourne la liste de tout les types de postes y compris 'Entrepot' et 'Fin de Postes'
        /// </summary>
        public static WorkstationTypeCollection GetAll()
        {
            // Starts from the 13-item list and appends four more, giving 17 items. Index -1 is
            // appended after index 12 rather than placed first, so position matches index only for
            // the first 13 items.
            WorkstationTypeCollection tmpCol = WorkstationTypeCollection.GetAllWithoutEndWs();
            int index;
            index = -1;
            // This list labels index -1 "Entrepôt", while GetAllStock labels the same index
            // "Stock", so a lookup by label finds it in only one of the two lists.
            tmpCol.AddNewItem(index, "Entrepôt", TradCombos.WorkstationTypeResource.Entrepot16x16, TradCombos.WorkstationTypeResource.Entrepot32x32);

            index = 99;
            // Uses the same label and icons as index 9, so the list holds two "Fin de Postes"
            // items that differ only in Index and Type.
            tmpCol.AddNewItem(index, "Fin de Postes", TradCombos.WorkstationTypeResource.EndPointIco16x16, TradCombos.WorkstationTypeResource.EndPointIco32x32);

            index = 1000;
            tmpCol.AddNewItem(index, "SITE", TradCombos.WorkstationTypeResource.site16x16, TradCombos.WorkstationTypeResource.site32x32);

            index = 2000;
            tmpCol.AddNewItem(index, "DEPARTEMENT", TradCombos.WorkstationTypeResource.DEPARTservice16x16, TradCombos.WorkstationTypeResource.DEPARTservice32x32);


            return tmpCol;
        }

        /// <summary>
        /// Returns a one-item list holding only the index 2000 entry, with the same label and icons
        /// as the last item in GetAll.
        /// </summary>
        public static WorkstationTypeCollection GetAllDepartement()
        {

            WorkstationTypeCollection tmpCol = new WorkstationTypeCollection();
            int index;
            index = 2000;
            tmpCol.AddNewItem(index, "DEPARTEMENT", TradCombos.WorkstationTypeResource.DEPARTservice16x16, TradCombos.WorkstationTypeResource.DEPARTservice32x32);

            return tmpCol;
        }

        /// <summary>
        /// Returns a one-item list holding only the index 1000 entry, with the same label and icons
        /// GetAll uses for it.
        /// </summary>
        public static WorkstationTypeCollection GetAllSite()
        {

            WorkstationTypeCollection tmpCol = new WorkstationTypeCollection();
            int index;

            index = 1000;
            tmpCol.AddNewItem(index, "SITE", TradCombos.WorkstationTypeResource.site16x16, TradCombos.WorkstationTypeResource.site32x32);

            return tmpCol;
        }

        /// <summary>
        /// Returns a one-item list for index -1 labelled "Stock", with the icons GetAll uses for
        /// "Entrepôt"; this["Entrepôt"] on this list returns null.
        /// </summary>
        public static WorkstationTypeCollection GetAllStock()
        {

            WorkstationTypeCollection tmpCol = new WorkstationTypeCollection();
            int index;

            index = -1;
            tmpCol.AddNewItem(index, "Stock", TradCombos.WorkstationTypeResource.Entrepot16x16, TradCombos.WorkstationTypeResource.Entrepot32x32);


            return tmpCol;
        }

        /// <summary>
        /// Uses production-specific labels and no Telsazo icons, and skips indexes 9 and 10.
        /// </summary>
        public static WorkstationTypeCollection GetAllProduction()
        {
            WorkstationTypeCollection tmpCol = new WorkstationTypeCollection();
            int index;

            // Because indexes 9 and 10 are left out, position matches index only up to 8: index 11
            // sits at position 9 and index 12 at position 10.
            index = 0;
            tmpCol.AddNewItem(index, "Poste Production", TradCombos.WorkstationTypeResource.WorkstationType_Manual_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Manual_Icon_32x32);

            index = 1;
            tmpCol.AddNewItem(index, "Perceuse Plaque", TradCombos.WorkstationTypeResource.WorkstationType_Plate_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Plate_Icon_32x32);

            index = 2;
            tmpCol.AddNewItem(index, "Cisaille", TradCombos.WorkstationTypeResource.WorkstationType_Shear_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Shear_Icon_32x32);

            index = 3;
            tmpCol.AddNewItem(index, "Scie", TradCombos.WorkstationTypeResource.WorkstationType_Saw_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Saw_Icon_32x32);

            index = 4;
            tmpCol.AddNewItem(index, "Drilling PREDATEC", TradCombos.WorkstationTypeResource.WorkstationType_Drill_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Drill_Icon_32x32);

            index = 5;
            // This label ends with a space, and the exact match in this[string] only finds it if
            // the caller includes that space.
            tmpCol.AddNewItem(index, "C.N.C. 3d Robot Coupe ", TradCombos.WorkstationTypeResource.WorkstationType_RobotCoping_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_RobotCoping_Icon_32x32);

            index = 6;
            tmpCol.AddNewItem(index, "C.N.C. 3d Robot Encoche", TradCombos.WorkstationTypeResource.WorkstationType_Notch_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_Notch_Icon_32x32);

            index = 7;
            tmpCol.AddNewItem(index, "C.N.C. 3d Robot Grenailleuse", TradCombos.WorkstationTypeResource.WorkstationType_ShotBlasting_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_ShotBlasting_Icon_32x32);

            index = 8;
            tmpCol.AddNewItem(index, "Point de soudure 3d Robot Soudage", TradCombos.WorkstationTypeResource.WorkstationType_RobotWelding_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_RobotWelding_Icon_32x32);

            index = 11;
            tmpCol.AddNewItem(index, "C.N.C. 3d Robot Nesting Plaque", TradCombos.WorkstationTypeResource.WorkstationType_RobotPlateNesting16x16, TradCombos.WorkstationTypeResource.WorkstationType_RobotPlateNesting32x32);

            index = 12;
            tmpCol.AddNewItem(index, "Cabine de Peinture", TradCombos.WorkstationTypeResource.WorkstationType_PaintBooth_Icon_16x16, TradCombos.WorkstationTypeResource.WorkstationType_PaintBooth_Icon_32x32);

            return tmpCol;
        }
    }

}
