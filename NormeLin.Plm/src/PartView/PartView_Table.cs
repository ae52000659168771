/*
 * Keeps the state for a sortable, bindable list of PartView_Row items, which can be bound to UI
 * controls, together with its supporting data. The fields hold related revision, log, material,
 * profile and tooling tables, a product list, the current new, master and assembly rows, and
 * several ids and flags. Five public events let subscribers respond to master-part changes and to
 * flat-standard, rename and profile selection requests. A set of string constants gives fixed
 * relation key names.
 */
namespace NormeLin.Plm.PartView
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.SqlTypes;
    using ValvoNia.Base;
    using System.Reflection;
    using System.Xml.Serialization;
    using NormeLin;
    using NormeLin.Base;
    using ValvoNia.Base.Collections;
    using static ValvoNia.Base.Log;
    using ValvoNia.Cad.Cam;
    using NormeLin.Plm;
    using NormeLin.Plm.Part;
    using NormeLin.Plm.PartView;
    using NormeLin.Plm.PartTool;
    using NormeLin.Plm.PartTool_Rev;
    using NormeLin.Plm.Part_Rev;
    using NormeLin.Plm.KeyAss;
    using NormeLin.Plm.KeyAss_Rev;
    using NormeLin.Plm.SubAssembly;
    using NormeLin.Plm.SubAssembly_Rev;
    using NormeLin.Plm.Assembly;
    using NormeLin.Plm.Assembly_Rev;
    using ZalneBex.Enums;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Fnc;
    using ValvoNia.Services.Cad;
    using NormeLin.Base.EventClass;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Tooling;
    using NormeLin.Base.Material;
    using ValvoNia.Cn;
    using System.Runtime.CompilerServices;
    using Newtonsoft.Json;
    using System.Security.Policy;
    using System.Data.Common;
    using NormeLin.Plm.PartLog;
    using System.Runtime.Remoting.Channels;
    using DevComponents.AdvTree;
    using System.Windows.Forms;

    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
        #region Memvar

        /// <summary>
        /// Each related table reference starts as null, so code reading these fields must handle a
        /// null table.
        /// </summary>
        PartView_Table_Source _partViewTableSource = null;
        Part_Rev_Table _partRevTable = null;
        KeyAss_Rev_Table _keyAssRevTable = null;
        SubAssembly_Rev_Table _subAssemblyRevTable = null;
        Assembly_Rev_Table _assemblyRevTable = null;
        PartTool_Rev_Table _partToolRevTable = null;
        PartLog_Table _partLogTable = null;
        Material_Table _materialTable = null;
        Profile_Table _profileTable = null;
        Tooling_Table _toolingTable = null;
        PartTool_Table _partToolTable = null;
        /// <summary>
        /// Built with a null argument. Products has only a getter, so callers can read this list
        /// but cannot replace it through the property.
        /// </summary>
        ProductList _products = new ProductList(null);
        public ProductList Products
        {
            get
            {
                return _products;
            }
        }

        /// <summary>
        /// The new row, assembly row and master row all start as null and stay null until assigned.
        /// </summary>
        PartView_Row _newRow = null;
        NormeLin.Plm.Assembly.Assembly_Row _assemblyRow = null;
        PartView_Row _masterPart = null;
        /// <summary>
        /// The numeric ids start at 0 and the relation guid starts at ProjectGuid.Null.
        /// </summary>
        int myRevId = 0;
        int myRodX = 0;
        int myDesignSymm = 0;
        ProjectGuid myRelationGuid = ProjectGuid.Null;
        int myAncestorAssemblyID = 0;

        /// <summary>
        /// All four numeric arguments start at -1 and the unit starts at default(Unite), which is
        /// the enum's zero value.
        /// </summary>
        PartView_DefaultValues _defaultValues = new PartView_DefaultValues(-1, -1, -1, -1, default(ValvoNia.Base.Enums.Unite));

        /// <summary> 
        /// Entscheidet ob die Stueckzahl unterschiedlich sein darf, oder eine
        /// Warnung ausgegeben werden soll
        /// </summary>
        private bool ResumeCommandCreationOnQuantityChanging = false;
        /// <summary> 
        /// Entscheidet ob die Baugruppentype unterschiedlich sein darf, oder eine
        /// Warnung ausgegeben werden soll
        /// </summary>
        private bool ResumeCommandCreationOnSubAssemblyTypeChanging = false;
        /// <summary> 
        /// Entscheidet ob der Designstatus unterschiedlich sein darf, oder eine
        /// Warnung ausgegeben werden soll
        /// </summary>
        private bool ResumeCommandCreationOnDesignStatusIdChanging = false;

        /// <summary>
        /// The database, the manager, the connection flavor and the selection handler start as
        /// null, and all four flags start as false.
        /// </summary>
        SP_Database myDatabase = null;
        bool myFlag1 = false;
        bool myFlag2 = false;
        bool myFlag3 = false;
        bool myFlag4 = false;
        PartPbManager myPartPbManager = null;
        ConnectionFlavorBase myConnectionFlavor = null;
        NeedSelectionUpdateHandler needUpdateSelectionHandler = null;

        /// <summary>
        /// A public auto-property that any caller may read or overwrite.
        /// </summary>
        public string DebugQuery { get; set; }
        #endregion // Memvar

        #region Events

        /// <summary>
        /// Each event stays null until a handler subscribes, so raising one needs a null check or a
        /// null-conditional call.
        /// </summary>
        public event FlatStdSelectSolutionEventHandler SelectFlatStdSolution;

        public event RenameSubAssemblyElementEventHandler RenameSubAssemblyElement;

        public event EventHandler MasterPartChanged;

        /// <summary>
        /// Unlike MasterPartChanged, which uses the plain EventHandler type, this event uses its
        /// own delegate type.
        /// </summary>
        public event MasterPartChangingEventHandler MasterPartChanging;

        public event SelectProfileEventHandler SelectProfile;
        #endregion // Events

        #region Constants

        /// <summary>
        /// Each constant's value equals its own name. Because C# inlines const values into
        /// referencing assemblies, changing a value also requires rebuilding those callers.
        /// </summary>
        public const string RelationSubAssemblyItem = "RelationSubAssemblyItem";
        public const string RelationSubAssembly = "RelationSubAssembly";
        public const string RelationItem = "RelationItem";
        public const string RelationGuid = "RelationGuid";
        public const string RelationGuid2 = "RelationGuid2";
        public const string RelationSubAssemblyItemGuid = "RelationSubAssemblyItemGuid";
        public const string RelationSubAssemblyItemGuid2 = "RelationSubAssemblyItemGuid2";

        #endregion // Constants
    }
}
