/// <summary>
/// Datový typ sloužící k uchování systémových nastavení grafického okna.
/// </summary>
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Graphics;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Graphics.Options
{
    /// <summary>
    /// Each setting is a mutable property whose setter stores the value and raises PropertyChanged
    /// with the property's own name, so bound views can refresh. XML persistence goes through
    /// helper properties: colors travel as hex strings, and the enum settings can also be read and
    /// written as ints.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Name={Name}, DisplayType={DisplayType}")]
    public class ViewportOptions : INotifyPropertyChanged, ICloneable
    {

        #region Fields
        /// <summary>
        /// Set to "Viewport" by the parameterless constructor. CopyFrom never assigns it; the copy
        /// constructor sets it separately.
        /// </summary>
        private string name;
        private DisplayType displayType;
        private RepresentationLevel representationLevel;
        private ProjectionType projectionType;
        private RenderingMode renderingMode;
        private ViewType defaultView;
        private ViewType screenshotView;
        private Representation2DOptions representation2D;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Like every setter in this class, it stores and notifies without comparing with the old
        /// value, so assigning the same value again still raises PropertyChanged.
        /// </summary>
        public string Name
        {
            get => name;
            set { name = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Unlike the other four enum settings, it has no ...ValueInt companion, so it can only be
        /// set by enum member.
        /// </summary>
        public DisplayType DisplayType
        {
            get => displayType;
            set { displayType = value; OnPropertyChanged(); }
        }

        public RepresentationLevel RepresentationLevel
        {
            get => representationLevel;
            set { representationLevel = value; OnPropertyChanged(); }
        }

        public ProjectionType ProjectionType
        {
            get => projectionType;
            set { projectionType = value; OnPropertyChanged(); }
        }

        public RenderingMode RenderingMode
        {
            get => renderingMode;
            set { renderingMode = value; OnPropertyChanged(); }
        }

        public ViewType DefaultView
        {
            get => defaultView;
            set { defaultView = value; OnPropertyChanged(); }
        }

        public ViewType ScreenshotView
        {
            get => screenshotView;
            set { screenshotView = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The setter keeps the given object itself rather than a copy, so later changes to that
        /// object show through here. CopyFrom clones it instead.
        /// </summary>
        public Representation2DOptions Representation2D
        {
            get => representation2D;
            set { representation2D = value; OnPropertyChanged(); }
        }
        #endregion Properties

        #region XmlIgnore help properties
        /// <summary>
        /// The getter converts through the ToInt32 extension. The setter accepts only numbers that
        /// name a RepresentationLevel member; any other number, e.g. 99, stores Low. XmlIgnore
        /// keeps the int form out of the XML, where the enum property already appears.
        /// </summary>
        [XmlIgnore]
        public Int32 RepresentationLevelValueInt
        {
            get { return representationLevel.ToInt32(); }
            // Enum.TryParse on the decimal text would also accept an undefined number such as
            // "99", so IsDefined has to reject those first. For a defined number, TryParse yields
            // the member with that value.
            set { RepresentationLevel repKindTmp = RepresentationLevel.Low; if (!Enum.IsDefined(typeof(RepresentationLevel), value) || !Enum.TryParse(value.ToString(), out repKindTmp)) { repKindTmp = RepresentationLevel.Low; } representationLevel = repKindTmp; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Int32 ProjectionTypeValueInt
        {
            get { return projectionType.ToInt32(); }
            // Same scheme as RepresentationLevelValueInt; an undefined number falls back to
            // Orthographic.
            set { ProjectionType projTypeTmp = ProjectionType.Orthographic; if (!Enum.IsDefined(typeof(ProjectionType), value) || !Enum.TryParse(value.ToString(), out projTypeTmp)) { projTypeTmp = ProjectionType.Orthographic; } projectionType = projTypeTmp; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Int32 RenderingModeValueInt
        {
            get { return renderingMode.ToInt32(); }
            // Same scheme; an undefined number falls back to Shaded.
            set { RenderingMode renModeTmp = RenderingMode.Shaded; if (!Enum.IsDefined(typeof(RenderingMode), value) || !Enum.TryParse(value.ToString(), out renModeTmp)) { renModeTmp = RenderingMode.Shaded; } renderingMode = renModeTmp; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Int32 DefaultViewValueInt
        {
            get { return defaultView.ToInt32(); }
            // Same scheme; an undefined number falls back to _3D. DefaultView and ScreenshotView
            // share ViewType but are stored independently.
            set { ViewType defViewTmp = ViewType._3D; if (!Enum.IsDefined(typeof(ViewType), value) || !Enum.TryParse(value.ToString(), out defViewTmp)) { defViewTmp = ViewType._3D; } defaultView = defViewTmp; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Int32 ScreenshotViewValueInt
        {
            get { return screenshotView.ToInt32(); }
            // Same fallback to _3D as DefaultViewValueInt, applied to the screenshot view only.
            set { ViewType screenViewTmp = ViewType._3D; if (!Enum.IsDefined(typeof(ViewType), value) || !Enum.TryParse(value.ToString(), out screenViewTmp)) { screenViewTmp = ViewType._3D; } screenshotView = screenViewTmp; OnPropertyChanged(); }
        }
        #endregion XmlIgnore help properties

        #region Constructor, Load, Save, Clear

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Deserialization starts from
        /// these defaults, so any element missing from the XML keeps the value set here. Most
        /// assignments write fields directly and raise no notifications.
        /// </summary>
        public ViewportOptions()
        {
            // The same default name is what a clone gets only if the source still has it; the copy
            // constructor takes the source's name.
            name = "Viewport";
            /// Graphics 
            displayType = DisplayType.Display3D;
            representationLevel = RepresentationLevel.Low;
            projectionType = ProjectionType.Orthographic;
            renderingMode = RenderingMode.Shaded;
            defaultView = ViewType._3D;
            screenshotView = ViewType._3D;
            /// 2D representation
            representation2D = new Representation2DOptions(RepresentationMode.Adaptive);
            /// Colors
            backgroundColor = Color.White;
            profileColor = Color.Gray;
            contourColor = Color.Gray;
            cutColor = Color.Red;
            leadcutColor = Color.Cyan;
            scribingColor = Color.Yellow;
            pocketingColor = Color.DeepPink;
            markingColor = Color.LightGreen;
            foldingColor = Color.Red;
            // Fourteen opaque colors (alpha 255) in a fixed order. HEXDrillingsColors writes them
            // out in this same order, and DrillingsColors returns them in it.
            drillingsColors = new BindingList<Color> { Color.FromArgb(255, 255, 0, 0), Color.FromArgb(255, 255, 255, 0), Color.FromArgb(255, 0, 0, 255), Color.FromArgb(255, 255, 0, 255), Color.FromArgb(255, 0, 255, 255), Color.FromArgb(255, 255, 255, 255), Color.FromArgb(255, 191, 0, 0), Color.FromArgb(255, 0, 191, 0), Color.FromArgb(255, 191, 191, 0), Color.FromArgb(255, 0, 0, 191), Color.FromArgb(255, 191, 0, 191), Color.FromArgb(255, 0, 191, 191), Color.FromArgb(255, 192, 192, 192), Color.FromArgb(255, 128, 128, 128) };
            /// Toolpath
            showInlines = false;
            showBreaks = false;
            showHoles = false;
            showScribing = false;
            showMacros = false;
            showChamfers = false;
            showPocketing = false;
            // Unlike its neighbours, this assignment goes through the property setter, so
            // OnPropertyChanged runs during construction. No outside handler can be attached yet.
            ShowMarking = false;
            /// Symbols
            showCoordinateSystemSymbol = true;
            showOriginSymbol = false;
            showVertices = false;
            showGrids = false;
            showBoundingBox = false;
            showNormals = false;
            showMainToolbar = true;
            showViewCube = true;
            /// Others
            showTransparency = false;
        }

        /// <summary>
        /// this() runs first, so all defaults are in place. Name and display type are then
        /// overwritten through the fields, without notification.
        /// </summary>
        public ViewportOptions(String name, DisplayType displayType) : this() { this.name = name; this.displayType = displayType; }

        /// <summary>
        /// This constructor does not chain to this(), so its state comes from CopyFrom and from
        /// field initializers. Name is set afterwards because CopyFrom leaves it alone. A null
        /// argument throws NullReferenceException inside CopyFrom.
        /// </summary>
        public ViewportOptions(ViewportOptions clone) { CopyFrom(clone); this.name = clone.Name; }

        /// <summary>
        /// Copies every setting that it lists except Name into this instance. Enums and flags are
        /// plain field writes with no notification. The nine colors and DrillingsColors go through
        /// their setters, so subscribers get ten PropertyChanged events. otherOptions and its
        /// Representation2D must not be null.
        /// </summary>
        public void CopyFrom(ViewportOptions otherOptions)
        {
            /// Graphics 
            displayType = otherOptions.DisplayType;
            representationLevel = otherOptions.RepresentationLevel;
            projectionType = otherOptions.ProjectionType;
            renderingMode = otherOptions.RenderingMode;
            defaultView = otherOptions.DefaultView;
            screenshotView = otherOptions.ScreenshotView;
            /// 2D representation
            representation2D = otherOptions.Representation2D.Clone() as Representation2DOptions;
            /// Colors
            BackgroundColor = otherOptions.BackgroundColor;
            ProfileColor = otherOptions.ProfileColor;
            ContourColor = otherOptions.ContourColor;
            CutColor = otherOptions.CutColor;
            LeadcutColor = otherOptions.LeadcutColor;
            ScribingColor = otherOptions.ScribingColor;
            PocketingColor = otherOptions.PocketingColor;
            MarkingColor = otherOptions.MarkingColor;
            FoldingColor = otherOptions.FoldingColor;
            // The getter hands back a new list and the setter fills a new BindingList from it, so
            // the two instances never share the drill color list.
            DrillingsColors = otherOptions.DrillingsColors;
            /// Toolpath
            showInlines = otherOptions.ShowInlines;
            showBreaks = otherOptions.ShowBreaks;
            showHoles = otherOptions.ShowHoles;
            showScribing = otherOptions.ShowScribing;
            showMacros = otherOptions.ShowMacros;
            showChamfers = otherOptions.ShowChamfers;
            showPocketing = otherOptions.ShowPocketing;
            showMarking = otherOptions.ShowMarking;
            /// Symbols
            showCoordinateSystemSymbol = otherOptions.ShowCoordinateSystemSymbol;
            showOriginSymbol = otherOptions.ShowOriginSymbol;
            showVertices = otherOptions.ShowVertices;
            showGrids = otherOptions.ShowGrids;
            showBoundingBox = otherOptions.ShowBoundingBox;
            showNormals = otherOptions.ShowNormals;
            showMainToolbar = otherOptions.ShowMainToolbar;
            showViewCube = otherOptions.ShowViewCube;
            /// Others
            showTransparency = otherOptions.ShowTransparency;
        }
        #endregion Constructor, Load, Save, Clear

        #region ICloneable, INotifyPropertyChanged
        /// <summary>
        /// Goes through the copy constructor, so the clone carries the name and copied settings.
        /// Its PropertyChanged event starts with no subscribers.
        /// </summary>
        public object Clone() { return new ViewportOptions(this); }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name: the CutColor setter reports
        /// "CutColor", the HEXCutColor setter reports "HEXCutColor". Handlers run synchronously
        /// before the setter returns; with no handlers, nothing happens.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }
        #endregion ICloneable, INotifyPropertyChanged

        #region Private fields Colors

        /// <summary>
        /// System.Drawing.Color is a struct, so these values are copied on assignment and never
        /// shared between instances.
        /// </summary>
        private Color backgroundColor;
        private Color profileColor;
        private Color contourColor;
        private Color cutColor;
        private Color leadcutColor;
        private Color scribingColor;
        private Color pocketingColor;
        private Color markingColor;
        private Color foldingColor;
        /// <summary>
        /// Never handed out directly; both DrillingsColors and HEXDrillingsColors build separate
        /// lists from it.
        /// </summary>
        private BindingList<Color> drillingsColors;

        #endregion Private fields Colors

        #region Colors

        #region Standard color
        /// <summary>
        /// Color gets no usable XML form here, so it is ignored. HEXBackgroundColor carries it
        /// under the element name BackgroundColor; the other colors follow the same scheme.
        /// </summary>
        [XmlIgnore]
        public Color BackgroundColor
        {
            get => backgroundColor;
            set { backgroundColor = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Derived each time from BackgroundColor by inverting each RGB channel, with alpha forced
        /// to 255 by the three-argument FromArgb. White (255,255,255) gives black (0,0,0); Gray
        /// (128,128,128) gives (127,127,127). No notification is raised for it, so displays must
        /// re-read it when BackgroundColor changes.
        /// </summary>
        [XmlIgnore]
        public Color TextColor
        {
            get { return Color.FromArgb(255 - BackgroundColor.R, 255 - BackgroundColor.G, 255 - BackgroundColor.B); }
        }

        [XmlIgnore]
        public Color ProfileColor
        {
            get => profileColor;
            set { profileColor = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Color ContourColor
        {
            get => contourColor;
            set { contourColor = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Color CutColor
        {
            get => cutColor;
            set { cutColor = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Color LeadcutColor
        {
            get => leadcutColor;
            set { leadcutColor = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Color ScribingColor
        {
            get => scribingColor;
            set { scribingColor = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Color PocketingColor
        {
            get => pocketingColor;
            set { pocketingColor = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Color MarkingColor
        {
            get => markingColor;
            set { markingColor = value; OnPropertyChanged(); }
        }

        [XmlIgnore]
        public Color FoldingColor
        {
            get => foldingColor;
            set { foldingColor = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Each get returns a new List, so calling Add or Remove on the result leaves the stored
        /// colors unchanged; to change them, assign a whole list. The setter keeps the given order
        /// and any duplicates, and accepts an empty list.
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<Color> DrillingsColors
        {
            get => drillingsColors.ToList<Color>();
            set
            {
                // The stored list is replaced before the loop. If value is null, the foreach
                // throws NullReferenceException with the list already emptied.
                drillingsColors = new BindingList<Color>();
                foreach (Color color in value) { drillingsColors.Add(color); }
                OnPropertyChanged();
            }
        }
        #endregion Standard color

        #region Xml help color Serialize
        /// <summary>
        /// Written and read as element BackgroundColor. The setter writes the field directly, so
        /// the notification carries the name HEXBackgroundColor, not BackgroundColor. A malformed
        /// string throws from HEXToColor and leaves the old color in place.
        /// </summary>
        [XmlElement("BackgroundColor")]
        public String HEXBackgroundColor
        {
            get => ColorToHEX(backgroundColor);
            set { backgroundColor = HEXToColor(value); OnPropertyChanged(); }
        }

        [XmlElement("ProfileColor")]
        public String HEXProfileColor
        {
            get => ColorToHEX(profileColor);
            set { profileColor = HEXToColor(value); OnPropertyChanged(); }
        }

        [XmlElement("ContourColor")]
        public String HEXContourColor
        {
            get => ColorToHEX(contourColor);
            set { contourColor = HEXToColor(value); OnPropertyChanged(); }
        }

        [XmlElement("CutColor")]
        public String HEXCutColor
        {
            get => ColorToHEX(cutColor);
            set { cutColor = HEXToColor(value); OnPropertyChanged(); }
        }

        [XmlElement("LeadcutColor")]
        public String HEXLeadcutColor
        {
            get => ColorToHEX(leadcutColor);
            set { leadcutColor = HEXToColor(value); OnPropertyChanged(); }
        }

        [XmlElement("ScribingColor")]
        public String HEXScribingColor
        {
            get => ColorToHEX(scribingColor);
            set { scribingColor = HEXToColor(value); OnPropertyChanged(); }
        }

        [XmlElement("PocketingColor")]
        public String HEXPocketingColor
        {
            get => ColorToHEX(pocketingColor);
            set { pocketingColor = HEXToColor(value); OnPropertyChanged(); }
        }

        [XmlElement("MarkingColor")]
        public String HEXMarkingColor
        {
            get => ColorToHEX(markingColor);
            set { markingColor = HEXToColor(value); OnPropertyChanged(); }
        }

        /// <summary>
        /// As with the other hex helpers, the value is the eight-digit RGBA text from ColorToHEX.
        /// </summary>
        [XmlElement("FoldingColor")]
        public String HEXFoldingColor
        {
            get => ColorToHEX(foldingColor);
            set { foldingColor = HEXToColor(value); OnPropertyChanged(); }
        }

        /// <summary>
        /// Serialized as array DrillingsColors, with one hex string per color in list order.
        /// </summary>
        [XmlArray("DrillingsColors")]
        public System.Collections.Generic.List<String> HEXDrillingsColors
        {
            get
            {
                // A fresh list of strings is built on every get, so editing the result does not
                // touch the stored colors.
                System.Collections.Generic.List<String> bradavan = new System.Collections.Generic.List<string>();
                foreach (Color color in drillingsColors) { bradavan.Add(ColorToHEX(color)); } return bradavan;
            }
            set
            {
                // Entries are parsed in order into a new list. A malformed entry throws at that
                // point, leaving the colors before it stored and the rest dropped.
                drillingsColors = new BindingList<Color>();
                foreach (String colorHex in value) { drillingsColors.Add(HEXToColor(colorHex)); }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Writes eight uppercase hex digits in R, G, B, A order with no prefix; e.g. Color.Red (R
        /// 255, G 0, B 0, A 255) gives "FF0000FF". The order differs from ARGB, and HEXToColor
        /// reads it back in the same RGBA order.
        /// </summary>
        private static String ColorToHEX(Color color)
        {
            return String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Removes every "0x" or "0X", then reads the first eight characters as RR GG BB AA pairs;
        /// characters after the eighth are ignored. Fewer than eight remaining characters throw
        /// ArgumentOutOfRangeException in Substring, a non-hex pair such as "#F" throws
        /// FormatException, and null throws NullReferenceException at Replace.
        /// </summary>
        private static Color HEXToColor(String hexToColor)
        {
            //FF0000FF
            hexToColor = hexToColor.Replace("0x", "");
            hexToColor = hexToColor.Replace("0X", "");

            String hexR = hexToColor.Substring(0, 2);
            String hexG = hexToColor.Substring(2, 2);
            String hexB = hexToColor.Substring(4, 2);
            String hexA = hexToColor.Substring(6, 2);

            int R = int.Parse(hexR, System.Globalization.NumberStyles.AllowHexSpecifier);
            int G = int.Parse(hexG, System.Globalization.NumberStyles.AllowHexSpecifier);
            int B = int.Parse(hexB, System.Globalization.NumberStyles.AllowHexSpecifier);
            int A = int.Parse(hexA, System.Globalization.NumberStyles.AllowHexSpecifier);
            // FromArgb takes alpha first, so the pair read last from the string goes first here:
            // "FF000080" gives R 255, G 0, B 0, A 128.
            return Color.FromArgb(A, R, G, B);
        }
        #endregion Xml help color Serialize
        #endregion Colors

        #region Private fields Toolpath
        /// <summary>
        /// All toolpath flags start false. CopyFrom copies them field by field, so it raises no
        /// notifications for them.
        /// </summary>
        private bool showInlines;
        private bool showBreaks;
        private bool showHoles;
        private bool showScribing;
        private bool showMacros;
        private bool showChamfers;
        private bool showPocketing;
        private bool showMarking;

        #endregion Private fields Toolpath

        #region Toolpath

        public bool ShowInlines
        {
            get => showInlines;
            set { showInlines = value; OnPropertyChanged(); }
        }

        public bool ShowBreaks
        {
            get => showBreaks;
            set { showBreaks = value; OnPropertyChanged(); }
        }

        public bool ShowHoles
        {
            get => showHoles;
            set { showHoles = value; OnPropertyChanged(); }
        }

        public bool ShowScribing
        {
            get => showScribing;
            set { showScribing = value; OnPropertyChanged(); }
        }

        public bool ShowMacros
        {
            get => showMacros;
            set { showMacros = value; OnPropertyChanged(); }
        }

        public bool ShowChamfers
        {
            get => showChamfers;
            set { showChamfers = value; OnPropertyChanged(); }
        }

        public bool ShowPocketing
        {
            get => showPocketing;
            set { showPocketing = value; OnPropertyChanged(); }
        }

        public bool ShowMarking
        {
            get => showMarking;
            set { showMarking = value; OnPropertyChanged(); }
        }

        #endregion Toolpath

        #region Private fields Symbols
        /// <summary>
        /// Backing fields for the symbol flags; their defaults are set in the parameterless
        /// constructor.
        /// </summary>
        private bool showCoordinateSystemSymbol;
        private bool showOriginSymbol;
        private bool showVertices;
        private bool showGrids;
        private bool showBoundingBox;
        private bool showNormals;
        private bool showMainToolbar;
        private bool showViewCube;
        #endregion Private fields Symbols

        #region Symbols
        public bool ShowCoordinateSystemSymbol
        {
            get => showCoordinateSystemSymbol;
            set { showCoordinateSystemSymbol = value; OnPropertyChanged(); }
        }

        public bool ShowOriginSymbol
        {
            get => showOriginSymbol;
            set { showOriginSymbol = value; OnPropertyChanged(); }
        }

        public bool ShowVertices
        {
            get => showVertices;
            set { showVertices = value; OnPropertyChanged(); }
        }

        public bool ShowGrids
        {
            get => showGrids;
            set { showGrids = value; OnPropertyChanged(); }
        }

        public bool ShowBoundingBox
        {
            get => showBoundingBox;
            set { showBoundingBox = value; OnPropertyChanged(); }
        }

        public bool ShowNormals
        {
            get => showNormals;
            set { showNormals = value; OnPropertyChanged(); }
        }

        public bool ShowMainToolbar
        {
            get => showMainToolbar;
            set { showMainToolbar = value; OnPropertyChanged(); }
        }

        public bool ShowViewCube
        {
            get => showViewCube;
            set { showViewCube = value; OnPropertyChanged(); }
        }
        #endregion Symbols

        #region Private fields Others
        /// <summary>
        /// Starts false and is copied by CopyFrom like the other flags.
        /// </summary>
        private bool showTransparency;
        #endregion Private fields Others

        #region Others
        public bool ShowTransparency
        {
            get => showTransparency;
            set { showTransparency = value; OnPropertyChanged(); }
        }

        // Other-version settings that ValvoNia.UI.Cad (181) reads; their defaults are chosen.
        private string fontType = "Arial";
        /// <summary>
        /// Field initializers run before any constructor body. So these values are already in place
        /// even in the copy constructor, which does not chain to the parameterless one.
        /// </summary>
        private string defaultControlBlockName = "RootBlock";

        /// <summary>
        /// The font family of the texts a work unit writes in the viewport.
        /// </summary>
        public string FontType
        {
            // Any string is stored as given, including null or empty; nothing here checks it
            // against installed fonts.
            get => fontType;
            set { fontType = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The name of the block a viewport starts with, which the work units draw into.
        /// </summary>
        public string DefaultControlBlockName
        {
            // Stored as given without validation, and notified like every other setting.
            get => defaultControlBlockName;
            set { defaultControlBlockName = value; OnPropertyChanged(); }
        }
        #endregion Others
    }
}
