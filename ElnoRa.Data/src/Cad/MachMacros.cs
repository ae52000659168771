/*
 * Turns several machining-related enums into lists of translated combo-box entries, and adds a
 * small holder that pairs a RepresentationMode with a display label. Each enum gets an item type,
 * which stores the enum value next to its integer code and translated text, and a collection type
 * whose static GetAll walks every value of that enum. GetAll builds a throwaway item only to
 * compute the code and text, passes those to AddNewItem, then writes the enum onto the item that
 * call returns. The seven item/collection pairs follow the same pattern and differ only in the
 * enum type.
 */
using System;
using ElnoRa.Data;
using ZalneBex;
using Jalvavel.Processes;
using ZalneBex.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace ElnoRa.Data.Cad
{
    /// <summary>
    /// The plain get/set pairs do no validation, so Id and Lib can be changed freely after
    /// construction, and Lib may be null.
    /// </summary>
    public class RepresentationModeBindingSource
    {
        RepresentationMode id;
        string lib;

        public RepresentationMode Id
        {
            get => id;
            set => id = value;
        }
        public string Lib
        {
            get => lib;
            set => lib = value;
        }

        /// <summary>
        /// The label is stored exactly as given; no translation is applied here.
        /// </summary>
        public RepresentationModeBindingSource(RepresentationMode mode, string libelle)
        {
            id = mode;
            lib = libelle;           
        }
    }

    /// <summary>
    /// Value holds the enum cast to int and Text holds its translated keyword, so a combo box can
    /// show Text and map the selection back through Value or Data.
    /// </summary>
    public class MacroCopingRadiusItem : TradComboListItem
    {
        private MacroCopingRadius _data;
        public MacroCopingRadius Data
        {
            get { return _data; }
            set { _data = value; }
        }


        /// <summary>
        /// Kept public so an item can be built without an enum value; Data then holds the enum's
        /// default, the zero value.
        /// </summary>
        public MacroCopingRadiusItem() : base()
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly builds a filled item; GetAll below uses it to
        /// compute Value and Text.
        /// </summary>
        internal MacroCopingRadiusItem(MacroCopingRadius data)
            : this()
        {
            this._data = data;
            // The cast keeps the enum's numeric value. For example, a member declared as 2 becomes
            // Value 2, which is the code GetAll passes to AddNewItem.
            Value = (int)data;
            Text = Traduction.GetTradEnumKeyWord(typeof(MacroCopingRadius), data);
        }
    }

    public class MacroCopingRadiusCollection : TradComboList<MacroCopingRadiusItem>
    {
        /// <summary>
        /// Builds a new collection on every call, so a caller can change the returned list without
        /// touching lists returned to other callers.
        /// </summary>
        public static MacroCopingRadiusCollection GetAll()
        {
            MacroCopingRadiusCollection col = new MacroCopingRadiusCollection();
            // Enum.GetValues returns the values sorted by their numeric value rather than by
            // declaration order, so the list shows entries in that order.
            foreach (MacroCopingRadius i in Enum.GetValues(typeof(MacroCopingRadius)))
            {
                MacroCopingRadiusItem item = new MacroCopingRadiusItem(i);
                // AddNewItem receives only the code and text, and the item it returns replaces the
                // local variable, so the item built on the line above is dropped.
                item = col.AddNewItem(item.Value, item.Text);
                // AddNewItem was not given the enum, so Data is set here on the returned item to
                // carry the enum value itself.
                item.Data = i;
            }
            return col;
        }
    }
    
    /// <summary>
    /// Same layout as MacroCopingRadiusItem, with MacroCopingType as the stored enum.
    /// </summary>
    public class MacroCopingTypeItem : TradComboListItem
    {
        private MacroCopingType _data;
        public MacroCopingType Data
        {
            get { return _data; }
            set { _data = value; }
        }


        public MacroCopingTypeItem() : base()
        {
        }

        internal MacroCopingTypeItem(MacroCopingType data)
            : this()
        {
            this._data = data;
            Value = (int)data;
            Text = Traduction.GetTradEnumKeyWord(typeof(MacroCopingType), data);
        }
    }

    public class MacroCopingTypeCollection : TradComboList<MacroCopingTypeItem>
    {
        /// <summary>
        /// Same steps as MacroCopingRadiusCollection.GetAll: one entry per MacroCopingType value in
        /// numeric order, with Data set after AddNewItem.
        /// </summary>
        public static MacroCopingTypeCollection GetAll()
        {
            MacroCopingTypeCollection col = new MacroCopingTypeCollection();
            foreach (MacroCopingType i in Enum.GetValues(typeof(MacroCopingType)))
            {
                MacroCopingTypeItem item = new MacroCopingTypeItem(i);
                item = col.AddNewItem(item.Value, item.Text);
                item.Data = i;
            }
            return col;
        }
    }

    #region CutSubstitutionPriority

    /// <summary>
    /// Wraps a CutSubstitutionPriority value with its int code and translated text for display in a
    /// list.
    /// </summary>
    public class CutSubstitutionPriorityItem : TradComboListItem
    {
        private CutSubstitutionPriority _data;
        public CutSubstitutionPriority Data
        {
            get { return _data; }
            set { _data = value; }
        }


        public CutSubstitutionPriorityItem()
            : base()
        {
        }

        internal CutSubstitutionPriorityItem(CutSubstitutionPriority data)
            : this()
        {
            this._data = data;
            Value = (int)data;
            Text = Traduction.GetTradEnumKeyWord(typeof(CutSubstitutionPriority), data);
        }
    }

    public class CutSubstitutionPriorityCollection : TradComboList<CutSubstitutionPriorityItem>
    {
        /// <summary>
        /// Lists every CutSubstitutionPriority value. The throwaway item only supplies the code and
        /// text, and the enum is written onto the item that AddNewItem returns.
        /// </summary>
        public static CutSubstitutionPriorityCollection GetAll()
        {
            CutSubstitutionPriorityCollection col = new CutSubstitutionPriorityCollection();
            foreach (CutSubstitutionPriority i in Enum.GetValues(typeof(CutSubstitutionPriority)))
            {
                CutSubstitutionPriorityItem item = new CutSubstitutionPriorityItem(i);
                item = col.AddNewItem(item.Value, item.Text);
                item.Data = i;
            }
            return col;
        }
    }

    #endregion

    #region CutRound

    /// <summary>
    /// Item for CutRound, built the same way as the other items: the code comes from the int cast
    /// and the text from the enum's translated keyword.
    /// </summary>
    public class CutRoundItem : TradComboListItem
    {
        private CutRound _data;
        public CutRound Data
        {
            get { return _data; }
            set { _data = value; }
        }


        public CutRoundItem()
            : base()
        {
        }

        internal CutRoundItem(CutRound data)
            : this()
        {
            this._data = data;
            Value = (int)data;
            Text = Traduction.GetTradEnumKeyWord(typeof(CutRound), data);
        }
    }

    public class CutRoundCollection : TradComboList<CutRoundItem>
    {
        /// <summary>
        /// One entry per CutRound value, ordered by numeric value; Data on each stored entry is set
        /// after AddNewItem returns.
        /// </summary>
        public static CutRoundCollection GetAll()
        {
            CutRoundCollection col = new CutRoundCollection();
            foreach (CutRound i in Enum.GetValues(typeof(CutRound)))
            {
                CutRoundItem item = new CutRoundItem(i);
                item = col.AddNewItem(item.Value, item.Text);
                item.Data = i;
            }
            return col;
        }
    }

    #endregion

    #region Leadcut

    /// <summary>
    /// Item for Leadcut; the parameterless constructor leaves Data at Leadcut's zero value.
    /// </summary>
    public class LeadcutItem : TradComboListItem
    {
        private Leadcut _data;
        public Leadcut Data
        {
            get { return _data; }
            set { _data = value; }
        }


        public LeadcutItem()
            : base()
        {
        }

        internal LeadcutItem(Leadcut data)
            : this()
        {
            this._data = data;
            Value = (int)data;
            Text = Traduction.GetTradEnumKeyWord(typeof(Leadcut), data);
        }
    }

    public class LeadcutCollection : TradComboList<LeadcutItem>
    {
        /// <summary>
        /// Fills the list from Enum.GetValues over Leadcut, setting Data on each item returned by
        /// AddNewItem.
        /// </summary>
        public static LeadcutCollection GetAll()
        {
            LeadcutCollection col = new LeadcutCollection();
            foreach (Leadcut i in Enum.GetValues(typeof(Leadcut)))
            {
                LeadcutItem item = new LeadcutItem(i);
                item = col.AddNewItem(item.Value, item.Text);
                item.Data = i;
            }
            return col;
        }
    }


    #endregion

    #region CounterboreProcess

    /// <summary>
    /// Item for CounterboreProcess with the same three values as the other items: Data, Value and
    /// Text.
    /// </summary>
    public class CounterboreProcessItem : TradComboListItem
    {
        private CounterboreProcess _data;
        public CounterboreProcess Data
        {
            get { return _data; }
            set { _data = value; }
        }


        public CounterboreProcessItem()
            : base()
        {
        }

        internal CounterboreProcessItem(CounterboreProcess data)
            : this()
        {
            this._data = data;
            Value = (int)data;
            Text = Traduction.GetTradEnumKeyWord(typeof(CounterboreProcess), data);
        }
    }

    public class CounterboreProcessCollection : TradComboList<CounterboreProcessItem>
    {
        /// <summary>
        /// Every CounterboreProcess value becomes one entry, in numeric order, and Data is assigned
        /// after AddNewItem as in the other collections.
        /// </summary>
        public static CounterboreProcessCollection GetAll()
        {
            CounterboreProcessCollection col = new CounterboreProcessCollection();
            foreach (CounterboreProcess i in Enum.GetValues(typeof(CounterboreProcess)))
            {
                CounterboreProcessItem item = new CounterboreProcessItem(i);
                item = col.AddNewItem(item.Value, item.Text);
                item.Data = i;
            }
            return col;
        }
    }

    #endregion

    #region MacroSawOneCut

    /// <summary>
    /// Item for MacroSawOneCut; Text comes from the translated keyword of the enum value.
    /// </summary>
    public class MacroSawOneCutItem : TradComboListItem
    {
        private MacroSawOneCut _data;
        public MacroSawOneCut Data
        {
            get { return _data; }
            set { _data = value; }
        }


        public MacroSawOneCutItem()
            : base()
        {
        }

        internal MacroSawOneCutItem(MacroSawOneCut data)
            : this()
        {
            this._data = data;
            Value = (int)data;
            Text = Traduction.GetTradEnumKeyWord(typeof(MacroSawOneCut), data);
        }
    }

    public class MacroSawOneCutCollection : TradComboList<MacroSawOneCutItem>
    {
        /// <summary>
        /// Last of the seven collections; it enumerates MacroSawOneCut with the same build, add and
        /// set-Data steps.
        /// </summary>
        public static MacroSawOneCutCollection GetAll()
        {
            MacroSawOneCutCollection col = new MacroSawOneCutCollection();
            foreach (MacroSawOneCut i in Enum.GetValues(typeof(MacroSawOneCut)))
            {
                MacroSawOneCutItem item = new MacroSawOneCutItem(i);
                item = col.AddNewItem(item.Value, item.Text);
                item.Data = i;
            }
            return col;
        }
    }

    #endregion
}
