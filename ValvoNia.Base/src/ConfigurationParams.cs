/*
 * Builds a tree of settings objects: a root holds two nested groups, GeneralParam and
 * CompanyParam, and creates each one the first time its General or Company property is read. Each
 * setting is a private field with a hard-coded initial value, exposed by a get/set property. A
 * ParamInit attribute on the property records a storage key, a scope, a tag and, where given, a
 * declared default, plus a unit and a module code on some company settings. Every setter stores
 * the value it is given without any check. Two getters do more than return a field:
 * LargePlatTolerance clamps small values, and CrystalReportsRedistFolder builds a path from the
 * base folder. The class has no load or save step, so values stay at their initializers until
 * other code assigns them. Several keys appear on two properties, and some field initial values
 * differ from the declared attribute default.
 */
using ValvoNia.Base.Enums;
using System;

namespace ValvoNia.Base
{
    /// <summary>
    /// Holds every setting as a field with a hard-coded initial value; the ParamInit attribute on
    /// each property carries the storage key, scope, tag and declared default that other code reads
    /// by reflection.
    /// </summary>
    public class ConfigurationParams
    {
        #region General
        /// <summary>
        /// Created on first read of General and kept for the life of this instance.
        /// </summary>
        private GeneralParam gc;

        /// <summary>
        /// Never returns null: the first read creates the GeneralParam, and later reads return that
        /// same object.
        /// </summary>
        public GeneralParam General
        {
            // The getter tests the backing field and assigns a new GeneralParam only while that
            // field is still null. Every value set through the returned object therefore persists
            // across later reads of General. General has no setter, so callers can change settings
            // only through the object it returns; they cannot swap in a different GeneralParam.
            get
            {
                // This lazy creation has no lock, so two threads reading General for the first
                // time at once may each build their own instance.
                if (gc == null)
                {
                    // GeneralParam declares no constructor, so a new object starts with every
                    // field at its declared initializer. For example, Surface is true,
                    // DefaultMarkingHeight is 15, DefaultStockUnit is Metrique and
                    // LargePlatTolerance is 0.0001.
                    gc = new GeneralParam();
                }

                // Every caller receives this same reference. A change made through one caller's
                // reference, such as setting Contract to true, is visible to any other code that
                // reads General on this ConfigurationParams instance.
                return gc;
            }
        }

        #region GeneralParam        
        
        /// <summary>
        /// Settings that apply across companies. Most carry ParamScope.General, but
        /// SubContractingReportExport is tagged Company. Field initial values do not always match
        /// the attribute default, so an unloaded property can differ from a freshly stored one.
        /// </summary>
        public class GeneralParam
        {
            #region WinsteelBool

            #region Contract
            /// <summary>
            /// The attribute default is null here, while the field starts at false. Many bool
            /// settings below follow the same pattern.
            /// </summary>
            private bool gf = false;

            /// <summary>
            /// Contract is declared with key CONTRACT, General scope and no tag. Reads return the
            /// field, which is false until something assigns a value; the null in the attribute
            /// never turns into a value on the property itself.
            /// </summary>
            [Attributes.ParamInit("CONTRACT", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool Contract
            {
                get { return gf; }
                // Like every other setter in these classes, this one copies the value into the
                // field and does nothing else. Nothing in this class raises a change event or
                // writes the value to any store.
                set { gf = value; }
            }
            #endregion
            #region Surface
            /// <summary>
            /// Starts true, matching the attribute default of true.
            /// </summary>
            private bool gg = true;

            /// <summary>
            /// The key is SURFACE, with General scope and no tag. Unlike Contract, the declared
            /// default here is a real bool, true, and it is the same as the field's initial value.
            /// </summary>
            [Attributes.ParamInit("SURFACE", Enums.ParamScope.General, Enums.ParamTag.None, true)]
            public bool Surface
            {
                get { return gg; }
                set { gg = value; }
            }
            #endregion
            #region UniteDefaut
            private bool gh = true;

            /// <summary>
            /// The key UNITE_DEFAUT belongs to a plain bool. Nothing in this class ties it to the
            /// Unite property or to DefaultStockUnit, even though all three names refer to units.
            /// </summary>
            [Attributes.ParamInit("UNITE_DEFAUT", Enums.ParamScope.General, Enums.ParamTag.None, true)]
            public bool UniteDefaut
            {
                get { return gh; }
                set { gh = value; }
            }
            #endregion
            #region UnitRnd
            /// <summary>
            /// An int setting; both the field and the attribute default are 0.
            /// </summary>
            private int gi = 0;

            /// <summary>
            /// The key is UNITRND. The setter accepts any int, including negative numbers and
            /// int.MaxValue, because it applies no range check.
            /// </summary>
            [Attributes.ParamInit("UNITRND", Enums.ParamScope.General, Enums.ParamTag.None, 0)]
            public int UnitRnd
            {
                get { return gi; }
                set { gi = value; }
            }
            #endregion
            #region ProfileStrict
            /// <summary>
            /// ProfileStrict, MaterialStrict, TreatmentStrict, PaintingStrict and ProductStrict are
            /// independent flags; each starts false.
            /// </summary>
            private bool go = false;

            /// <summary>
            /// The key is PROFIL_STRICT, which is spelled differently from the property name
            /// ProfileStrict. Anything that looks this setting up by key must use the spelling
            /// PROFIL.
            /// </summary>
            [Attributes.ParamInit("PROFIL_STRICT", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool ProfileStrict
            {
                get { return go; }
                set { go = value; }
            }
            #endregion
            #region MaterialStrict
            private bool gp = false;

            /// <summary>
            /// The key NUANCE_STRICTE is also used by ImportRecalc3D further down, so both
            /// properties are bound to one stored value.
            /// </summary>
            [Attributes.ParamInit("NUANCE_STRICTE", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool MaterialStrict
            {
                // MaterialStrict reads and writes its own field. Setting it does not change
                // ImportRecalc3D in memory, because the two properties have separate backing
                // fields even though they declare the same key.
                get { return gp; }
                set { gp = value; }
            }
            #endregion
            #region TreatmentStrict
            private bool gq = false;

            /// <summary>
            /// The key is TREATMENT_STRICT. This flag sits in its own field, apart from the other
            /// Strict flags, so turning it on does not affect PaintingStrict or ProductStrict.
            /// </summary>
            [Attributes.ParamInit("TREATMENT_STRICT", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool TreatmentStrict
            {
                get { return gq; }
                set { gq = value; }
            }
            #endregion
            #region PaintingStrict
            private bool gr = false;

            /// <summary>
            /// The key is PAINTING_STRICT, with General scope and no tag. Reads give false until
            /// the flag is assigned.
            /// </summary>
            [Attributes.ParamInit("PAINTING_STRICT", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool PaintingStrict
            {
                get { return gr; }
                set { gr = value; }
            }
            #endregion
            #region ProductStrict
            private bool gs = false;

            /// <summary>
            /// The key is PRODUCT_STRICT. This is the last of the five Strict flags, and every one
            /// of them has a null attribute default.
            /// </summary>
            [Attributes.ParamInit("PRODUCT_STRICT", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool ProductStrict
            {
                get { return gs; }
                set { gs = value; }
            }
            #endregion
            #region ElectronicDocumentManagement
            /// <summary>
            /// Starts false. The stored key is EDM_ACT, not the property name, so code that looks
            /// settings up by key has to use EDM_ACT.
            /// </summary>
            private bool gt = false;

            [Attributes.ParamInit("EDM_ACT", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool ElectronicDocumentManagement
            {
                get { return gt; }
                set { gt = value; }
            }
            #endregion
            #region BlueprintManagement
            /// <summary>
            /// Starts false under the key BLUEPRINT_ACT, with General scope and no tag. It has the
            /// same _ACT key suffix as EDM_ACT, but it is a separate field, and nothing here links
            /// the two flags.
            /// </summary>
            private bool gv = false;

            [Attributes.ParamInit("BLUEPRINT_ACT", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool BlueprintManagement
            {
                get { return gv; }
                set { gv = value; }
            }
            #endregion
            #region ArcManagement
            /// <summary>
            /// Starts NotAvailable, the same value the attribute declares as default.
            /// </summary>
            private ArchiveManagement gy = ArchiveManagement.NotAvailable;

            /// <summary>
            /// The property type is the ArchiveManagement enum. C# lets any integer be cast to an
            /// enum type, so the setter also accepts numeric values that match no named member and
            /// hands them back unchanged.
            /// </summary>
            [Attributes.ParamInit("ARCMANAGEMENT", Enums.ParamScope.General, Enums.ParamTag.None, ArchiveManagement.NotAvailable)]
            public ArchiveManagement ArcManagement
            {
                get { return gy; }
                set { gy = value; }
            }
            #endregion
            #region QRCodeManagement
            /// <summary>
            /// Starts false. The key QRCODE_MGT abbreviates the property name QRCodeManagement.
            /// </summary>
            private bool ha = false;

            [Attributes.ParamInit("QRCODE_MGT", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool QRCodeManagement
            {
                get { return ha; }
                set { ha = value; }
            }
            #endregion
            #region Quarantine
            /// <summary>
            /// Starts false under the key QUARANTINE, with General scope and no tag. Nothing in
            /// this class reads the flag to change any other setting.
            /// </summary>
            private bool hj = false;

            [Attributes.ParamInit("QUARANTINE", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool Quarantine
            {
                get { return hj; }
                set { hj = value; }
            }
            #endregion
            #region SubContracting
            /// <summary>
            /// Here the attribute default is written out as false rather than null; the field value
            /// is the same.
            /// </summary>
            private bool hk = false;

            /// <summary>
            /// sous-traitance (option contrôle de gestion)
            /// </summary>
            [Attributes.ParamInit("SUBCONTRACTING", Enums.ParamScope.General, Enums.ParamTag.None, false)]
            public bool SubContracting
            {
                get { return hk; }
                set { hk = value; }
            }
            #endregion
            #region CncBar
            /// <summary>
            /// Starts false under the key CNC_BAR, with General scope and no tag.
            /// </summary>
            private bool gz = false;

            [Attributes.ParamInit("CNC_BAR", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool CncBar
            {
                get { return gz; }
                set { gz = value; }
            }
            #endregion
            #region IgnoreConsolid
            /// <summary>
            /// Starts false. The key IGNORE_CONSOLID matches the property name IgnoreConsolid
            /// written in upper case.
            /// </summary>
            private bool hn = false;

            [Attributes.ParamInit("IGNORE_CONSOLID", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool IgnoreConsolid
            {
                get { return hn; }
                set { hn = value; }
            }
            #endregion
            #region SupervisorAutoRefresh
            /// <summary>
            /// Starts false. The int SupervisorAutoRefreshDelay further down keeps its own field,
            /// which starts at 2. Nothing in this class stops the delay from being set while this
            /// flag is off.
            /// </summary>
            private bool hc = false;

            [Attributes.ParamInit("SUPERVISOR_AUTOREFRESH", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool SupervisorAutoRefresh
            {
                get { return hc; }
                set { hc = value; }
            }
            #endregion
            #region BackWeb
            /// <summary>
            /// From here on, several settings carry ParamTag.Winsteel rather than ParamTag.None,
            /// which groups them under that tag.
            /// </summary>
            private bool hp = false;

            [Attributes.ParamInit("BACKWEB", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool BackWeb
            {
                get { return hp; }
                set { hp = value; }
            }
            #endregion
            #region GaugeLine
            /// <summary>
            /// A double setting that starts at 0, with no attribute default.
            /// </summary>
            private double hq = 0;

            /// <summary>
            /// The setter accepts any double, including negative values, infinity and NaN. Reads
            /// return exactly what was stored, because this getter has no clamp like the one on
            /// LargePlatTolerance.
            /// </summary>
            [Attributes.ParamInit("GAUGE_LINE", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public double GaugeLine
            {
                get { return hq; }
                set { hq = value; }
            }
            #endregion
            #region ToolingEdgeGap
            /// <summary>
            /// Both the field and the attribute default are 1, given as an int literal for a double
            /// property.
            /// </summary>
            private double hr = 1;

            [Attributes.ParamInit("TOOLING_EDGE_GAP", Enums.ParamScope.General, Enums.ParamTag.Winsteel, 1)]
            public double ToolingEdgeGap
            {
                // Because the field is a double, a value such as 1.5 is kept exactly as given. The
                // int literal 1 in the attribute plays no part in what the property returns.
                get { return hr; }
                set { hr = value; }
            }
            #endregion
            #region DefaultMarkingHeight
            /// <summary>
            /// Starts at 15, matching the attribute default.
            /// </summary>
            private int hs = 15;

            [Attributes.ParamInit("DEFAULT_MARKING_HEIGHT", Enums.ParamScope.General, Enums.ParamTag.Winsteel, 15)]
            public int DefaultMarkingHeight
            {
                // The getter returns the int field. Setting 0 or a negative height is accepted,
                // because the setter applies no lower bound.
                get { return hs; }
                set { hs = value; }
            }
            #endregion
            #region MarkingProportionalFont
            /// <summary>
            /// The field starts false, but the attribute default is the integer 15 on a bool
            /// property, so the two do not agree in type.
            /// </summary>
            private bool ht = false;

            [Attributes.ParamInit("MARKING_PROPORTIONAL_FONT", Enums.ParamScope.General, Enums.ParamTag.Winsteel, 15)]
            public bool MarkingProportionalFont
            {
                get { return ht; }
                set { ht = value; }
            }
            #endregion
            #region MacroTelsazo
            /// <summary>
            /// MacroTelsazo and MacroRobot start true, and their attribute defaults say true.
            /// </summary>
            private bool hu = true;

            [Attributes.ParamInit("MACRO_TELSAZO", Enums.ParamScope.General, Enums.ParamTag.Winsteel, true)]
            public bool MacroTelsazo
            {
                get { return hu; }
                set { hu = value; }
            }
            #endregion
            #region MacroRobot
            /// <summary>
            /// MacroRobot has its own key, MACRO_ROBOT, and its own field. Changing MacroTelsazo
            /// leaves this flag as it was.
            /// </summary>
            private bool hv = true;

            [Attributes.ParamInit("MACRO_ROBOT", Enums.ParamScope.General, Enums.ParamTag.Winsteel, true)]
            public bool MacroRobot
            {
                get { return hv; }
                set { hv = value; }
            }
            #endregion
            #region MacroFenlavan
            /// <summary>
            /// Starts false, with a null attribute default.
            /// </summary>
            private bool hw = false;

            [Attributes.ParamInit("MACRO_FENLAVAN", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool MacroFenlavan
            {
                get { return hw; }
                set { hw = value; }
            }
            #endregion
            #region MacroOxy
            /// <summary>
            /// MacroOxy, MacroPlasma and MacroMilling start true, but their attribute default is
            /// the integer 1 rather than a bool.
            /// </summary>
            private bool hx= true;

            [Attributes.ParamInit("MACRO_OXY", Enums.ParamScope.General, Enums.ParamTag.Winsteel, 1)]
            public bool MacroOxy
            {
                // The field starts true, even though the attribute passes the int 1. Reads on an
                // unloaded object return the bool true, not a number.
                get { return hx; }
                set { hx = value; }
            }
            #endregion
            #region MacroPlasma
            /// <summary>
            /// Starts true under the key MACRO_PLASMA, with the same int 1 default as MacroOxy.
            /// </summary>
            private bool hy = true;

            [Attributes.ParamInit("MACRO_PLASMA", Enums.ParamScope.General, Enums.ParamTag.Winsteel, 1)]
            public bool MacroPlasma
            {
                get { return hy; }
                set { hy = value; }
            }
            #endregion
            #region MacroMilling
            /// <summary>
            /// Starts true under the key MACRO_MILLING. It is the last of the three settings whose
            /// attribute default is the int 1.
            /// </summary>
            private bool hz = true;

            [Attributes.ParamInit("MACRO_MILLING", Enums.ParamScope.General, Enums.ParamTag.Winsteel, 1)]
            public bool MacroMilling
            {
                get { return hz; }
                set { hz = value; }
            }
            #endregion
            #region MacroNotch
            /// <summary>
            /// MacroNotch and the notch flags after it start false, with null attribute defaults.
            /// </summary>
            private bool ia = false;

            [Attributes.ParamInit("MACRO_NOTCH", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool MacroNotch
            {
                get { return ia; }
                set { ia = value; }
            }
            #endregion
            #region NotchAngle
            /// <summary>
            /// Starts false under the key NOTCH_ANGLE. NotchAngleF504 further down has its own
            /// field, so setting this flag does not set that one.
            /// </summary>
            private bool ib = false;

            [Attributes.ParamInit("NOTCH_ANGLE", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool NotchAngle
            {
                get { return ib; }
                set { ib = value; }
            }
            #endregion
            #region NotchFlat
            /// <summary>
            /// Starts false under the key NOTCH_FLAT, with Winsteel tag and General scope.
            /// </summary>
            private bool ic = false;

            [Attributes.ParamInit("NOTCH_FLAT", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool NotchFlat
            {
                get { return ic; }
                set { ic = value; }
            }
            #endregion
            #region NotchAngleF504
            /// <summary>
            /// The F504 flags are kept separate from NotchAngle and NotchFlat; each has its own
            /// key.
            /// </summary>
            private bool ie = false;

            [Attributes.ParamInit("NOTCH_ANGLE_F504", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool NotchAngleF504
            {
                get { return ie; }
                set { ie = value; }
            }
            #endregion
            #region NotchFlatF504
            /// <summary>
            /// Starts false under the key NOTCH_FLAT_F504. It is assigned separately from
            /// NotchFlat, and a change to one leaves the other as it was.
            /// </summary>
            private bool ig = false;

            [Attributes.ParamInit("NOTCH_FLAT_F504", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool NotchFlatF504
            {
                get { return ig; }
                set { ig = value; }
            }
            #endregion
            #region PrintBeforeShopDrawing
            /// <summary>
            /// The key ORDER_PRINT does not repeat the property name; look this setting up by key.
            /// </summary>
            private bool ik = false;

            [Attributes.ParamInit("ORDER_PRINT", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool PrintBeforeShopDrawing
            {
                get { return ik; }
                set { ik = value; }
            }
            #endregion
            #region PrintExportRename
            /// <summary>
            /// Tagged None, while the flags around it are tagged Winsteel.
            /// </summary>
            private bool hg = false;

            [Attributes.ParamInit("PRINT_EXPORT_RENAME", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool PrintExportRename
            {
                // The getter returns the field as stored. This flag and PrintExportFolder and
                // PrintExportExcel share the PRINT_EXPORT_ key prefix, but each has its own field.
                get { return hg; }
                set { hg = value; }
            }
            #endregion
            #region LargePlatTotal
            /// <summary>
            /// The LargePlat settings are stored under short keys with no prefix (TOTAL, RECTANGLE,
            /// ROTATION, ALLRECTANGLE, PREFERENCE, TOLERANCE). Any key change must keep them
            /// distinct from other settings.
            /// </summary>
            private bool iz = false;

            [Attributes.ParamInit("TOTAL", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool LargePlatTotal
            {
                get { return iz; }
                set { iz = value; }
            }
            #endregion
            #region LargePlatRectangle
            /// <summary>
            /// Starts false under the bare key RECTANGLE, with Winsteel tag and no attribute
            /// default.
            /// </summary>
            private bool jc = false;

            [Attributes.ParamInit("RECTANGLE", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool LargePlatRectangle
            {
                get { return jc; }
                set { jc = value; }
            }
            #endregion
            #region LargePlatRotation
            /// <summary>
            /// Starts false under the bare key ROTATION. The flag is independent of
            /// LargePlatRectangle in this class.
            /// </summary>
            private bool jd = false;

            [Attributes.ParamInit("ROTATION", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool LargePlatRotation
            {
                get { return jd; }
                set { jd = value; }
            }
            #endregion
            #region LargePlatAllRectangle
            /// <summary>
            /// Starts false under the bare key ALLRECTANGLE, which has no underscore, unlike most
            /// of the multi-word keys here.
            /// </summary>
            private bool je = false;

            [Attributes.ParamInit("ALLRECTANGLE", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool LargePlatAllRectangle
            {
                get { return je; }
                set { je = value; }
            }
            #endregion
            #region NextTab
            private bool jl = false;

            /// <summary>
            /// This key contains a space; a store that splits keys on whitespace must not split it.
            /// </summary>
            [Attributes.ParamInit("NEXT TAB", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool NextTab
            {
                // The getter returns the field. Any code that builds a lookup from these keys must
                // keep the space in NEXT TAB, or this property will not match.
                get { return jl; }
                set { jl = value; }
            }
            #endregion
            #region DisplayToolingCod
            /// <summary>
            /// Starts false. The key TOOLING_DISPLAY puts the words in the reverse order of the
            /// property name DisplayToolingCod.
            /// </summary>
            private bool jm = false;

            [Attributes.ParamInit("TOOLING_DISPLAY", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public bool DisplayToolingCod
            {
                get { return jm; }
                set { jm = value; }
            }
            #endregion
            #region UpdateDorrevikNestingLink
            private bool jh = false;

            /// <summary>
            /// AUTO_UPDATE_DORREVIK_NESTING_LINK, MEB_AUTO_FORCE_SYMETRIE and MEB_AUTO_MANUAL carry
            /// ParamTag.Nesting.
            /// </summary>
            [Attributes.ParamInit("AUTO_UPDATE_DORREVIK_NESTING_LINK", Enums.ParamScope.General, Enums.ParamTag.Nesting, null)]
            public bool UpdateDorrevikNestingLink
            {
                get { return jh; }
                set { jh = value; }
            }
            #endregion
            #region AutoForcedSymetrie
            /// <summary>
            /// Starts true while the attribute default is null.
            /// </summary>
            private bool ji = true;

            [Attributes.ParamInit("MEB_AUTO_FORCE_SYMETRIE", Enums.ParamScope.General, Enums.ParamTag.Nesting, null)]
            public bool AutoForcedSymetrie
            {
                get { return ji; }
                set { ji = value; }
            }
            #endregion
            #region MebAutoManual
            /// <summary>
            /// AutoForcedSymetrie and MebAutoManual are separate flags. Nothing in this class stops
            /// both from being true at the same time, and a fresh object starts with the first true
            /// and the second false.
            /// </summary>
            private bool jj = false;

            [Attributes.ParamInit("MEB_AUTO_MANUAL", Enums.ParamScope.General, Enums.ParamTag.Nesting, null)]
            public bool MebAutoManual
            {
                get { return jj; }
                set { jj = value; }
            }
            #endregion
            #region Send2Cloud
            /// <summary>
            /// Starts true while the attribute default is null.
            /// </summary>
            private bool hb = true;

            /// <summary>
            /// The key ALLOW_DATA_CLOUD does not follow the property name Send2Cloud. Look this
            /// setting up by key, not by name.
            /// </summary>
            [Attributes.ParamInit("ALLOW_DATA_CLOUD", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool Send2Cloud
            {
                get { return hb; }
                set { hb = value; }
            }
            #endregion

            #region LargePlatPreference
            /// <summary>
            /// Starts at Minimum, matching the attribute default.
            /// </summary>
            private FlatStdWidthPreference ja = FlatStdWidthPreference.Minimum;

            /// <summary>
            /// Holds a FlatStdWidthPreference under the bare key PREFERENCE. The setter accepts any
            /// value of the enum type, whether it is a named member or a cast number.
            /// </summary>
            [Attributes.ParamInit("PREFERENCE", Enums.ParamScope.General, Enums.ParamTag.Winsteel, FlatStdWidthPreference.Minimum)]
            public FlatStdWidthPreference LargePlatPreference
            {
                get { return ja; }
                set { ja = value; }
            }
            #endregion
            #region DefaultStockUnit
            /// <summary>
            /// Starts Metrique, matching the attribute default.
            /// </summary>
            private Unite jp = Unite.Metrique;

            /// <summary>
            /// Uses the same Unite enum as the Unite property, but the key DEFAULT_STOCK_UNIT and
            /// the field are separate. The stock unit can therefore differ from the main unit.
            /// </summary>
            [Attributes.ParamInit("DEFAULT_STOCK_UNIT", Enums.ParamScope.General, Enums.ParamTag.None, Unite.Metrique)]
            public Unite DefaultStockUnit
            {
                get { return jp; }
                set { jp = value; }
            }
            #endregion

            #endregion

            #region WinsteelString

            #region PlateNestingAppName
            /// <summary>
            /// String settings start as string.Empty, never null, so callers can read them without
            /// a null check until something assigns null.
            /// </summary>
            private string he = string.Empty;

            /// <summary>
            /// The key is PLATE_NESTING_APP_NAME. The setter accepts null, and after that reads
            /// return null instead of string.Empty, so callers that skip null checks should not
            /// assign null here.
            /// </summary>
            [Attributes.ParamInit("PLATE_NESTING_APP_NAME", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public string PlateNestingAppName
            {
                get { return he; }
                set { he = value; }
            }
            #endregion
            #region AlveolarBeam
            private string ge = string.Empty;

            /// <summary>
            /// The key contains spaces. The attribute default is an empty string, which matches the
            /// field.
            /// </summary>
            [Attributes.ParamInit("PREFIXE POUTRE ALVEO", Enums.ParamScope.General, Enums.ParamTag.Winsteel, "")]
            public string AlveolarBeam
            {
                // Reads return the field. Setting an empty string restores the same value as the
                // declared default, and setting null makes the property differ from both.
                get { return ge; }
                set { ge = value; }
            }
            #endregion
            #region StandardFlatsPrefix
            private string il = string.Empty;

            /// <summary>
            /// This key is shared with DefaultPrfAutoFlatStdId below: the prefix string and the int
            /// id are bound to the same stored entry.
            /// </summary>
            [Attributes.ParamInit("DEFAULT_PRFAUTO_FLATSTD", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public string StandardFlatsPrefix
            {
                // StandardFlatsPrefix reads its own string field. DefaultPrfAutoFlatStdId keeps a
                // separate int field, so in memory setting one leaves the other unchanged.
                get { return il; }
                set { il = value; }
            }
            #endregion
            #region GussetPrefixMetric
            /// <summary>
            /// A ProfilePrefix field with no initializer, so it holds that type's default until
            /// loaded. The key is shared with DefaultPrfAutoPlateMetricId.
            /// </summary>
            private ProfilePrefix im;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_PLATE_METRIQ", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public ProfilePrefix GussetPrefixMetric
            {
                // Returns the field as held. If ProfilePrefix is a class, an unset value is null;
                // if it is a struct, an unset value is its zero-filled default. Callers should be
                // ready for whichever case applies to that type.
                get { return im; }
                set { im = value; }
            }
            #endregion
            #region GussetPrefixImperial
            /// <summary>
            /// Has no initializer, like GussetPrefixMetric, so it holds the default of
            /// ProfilePrefix until something assigns it.
            /// </summary>
            private ProfilePrefix io;

            /// <summary>
            /// This is the only attribute here that passes Unite.Imperial as the fifth argument;
            /// the key is shared with DefaultPrfAutoPlateImperialId.
            /// </summary>
            [Attributes.ParamInit("DEFAULT_PRFAUTO_PLATE_IMPERIAL", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null, Enums.Unite.Imperial)]
            public ProfilePrefix GussetPrefixImperial
            {
                get { return io; }
                set { io = value; }
            }
            #endregion
            #region SquareTubesPrefix
            private string ip = string.Empty;

            /// <summary>
            /// The square, rectangular and round tube prefix keys are each shared with the matching
            /// DefaultPrfAuto...Id int property.
            /// </summary>
            [Attributes.ParamInit("DEFAULT_PRFAUTO_SQUARETUBE", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public string SquareTubesPrefix
            {
                // Returns the string field, which starts empty. The int DefaultPrfAutoSquarTubeId
                // is kept apart, so the prefix text and the id can get out of step in memory.
                get { return ip; }
                set { ip = value; }
            }
            #endregion
            #region RectangularTubesPrefix
            private string iq = string.Empty;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_RECTTUBE", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public string RectangularTubesPrefix
            {
                // Returns the rectangular-tube prefix as stored. Its id counterpart is
                // DefaultPrfAutoRectTubeId, which starts at -1.
                get { return iq; }
                set { iq = value; }
            }
            #endregion
            #region RoundTubesPrefix
            private string ir = string.Empty;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_ROUNDTUBE", Enums.ParamScope.General, Enums.ParamTag.Winsteel)] 
            public string RoundTubesPrefix
            {
                // Returns the round-tube prefix as stored. Its id counterpart is
                // DefaultPrfAutoRoundTubeId, which starts at -1.
                get { return ir; }
                set { ir = value; }
            }                      
            #endregion
            #region ProductProgarlaVelFormat
            private string gm = string.Empty;

            /// <summary>
            /// The attribute default is a format pattern with $ placeholders and bracketed optional
            /// parts; the field starts empty, not with this pattern.
            /// </summary>
            [Attributes.ParamInit("PRODUCT_PROFILE_CODE_FORMAT", Enums.ParamScope.General, Enums.ParamTag.None, "$N[/$M][/$T][/$F]")]
            public string ProductProgarlaVelFormat
            {
                get { return gm; }
                set { gm = value; }
            }
            #endregion
            #region BackupFolder
            /// <summary>
            /// The key is BACKUPFOLDER. The value is a plain string, and nothing here checks that
            /// it is a valid path or that the folder exists.
            /// </summary>
            private string gk = string.Empty;

            [Attributes.ParamInit("BACKUPFOLDER", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public string BackupFolder
            {
                get { return gk; }
                set { gk = value; }
            }
            #endregion
            #region BaseFolder
            private string gj = string.Empty;

            /// <summary>
            /// A string property whose name starts with s; it is still bound to the key BASEFOLDER.
            /// </summary>
            [Attributes.ParamInit("BASEFOLDER", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public string sBaseFolder
            {
                // Setting sBaseFolder changes what CrystalReportsRedistFolder returns on its next
                // read, because that property combines this same field each time it is read and
                // keeps no copy.
                get { return gj; }
                set { gj = value; }
            }
            /// <summary>
            /// This folder is derived, not stored: it is the base folder joined with CRRedist. With
            /// a base of C:\App it gives C:\App\CRRedist. An empty base yields just CRRedist, a
            /// relative path. If the base is null, Path.Combine throws ArgumentNullException.
            /// </summary>
            public string CrystalReportsRedistFolder
            {
                get { return System.IO.Path.Combine(gj, "CRRedist"); }
            }
            #endregion
            #region PrintExportFolder
            private string hf = string.Empty;

            /// <summary>
            /// The key is PRINT_EXPORT_FOLDER. Like BackupFolder, it starts empty and is not
            /// checked as a path.
            /// </summary>
            [Attributes.ParamInit("PRINT_EXPORT_FOLDER", Enums.ParamScope.General, Enums.ParamTag.None, null)] 
            public string PrintExportFolder
            {
                get { return hf; }
                set { hf = value; }
            }
            #endregion
            #region SubContractingFolderExport
            private string hl = string.Empty;

            /// <summary>
            /// The attribute default is an empty string, which matches the field.
            /// </summary>
            [Attributes.ParamInit("SUB_FOLDER", Enums.ParamScope.General, Enums.ParamTag.None, "")]
            public string SubContractingFolderExport
            {
                // Reads return the field. The attribute's empty-string default and the field's
                // initial value are the same, so an unloaded object already matches the declared
                // default.
                get { return hl; }
                set { hl = value; }
            }
            #endregion

            #region ProductCatalogCodeFormat
            private string gl = string.Empty;

            /// <summary>
            /// The attribute default pattern has numbered slots $1 to $5 and optional $M, $T and $F
            /// parts; the field starts empty.
            /// </summary>
            [Attributes.ParamInit("PRODUCT_CATALOG_CODE_FORMAT", Enums.ParamScope.General, Enums.ParamTag.None, "$1[ $2][ $3][ $4][ $5][/$M][/$T][/$F]")] 
            public string ProductCatalogCodeFormat
            {
                // Returns the pattern as stored, which is string.Empty on a fresh object. Code
                // that expects the default pattern gets an empty string until something assigns
                // one.
                get { return gl; }
                set { gl = value; }
            }
            #endregion
            #region ElectronicDocumentManagementFolder
            /// <summary>
            /// The key EDM_FOLDER has the same EDM_ prefix as EDM_ACT on
            /// ElectronicDocumentManagement. The folder string is still kept in its own field,
            /// apart from that flag.
            /// </summary>
            private string gu = string.Empty;

            [Attributes.ParamInit("EDM_FOLDER", Enums.ParamScope.General, Enums.ParamTag.None, null)] 
            public string ElectronicDocumentManagementFolder
            {
                get { return gu; }
                set { gu = value; }
            }
            #endregion
            #region ProjectNameSubBar
            private string gw = string.Empty;

            /// <summary>
            /// The attribute default is an opaque token string; keep it exactly as written.
            /// </summary>
            [Attributes.ParamInit("SUB_BAR_PROJECT_NAME", Enums.ParamScope.General, Enums.ParamTag.None, "@_[]_@?PLM@_[")]
            public string ProjectNameSubBar
            {
                // The field starts empty, not with the attribute's token string. Reads before any
                // assignment therefore return string.Empty.
                get { return gw; }
                set { gw = value; }
            }
            #endregion

            #region LargePlatTolerance
            /// <summary>
            /// Starts at 0.0001, the same value as the floor the getter applies.
            /// </summary>
            private double jb = 0.0001;

            [Attributes.ParamInit("TOLERANCE", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public double LargePlatTolerance
            {
                // Reads are clamped to at least 0.0001, while the setter stores any value. Setting
                // 0 or a negative number stores it but reads back as 0.0001; 0.5 reads back
                // unchanged.
                get { return jb < 0.0001 ? 0.0001 : jb; }
                // NaN assigned here also reads back as NaN: the comparison NaN < 0.0001 is false,
                // so the getter returns the field unchanged. Positive infinity likewise passes
                // through unchanged.
                set { jb = value; }
            }
            #endregion
            #region LargePlatLargeurMax
            /// <summary>
            /// LargePlatLargeurMax and LargePlatEpaisseurMax start at 0 and have no attribute
            /// default.
            /// </summary>
            private double jf = 0;

            /// <summary>
            /// The key LARGEUR MAX contains a space, like EPAISSEUR MAX below. Both properties keep
            /// any double they are given, including negative values.
            /// </summary>
            [Attributes.ParamInit("LARGEUR MAX", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public double LargePlatLargeurMax
            {
                get { return jf; }
                set { jf = value; }
            }
            #endregion
            #region LargePlatEpaisseurMax
            private double jg = 0;

            [Attributes.ParamInit("EPAISSEUR MAX", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)]
            public double LargePlatEpaisseurMax
            {
                // Returns the stored value with no clamp. A value of 0, which is the start value,
                // stays 0 when read, unlike the floor applied by LargePlatTolerance.
                get { return jg; }
                set { jg = value; }
            }
            #endregion
            #region ImportRecalc3D
            private bool jo = true;

            /// <summary>
            /// This uses the same key as MaterialStrict, so the two share one stored value even
            /// though this field starts true and that one false.
            /// </summary>
            [Attributes.ParamInit("NUANCE_STRICTE", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public bool ImportRecalc3D
            {
                get { return jo; }
                set { jo = value; }
            }
            #endregion
            #region UseSpecificDC
            /// <summary>
            /// A string setting under the key USE_SPECIFIC_DC. It starts empty and, like the other
            /// string setters, accepts null.
            /// </summary>
            private string jk = string.Empty;

            [Attributes.ParamInit("USE_SPECIFIC_DC", Enums.ParamScope.General, Enums.ParamTag.None, null)]
            public string UseSpecificDC
            {
                get { return jk; }
                set { jk = value; }
            }
            #endregion
            #region Language
            /// <summary>
            /// The field starts at ANGLAIS, but the attribute default is FRANCAIS, so the value
            /// before loading differs from the declared default.
            /// </summary>
            private Langue gn = Langue.ANGLAIS;

            [Attributes.ParamInit("LANGUE_DEFAUT", Enums.ParamScope.General, Enums.ParamTag.None, Langue.FRANCAIS)]
            public Langue MainLanguage
            {
                get { return gn; }
                set { gn = value; }
            }
            #endregion
            #region MasterAuto
            /// <summary>
            /// Starts Name, matching the attribute default.
            /// </summary>
            private PartMasterAuto ii = PartMasterAuto.Name;

            [Attributes.ParamInit("MAITRE_AUTO", Enums.ParamScope.General, Enums.ParamTag.Winsteel, PartMasterAuto.Name)] 
            public PartMasterAuto MasterAuto
            {
                get { return ii; }
                set { ii = value; }
            }
            #endregion
            #region Unite
            /// <summary>
            /// The property has the same name as its enum type; inside this class, Unite refers to
            /// the property unless qualified, which is why the attribute names Enums.Unite.
            /// </summary>
            private Unite ho = Unite.Metrique;

            [Attributes.ParamInit("UNITE", Enums.ParamScope.General, Enums.ParamTag.None, Unite.Metrique)]
            public Unite Unite
            {
                // Inside GeneralParam, the bare name Unite in this getter's class refers to this
                // property. That is why the attribute above names the enum with the Enums
                // qualifier.
                get { return ho; }
                set { ho = value; }
            }
            #endregion

            #endregion

            #region WinsteelInteger

            #region SpInfoVersion
            private int gx = 0;

            /// <summary>
            /// An int property whose attribute default is an empty string, so the default's type
            /// does not match the property.
            /// </summary>
            [Attributes.ParamInit("SP_INFO_VERSION", Enums.ParamScope.General, Enums.ParamTag.None, "")]
            public int SpInfoVersion
            {
                // Reads return the int field, which starts at 0. The empty-string default in the
                // attribute never becomes the property's value here.
                get { return gx; }
                set { gx = value; }
            }                                   
            #endregion
            #region PrintExportExcel
            /// <summary>
            /// An int under the key PRINT_EXPORT_EXCEL, starting at 0. The setter enforces no
            /// range.
            /// </summary>
            private int hh = 0;

            [Attributes.ParamInit("PRINT_EXPORT_EXCEL", Enums.ParamScope.General, Enums.ParamTag.None, null)] 
            public int PrintExportExcel
            {
                get { return hh; }
                set { hh = value; }
            }
            #endregion
            #region FbkLateWarningDelay
            /// <summary>
            /// The key is FBK_LATE_WARNING_DELAY. The field starts at 0, and the setter accepts
            /// negative numbers because it does no check.
            /// </summary>
            private int hi = 0;

            [Attributes.ParamInit("FBK_LATE_WARNING_DELAY", Enums.ParamScope.General, Enums.ParamTag.None, null)] 
            public int FbkLateWarningDelay
            {
                get { return hi; }
                set { hi = value; }
            }
            #endregion
            #region SubContractingReportExport
            /// <summary>
            /// Tagged ParamScope.Company although it sits in GeneralParam. Starts at -1, matching
            /// the attribute default.
            /// </summary>
            private int hm = -1;

            [Attributes.ParamInit("SUB_REPORT", Enums.ParamScope.Company, Enums.ParamTag.None, -1)]
            public int SubContractingReportExport
            {
                // Reads return -1 until assigned. Because the attribute gives Company scope, this
                // key belongs with the company settings even though the property lives in
                // GeneralParam.
                get { return hm; }
                set { hm = value; }
            }
            #endregion
            #region SupervisorAutoRefreshDelay
            /// <summary>
            /// Starts at 2 with a null attribute default; related to the SupervisorAutoRefresh
            /// flag.
            /// </summary>
            private int hd = 2;

            [Attributes.ParamInit("SUPERVISOR_AUTOREFRESH_DELAY", Enums.ParamScope.General, Enums.ParamTag.None, null)] 
            public int SupervisorAutoRefreshDelay
            {
                // Returns 2 on a fresh object. Setting 0 or a negative number is accepted without
                // complaint.
                get { return hd; }
                set { hd = value; }
            }
            #endregion
            #region FeedbackMaxBloc
            /// <summary>
            /// Starts at 100, matching the attribute default.
            /// </summary>
            private int jn = 100;

            [Attributes.ParamInit("FEEDBACK_MAX_BLOC", Enums.ParamScope.General, Enums.ParamTag.Winsteel, 100)] 
            public int FeedbackMaxBloc
            {
                // Returns the int field, which starts at 100. The setter has no upper or lower
                // limit.
                get { return jn; }
                set { jn = value; }
            }
            #endregion
            #region DefaultPrfAutoFlatStdId
            /// <summary>
            /// The DefaultPrfAuto...Id ints start at -1, and each shares its key with the prefix
            /// property of the same family above.
            /// </summary>
            private int it = -1;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_FLATSTD", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public int DefaultPrfAutoFlatStdId
            {
                // Each id keeps its own field. So DefaultPrfAutoFlatStdId can read -1 while
                // StandardFlatsPrefix holds text, or the other way round.
                get { return it; }
                set { it = value; }
            }
            #endregion
            #region DefaultPrfAutoPlateMetricId
            /// <summary>
            /// Starts at -1 under the key DEFAULT_PRFAUTO_PLATE_METRIQ, which GussetPrefixMetric
            /// also declares.
            /// </summary>
            private int iu = -1;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_PLATE_METRIQ", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public int DefaultPrfAutoPlateMetricId
            {
                get { return iu; }
                set { iu = value; }
            }
            #endregion
            #region DefaultPrfAutoPlateImperialId
            /// <summary>
            /// Starts at -1 under the key that GussetPrefixImperial also declares. Unlike that
            /// property's attribute, this one passes no unit argument.
            /// </summary>
            private int iv = -1;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_PLATE_IMPERIAL", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public int DefaultPrfAutoPlateImperialId
            {
                get { return iv; }
                set { iv = value; }
            }
            #endregion
            #region DefaultPrfAutoSquarTubeId
            /// <summary>
            /// Starts at -1. The property name is spelled Squar, while the key is
            /// DEFAULT_PRFAUTO_SQUARETUBE.
            /// </summary>
            private int iw = -1;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_SQUARETUBE", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public int DefaultPrfAutoSquarTubeId
            {
                get { return iw; }
                set { iw = value; }
            }
            #endregion
            #region DefaultPrfAutoRectTubeId
            /// <summary>
            /// Starts at -1 under the key DEFAULT_PRFAUTO_RECTTUBE, which RectangularTubesPrefix
            /// also declares.
            /// </summary>
            private int ix = -1;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_RECTTUBE", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public int DefaultPrfAutoRectTubeId
            {
                get { return ix; }
                set { ix = value; }
            }
            #endregion
            #region DefaultPrfAutoRoundTubeId
            /// <summary>
            /// Starts at -1 under the key DEFAULT_PRFAUTO_ROUNDTUBE, which RoundTubesPrefix also
            /// declares.
            /// </summary>
            private int iy = -1;

            [Attributes.ParamInit("DEFAULT_PRFAUTO_ROUNDTUBE", Enums.ParamScope.General, Enums.ParamTag.Winsteel)]
            public int DefaultPrfAutoRoundTubeId
            {
                get { return iy; }
                set { iy = value; }
            }
            #endregion

            #endregion

            #region Divers references

            #region VideSelection
            /// <summary>
            /// This field uses a readable name, unlike most fields here, and starts true with a
            /// null attribute default.
            /// </summary>
            private bool bVideSelection = true;

            [Attributes.ParamInit("VIDE_SELECTION_ACTION", Enums.ParamScope.General, Enums.ParamTag.Winsteel, null)] 
            public bool bVideSelectionAction
            {
                // Returns the field, which starts true. The property name adds Action to the field
                // name, matching the key VIDE_SELECTION_ACTION.
                get { return bVideSelection; }
                set { bVideSelection = value; }
            }
            #endregion
            #region Lancement
            /// <summary>
            /// The field starts at Part, but the attribute default is Assembly, so the two
            /// disagree.
            /// </summary>
            private ParamLancement _Lancement = ParamLancement.Part;

            [Attributes.ParamInit("LANCEMENT", Enums.ParamScope.General, Enums.ParamTag.Winsteel, ParamLancement.Assembly)] 
            public ParamLancement Lancement
            {
                // Reads return Part on a fresh object, not the Assembly value the attribute
                // declares. Code that relies on the declared default sees a different value until
                // something assigns one.
                get { return _Lancement; }
                set { _Lancement = value; }
            }
            #endregion

            #endregion
        }

        #endregion

        #endregion

        #region Societe

        /// <summary>
        /// Created on first read of Company and kept for the life of this instance, in the same way
        /// as General.
        /// </summary>
        private CompanyParam gd;

        /// <summary>
        /// Never returns null. The first-read creation has no lock, as in General.
        /// </summary>
        public CompanyParam Company
        {
            // The same pattern as General: the first read builds a CompanyParam and stores it in
            // the backing field, and later reads return that object. Company has no setter, so
            // callers cannot replace the instance.
            get
            {
                if (gd == null)
                {
                    // CompanyParam declares no constructor, so its fields start at their
                    // initializers. For example, EdgeGap is 0.5, MefNamePrefix is SELECT,
                    // CheckGrugeageToolCode is TSI33 and CutAngleMax is 60.
                    gd = new CompanyParam();
                }

                // Returns the cached instance, which has no link to the GeneralParam that General
                // returns; the two groups keep separate fields.
                return gd;
            }
        }

        #region CompanyParam
        /// <summary>
        /// Settings stored per company. Most carry ParamScope.Company. Those with a fifth and sixth
        /// attribute argument also name a unit and a module code such as SP_ANY_NEST, ALL_SEC_NEST,
        /// SP_PLAT_NEST or SP_PROD_MAN.
        /// </summary>
        public class CompanyParam
        {
            #region WinsteelBool

            #region DrawingStatus
            /// <summary>
            /// Starts AProduire, matching the attribute default.
            /// </summary>
            private DrawingStatus jq = Enums.DrawingStatus.AProduire;

            /// <summary>
            /// The key DEF_DRAWING_STATUS holds an enum, while the key DRAWING_STATUS on the next
            /// property holds a bool. They are two separate settings with separate fields.
            /// </summary>
            [Attributes.ParamInit("DEF_DRAWING_STATUS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, Enums.DrawingStatus.AProduire)] 
            public DrawingStatus DefDrawingStatus
            {
                get { return jq; }
                set { jq = value; }
            }
            #endregion
            #region DrawingStatusManagement
            private bool lm = false;

            /// <summary>
            /// A bool property named DrawingStatus, next to the enum of the same name; inside this
            /// class the enum must be written Enums.DrawingStatus.
            /// </summary>
            [Attributes.ParamInit("DRAWING_STATUS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool DrawingStatus
            {
                // Returns the bool field, which starts false. Setting it does not change
                // DefDrawingStatus.
                get { return lm; }
                set { lm = value; }
            }
            #endregion
            #region Phase
            private bool ky = false;

            /// <summary>
            /// bPhase, bQuantitePlan and bPreAssemblage keep a b prefix in the property name; their
            /// keys have no prefix.
            /// </summary>
            [Attributes.ParamInit("PHASE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool bPhase
            {
                get { return ky; }
                set { ky = value; }
            }
            #endregion
            #region BreakSubassToolingAdd
            /// <summary>
            /// The key is BRK_SUBASS_TOOLING_ADD. Its CUT_ counterpart below is a separate flag
            /// with its own field.
            /// </summary>
            private bool kz = false;

            [Attributes.ParamInit("BRK_SUBASS_TOOLING_ADD", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool BreakSubassToolingAdd
            {
                get { return kz; }
                set { kz = value; }
            }
            #endregion
            #region CuttingSubassToolingAdd
            /// <summary>
            /// Starts false. The region is called CuttingSubassToolingAdd, but the property is
            /// CutSubassToolingAdd and the key is CUT_SUBASS_TOOLING_ADD.
            /// </summary>
            private bool la = false;

            [Attributes.ParamInit("CUT_SUBASS_TOOLING_ADD", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CutSubassToolingAdd
            {
                get { return la; }
                set { la = value; }
            }
            #endregion
            #region DefPlan
            /// <summary>
            /// The region is called DefPlan, but the property is bQuantitePlan and the key is
            /// QUANTITE_PLAN. Look this setting up by key.
            /// </summary>
            private bool lc = false;

            [Attributes.ParamInit("QUANTITE_PLAN", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool bQuantitePlan
            {
                get { return lc; }
                set { lc = value; }
            }
            #endregion
            #region EquivNuance
            /// <summary>
            /// EquivNuance and EquivNuanceDefault are separate flags with separate keys. Nothing in
            /// this class requires one to be set before the other.
            /// </summary>
            private bool lg = false;

            [Attributes.ParamInit("EQUIV_NUANCE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool EquivNuance
            {
                get { return lg; }
                set { lg = value; }
            }
            #endregion
            #region EquivNuanceDefault
            private bool mw = false;

            [Attributes.ParamInit("EQUIV_NUANCE_DEFAULT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool EquivNuanceDefault
            {
                get { return mw; }
                set { mw = value; }
            }
            #endregion
            #region EquivProfile
            /// <summary>
            /// EquivProfile and EquivProfileDefault follow the same pairing as the nuance flags.
            /// Each starts false and has its own field.
            /// </summary>
            private bool lh = false;

            [Attributes.ParamInit("EQUIV_PROFILE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool EquivProfile
            {
                get { return lh; }
                set { lh = value; }
            }
            #endregion
            #region EquivProfileDefault
            private bool mx = false;

            [Attributes.ParamInit("EQUIV_PROFILE_DEFAULT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool EquivProfileDefault
            {
                get { return mx; }
                set { mx = value; }
            }
            #endregion
            #region GestionRevision
            /// <summary>
            /// Starts false under the company key GESTION_REVISION. MefGestionRevision further down
            /// is a different key, MEF_GESTION_REVISION, with its own field.
            /// </summary>
            private bool le = false;

            [Attributes.ParamInit("GESTION_REVISION", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool GestionRevision
            {
                get { return le; }
                set { le = value; }
            }
            #endregion
            #region GestionLogPiece
            private bool lf = false;

            /// <summary>
            /// The key ENABLE_PART_LOG does not follow the property name GestionLogPiece.
            /// </summary>
            [Attributes.ParamInit("ENABLE_PART_LOG", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)]
            public bool GestionLogPiece
            {
                get { return lf; }
                set { lf = value; }
            }
            #endregion
            #region GestionProduit
            /// <summary>
            /// Starts false under the key GESTION_PRODUIT, with Company scope and Winsteel tag.
            /// </summary>
            private bool li = false;

            [Attributes.ParamInit("GESTION_PRODUIT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool GestionProduit
            {
                get { return li; }
                set { li = value; }
            }
            #endregion
            #region CheckLeadCut
            /// <summary>
            /// CheckLeadCut and CheckLeadCutChamfer are independent in this class. Setting the
            /// chamfer flag does not turn on the base flag.
            /// </summary>
            private bool lr = false;

            [Attributes.ParamInit("CHECK_LEADCUT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckLeadCut
            {
                get { return lr; }
                set { lr = value; }
            }
            #endregion
            #region CheckLeadCutChamfer
            private bool ls = false;

            [Attributes.ParamInit("CHECK_LEADCUT_CHAMFER", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckLeadCutChamfer
            {
                get { return ls; }
                set { ls = value; }
            }
            #endregion
            #region CheckHoles
            /// <summary>
            /// Starts false under CHECK_HOLES. CheckTubeHoles and CheckHolesMinosse are separate
            /// keys with their own fields.
            /// </summary>
            private bool lt = false;

            [Attributes.ParamInit("CHECK_HOLES", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)]
            public bool CheckHoles
            {
                get { return lt; }
                set { lt = value; }
            }
            #endregion
            #region CheckDiameterThickness
            /// <summary>
            /// A double that starts at 0 with no attribute default.
            /// </summary>
            private double lu = 0;

            [Attributes.ParamInit("CHECK_DIAMETER_THICKNESS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public double CheckDiameterThickness
            {
                // Returns the stored double, which starts at 0. No range check applies to negative
                // values.
                get { return lu; }
                set { lu = value; }
            }
            #endregion
            #region CheckHoleDiaThickSubstitute
            /// <summary>
            /// Starts at 13, matching the attribute default.
            /// </summary>
            private int lv = 13;

            [Attributes.ParamInit("CHECK_HOLE_DIA_THICK_SUBSTITUTE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 13)] 
            public int CheckHoleDiaThickSubstitute
            {
                // Returns the int field, which starts at 13. CheckDiameterThickness is a double
                // and this is an int, so the two are stored as different types.
                get { return lv; }
                set { lv = value; }
            }
            #endregion
            #region CheckTubeHoles
            /// <summary>
            /// Starts false under the key CHECK_TUBE_HOLES.
            /// </summary>
            private bool lw = false;

            [Attributes.ParamInit("CHECK_TUBE_HOLES", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckTubeHoles
            {
                get { return lw; }
                set { lw = value; }
            }
            #endregion
            #region CheckScribing
            /// <summary>
            /// Starts false under the key CHECK_SCRIBING. ComputeScribingOnImport and
            /// AddScribingOnSecondaries further down are separate flags that start true.
            /// </summary>
            private bool lx = false;

            [Attributes.ParamInit("CHECK_SCRIBING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckScribing
            {
                get { return lx; }
                set { lx = value; }
            }
            #endregion
            #region CheckMarking
            /// <summary>
            /// Starts false under the key CHECK_MARKING, with Company scope and Winsteel tag.
            /// </summary>
            private bool ly = false;

            [Attributes.ParamInit("CHECK_MARKING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckMarking
            {
                get { return ly; }
                set { ly = value; }
            }
            #endregion
            #region EdgeGap
            /// <summary>
            /// Starts at 0.5, matching the attribute default.
            /// </summary>
            private double lo = 0.5;

            [Attributes.ParamInit("EDGE_GAP", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 0.5)] 
            public double EdgeGap
            {
                // Returns the double as stored. Setting a negative gap is accepted, because the
                // setter has no bound.
                get { return lo; }
                set { lo = value; }
            }
            #endregion
            #region HoleGap
            /// <summary>
            /// Starts at 0.1, matching the attribute default.
            /// </summary>
            private double lp = 0.1;

            [Attributes.ParamInit("HOLE_GAP", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 0.1)] 
            public double HoleGap
            {
                get { return lp; }
                set { lp = value; }
            }
            #endregion
            #region WorkstationGap
            /// <summary>
            /// Starts at 0 under the key WS_GAP, with no attribute default. EdgeGap and HoleGap, by
            /// contrast, declare theirs.
            /// </summary>
            private double lq = 0;

            [Attributes.ParamInit("WS_GAP", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public double WorkstationGap
            {
                get { return lq; }
                set { lq = value; }
            }
            #endregion

            #region CheckTool
            /// <summary>
            /// Starts false under CHECK_TOOL. CheckToolTolerance is a separate double starting at
            /// 0.01, and MefCheckTool is another key with its own field.
            /// </summary>
            private bool lz = false;

            [Attributes.ParamInit("CHECK_TOOL", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckTool
            {
                get { return lz; }
                set { lz = value; }
            }
            #endregion
            #region CheckToolTolerance
            /// <summary>
            /// Starts at 0.01, matching the attribute default.
            /// </summary>
            private double ma = 0.01;

            [Attributes.ParamInit("CHECK_TOOL_TOLERANCE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 0.01)] 
            public double CheckToolTolerance
            {
                // Returns the tolerance as stored. Setting 0 or a negative value is accepted,
                // because no floor is applied here.
                get { return ma; }
                set { ma = value; }
            }
            #endregion
            #region CheckCoping
            private bool mb = false;

            /// <summary>
            /// The key CHECK_GRUGEAGE does not follow the property name CheckCoping.
            /// </summary>
            [Attributes.ParamInit("CHECK_GRUGEAGE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckCoping
            {
                get { return mb; }
                set { mb = value; }
            }
            #endregion
            #region CheckMillingMacro
            /// <summary>
            /// Starts false under the key CHECK_MILLING_MACRO. CheckMilling further down is a
            /// separate flag.
            /// </summary>
            private bool mc = false;

            [Attributes.ParamInit("CHECK_MILLING_MACRO", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckMillingMacro
            {
                get { return mc; }
                set { mc = value; }
            }

            #endregion
            #region CheckCut
            /// <summary>
            /// Starts false under the key CHECK_CUT.
            /// </summary>
            private bool md = false;

            [Attributes.ParamInit("CHECK_CUT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckCut
            {
                get { return md; }
                set { md = value; }
            }
            #endregion

            #region CheckFold
            /// <summary>
            /// Starts false under the key CHECK_FOLD, with Company scope and Winsteel tag.
            /// </summary>
            private bool me = false;

            [Attributes.ParamInit("CHECK_FOLD", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckFold
            {
                get { return me; }
                set { me = value; }
            }
            #endregion
            #region CheckChamfers
            /// <summary>
            /// Starts false under the key CHECK_CHAMFERS. The extra space in the field declaration
            /// has no effect.
            /// </summary>
            private bool  mf = false;

            [Attributes.ParamInit("CHECK_CHAMFERS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckChamfers
            {
                get { return mf; }
                set { mf = value; }
            }
            #endregion
            #region CheckMilling
            /// <summary>
            /// Starts false under the key CHECK_MILLING. It is a separate flag from
            /// CheckMillingMacro.
            /// </summary>
            private bool mg = false;

            [Attributes.ParamInit("CHECK_MILLING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckMilling
            {
                get { return mg; }
                set { mg = value; }
            }
            #endregion
            #region MinosseFolder
            /// <summary>
            /// The Minosse folder strings start empty, and their attribute default is an empty
            /// string.
            /// </summary>
            private string mh = string.Empty;

            [Attributes.ParamInit("MINOSSE_FOLDER", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, "")] 
            public string MinosseFolder
            {
                get { return mh; }
                set { mh = value; }
            }
            #endregion
            #region MinosseFolderMillingMacro
            /// <summary>
            /// Starts empty under MINOSSE_FOLDER_MILLING_MACRO. This key is distinct from
            /// MINOSSE_FOLDER, and each has its own field.
            /// </summary>
            private string mi = string.Empty;

            [Attributes.ParamInit("MINOSSE_FOLDER_MILLING_MACRO", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, "")] 
            public string MinosseFolderMillingMacro
            {
                get { return mi; }
                set { mi = value; }
            }
            #endregion
            #region CheckNotch
            /// <summary>
            /// Starts false under the key CHECK_NOTCH. MinosseFolderNotch further down is the
            /// matching folder string.
            /// </summary>
            private bool mj = false;
						
			[Attributes.ParamInit("CHECK_NOTCH", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckNotch
            {
                get { return mj; }
                set { mj = value; }
            }
			
			#endregion
            #region CheckHaunch
            /// <summary>
            /// Starts false under the key CHECK_HAUNCH. MacroHaunch further down is a separate flag
            /// that starts true.
            /// </summary>
            private bool mk = false;
						
			[Attributes.ParamInit("CHECK_HAUNCH", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckHaunch
            {
                get { return mk; }
                set { mk = value; }
            }
			#endregion
			#region CheckPartMultiAss
            /// <summary>
            /// Starts false under the key CHECK_PART_MULTI_ASS.
            /// </summary>
            private bool ml = false;

			[Attributes.ParamInit("CHECK_PART_MULTI_ASS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckPartMultiAss
            {
                get { return ml; }
                set { ml = value; }
            }
			#endregion
            #region MinosseFolderNotch
            /// <summary>
            /// Starts empty under MINOSSE_FOLDER_NOTCH, and the attribute's empty-string default
            /// matches.
            /// </summary>
            private string mn = string.Empty;

            [Attributes.ParamInit("MINOSSE_FOLDER_NOTCH", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, "")] 
            public string MinosseFolderNotch
            {
                get { return mn; }
                set { mn = value; }
            }
            #endregion
            #region CheckHolesMinosse
            /// <summary>
            /// Starts false. CheckHolesMinosse and CheckHoles are separate keys, so one can be on
            /// while the other is off.
            /// </summary>
            private bool mo = false;

            [Attributes.ParamInit("CHECK_HOLES_MINOSSE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CheckHolesMinosse
            {
                get { return mo; }
                set { mo = value; }
            }
            #endregion
            #region MinosseFolderHoles
            /// <summary>
            /// Starts empty under MINOSSE_FOLDER_HOLES, the folder string that goes with
            /// CheckHolesMinosse.
            /// </summary>
            private string mp = string.Empty;

            [Attributes.ParamInit("MINOSSE_FOLDER_HOLES", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, "")] 
            public string MinosseFolderHoles
            {
                get { return mp; }
                set { mp = value; }
            }
            #endregion
            #region ExportUncheckedPart
            /// <summary>
            /// Starts false under the key EXPORT_UNCHECKED_PART. Nothing in this class ties it to
            /// PartChecking.
            /// </summary>
            private bool mr = false;

            [Attributes.ParamInit("EXPORT_UNCHECKED_PART", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool ExportUncheckedPart
            {
                get { return mr; }
                set { mr = value; }
            }
            #endregion
            #region PartChecking
            /// <summary>
            /// Starts false under the key PART_CHECKING.
            /// </summary>
            private bool mq = false;

            [Attributes.ParamInit("PART_CHECKING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool PartChecking
            {
                get { return mq; }
                set { mq = value; }
            }
            #endregion
            #region AlertPartProduction
            /// <summary>
            /// Starts false under the key ALERT_PART_PRODUCTION, with Company scope and Winsteel
            /// tag.
            /// </summary>
            private bool ms = false;

            [Attributes.ParamInit("ALERT_PART_PRODUCTION", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool AlertPartProduction
            {
                get { return ms; }
                set { ms = value; }
            }
            #endregion 
            #region GestionAffaireClient
            /// <summary>
            /// Starts false. The key GESTION_AFF_CLIENT abbreviates the property name
            /// GestionAffaireClient.
            /// </summary>
            private bool ln = false;

            [Attributes.ParamInit("GESTION_AFF_CLIENT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool GestionAffaireClient
            {
                get { return ln; }
                set { ln = value; }
            }
            #endregion
            #region ComputeScribingOnImport
            /// <summary>
            /// Starts true, while the attribute default is null, so a fresh object reports the flag
            /// as set.
            /// </summary>
            private bool mu = true;

            [Attributes.ParamInit("COMPUTE_SCRIBING_IMPORT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool ComputeScribingOnImport
            {
                get { return mu; }
                set { mu = value; }
            }
            #endregion
            #region AddScribingOnSecondaries
            /// <summary>
            /// Starts true, while the attribute default is null, in the same way as
            /// ComputeScribingOnImport.
            /// </summary>
            private bool mv = true;

            [Attributes.ParamInit("ADD_SCRIBING_SECONDARIES", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool AddScribingOnSecondaries
            {
                get { return mv; }
                set { mv = value; }
            }
            #endregion
            #region PlanifierOperationsWithPresence
            private bool qv = false;

            /// <summary>
            /// The key OPE_ACRD_ATND does not follow the property name; the attribute default is
            /// explicitly false.
            /// </summary>
            [Attributes.ParamInit("OPE_ACRD_ATND", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, false)] 
            public bool OperationsAccordingPresence
            {
                // Returns the field, which starts false; the field name differs from the region
                // name PlanifierOperationsWithPresence.
                get { return qv; }
                set { qv = value; }
            }
            #endregion

            #region CreateDefaultPlan
            private bool nc = false;

            /// <summary>
            /// The field starts false, but the attribute default is true. The attribute also names
            /// Metrique and the module SP_PART_MAN.
            /// </summary>
            [Attributes.ParamInit("CREATE_DEFAULT_PLAN", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, true, Enums.Unite.Metrique, "SP_PART_MAN")] 
            public bool CreateDefaultPlan
            {
                // Reads return false on a fresh object, even though the declared default is true.
                // Code that needs the declared value has to read it from the attribute, not from
                // this getter.
                get { return nc; }
                set { nc = value; }
            }
            #endregion
            #region WeldThickness
            private double mz = 0;

            /// <summary>
            /// The key is spelled WELD_TICKNESS; renaming it would no longer match values already
            /// stored.
            /// </summary>
            [Attributes.ParamInit("WELD_TICKNESS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public double WeldThickness
            {
                // Returns the double as stored; the field starts at 0.
                get { return mz; }
                set { mz = value; }
            }
            #endregion
            #region BreakRemoveFlangeThickness
            /// <summary>
            /// Starts false. The attribute call is split over two source lines, which does not
            /// change the key string BRK_SUBASS_REMOVE_FLANGE_THICK.
            /// </summary>
            private bool na = false;

            [Attributes.ParamInit("BRK_SUBASS_REMOVE_FLANGE_THICK", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null)] 
            public bool BreakRemoveFlangeThickness
            {
                get { return na; }
                set { na = value; }
            }
            #endregion
            #region BreakDrillAfterAssembly
            /// <summary>
            /// BreakDrillAfterAssembly and CutDrillAfterAssembly start true, and their attribute
            /// defaults say true.
            /// </summary>
            private bool oh = true;

            [Attributes.ParamInit("BRK_SUBASS_HOLES_AFTER_ASS", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, true)] 
            public bool BreakDrillAfterAssembly
            {
                get { return oh; }
                set { oh = value; }
            }
            #endregion
            #region CutDrillAfterAssembly
            /// <summary>
            /// Starts true, like BreakDrillAfterAssembly. The two are separate fields, one under a
            /// BRK_ key and one under a CUT_ key.
            /// </summary>
            private bool oi = true;

            [Attributes.ParamInit("CUT_SUBASS_HOLES_AFTER_ASS", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, true)] 
            public bool CutDrillAfterAssembly
            {
                get { return oi; }
                set { oi = value; }
            }
            #endregion
            #region Refresh3D
            /// <summary>
            /// Starts false under RECALC_3D. Refresh3DParts uses RECALC_3D_PARTS, and
            /// LastRefresh3DComId uses RECALC_3D_PART, so these are three distinct keys.
            /// </summary>
            private bool nd = false;

            [Attributes.ParamInit("RECALC_3D", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool Refresh3D
            {
                get { return nd; }
                set { nd = value; }
            }
            #endregion
            #region Refresh3DParts
            private bool ne = false;

            [Attributes.ParamInit("RECALC_3D_PARTS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool Refresh3DParts
            {
                get { return ne; }
                set { ne = value; }
            }
            #endregion

            #region MefCheckTool
            /// <summary>
            /// Starts false under the key MEF_CHECK_TOOL. It is distinct from CHECK_TOOL on
            /// CheckTool.
            /// </summary>
            private bool ng = false;

            [Attributes.ParamInit("MEF_CHECK_TOOL", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool MefCheckTool
            {
                get { return ng; }
                set { ng = value; }
            }
            #endregion

            #region GestionSiteDept
            /// <summary>
            /// Starts false under the key GESTION_SITE_DEPT.
            /// </summary>
            private bool ni = false;

            [Attributes.ParamInit("GESTION_SITE_DEPT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool GestionSiteDept
            {
                get { return ni; }
                set { ni = value; }
            }
            #endregion
            #region MefRemovedUpdateWorkstation
            /// <summary>
            /// Starts false. The key MEF_REMOVED_UPDATE_WS abbreviates Workstation as WS.
            /// </summary>
            private bool nl = false;

            [Attributes.ParamInit("MEF_REMOVED_UPDATE_WS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool MefRemovedUpdateWorkstation
            {
                get { return nl; }
                set { nl = value; }
            }
            #endregion
            #region GestionWsMultiExport
            /// <summary>
            /// Starts false under the key GESTION_WS_MULTI_EXPORT.
            /// </summary>
            private bool nj = false;

            [Attributes.ParamInit("GESTION_WS_MULTI_EXPORT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool GestionWsMultiExport
            {
                get { return nj; }
                set { nj = value; }
            }
            #endregion
            #region GestionAssemblage3D
            /// <summary>
            /// Starts false under the key GESTION_ASSEMBLAGE_3D.
            /// </summary>
            private bool nk = false;

            [Attributes.ParamInit("GESTION_ASSEMBLAGE_3D", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool GestionAssemblage3D
            {
                get { return nk; }
                set { nk = value; }
            }
            #endregion
            #region WsToolingForGrpFab
            private bool ob = false;

            /// <summary>
            /// The key REMOVE_GRP_WS_TOOLING does not follow the property name WsToolingForGrpFab.
            /// </summary>
            [Attributes.ParamInit("REMOVE_GRP_WS_TOOLING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool WsToolingForGrpFab
            {
                get { return ob; }
                set { ob = value; }
            }
            #endregion
            #region MefNamePrefix
            /// <summary>
            /// Starts at SELECT, matching the attribute default.
            /// </summary>
            private string my = "SELECT";

            [Attributes.ParamInit("MEF_NAME_PREFIX", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, "SELECT")] 
            public string MefNamePrefix
            {
                // Returns SELECT on a fresh object. Setting an empty string or null is accepted
                // and is returned as is.
                get { return my; }
                set { my = value; }
            }
            #endregion

            #region ProdPriorityMode
            /// <summary>
            /// From here, several company settings carry ParamTag.None instead of Winsteel.
            /// </summary>
            private ProdPriorityMode jt = default;

            [Attributes.ParamInit("PROD_PRIORITY_MODE", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public ProdPriorityMode ProdPriorityMode
            {
                // The field is initialized with default, which gives the enum's zero value; the
                // attribute declares no default.
                get { return jt; }
                set { jt = value; }
            }
            #endregion    
            #region MefDefaultPriority
            /// <summary>
            /// Starts at 99 with a null attribute default.
            /// </summary>
            private int ju = 99;

            [Attributes.ParamInit("MEF_DEFAULT_PRIORITY", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public int MefDefaultPriority
            {
                // Returns 99 on a fresh object. Any int is accepted, because the setter has no
                // range check.
                get { return ju; }
                set { ju = value; }
            }
            #endregion
            #region PreAssemblage
            private bool jr = false;

            [Attributes.ParamInit("PREASSEMBLAGE", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool bPreAssemblage
            {
                get { return jr; }
                set { jr = value; }
            }
            #endregion
            #region GestionGuid
            /// <summary>
            /// Starts false under GESTION_GUID. GuidType and PartGuidSeparator further down have
            /// their own fields and keys.
            /// </summary>
            private bool js = false;

            [Attributes.ParamInit("GESTION_GUID", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool GestionGuid
            {
                get { return js; }
                set { js = value; }
            }
            #endregion
            #region PackageComponentsView
            /// <summary>
            /// Initialized with default, so the field holds the enum's zero value; the attribute
            /// declares no default.
            /// </summary>
            private PackageComponentsView jv = default;

            [Attributes.ParamInit("PKG_COMPONENTS_VIEW", Enums.ParamScope.Company, Enums.ParamTag.None, null)]
            public PackageComponentsView PackageComponentsView
            {
                get { return jv; }
                set { jv = value; }
            }
            #endregion
            #region PackageAutoNumMode
            /// <summary>
            /// Initialized with default, which gives the enum's zero value, in the same way as
            /// PackageComponentsView.
            /// </summary>
            private PackageAutoNumMode jw = default;

            [Attributes.ParamInit("PKG_AUTO_NUM_MODE", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public PackageAutoNumMode PackageAutoNumMode
            {
                get { return jw; }
                set { jw = value; }
            }
            #endregion
            #region PackageMaxLength
            /// <summary>
            /// Starts at 0 under the key PKG_MAX_LENGTH. Negative lengths are accepted, because the
            /// setter does no check.
            /// </summary>
            private double jx = 0;

            [Attributes.ParamInit("PKG_MAX_LENGTH", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public double PackageMaxLength
            {
                get { return jx; }
                set { jx = value; }
            }
            #endregion
            #region PackageManagement
            /// <summary>
            /// Starts false under PKG_MANAGEMENT. The other PKG_ settings keep their own fields,
            /// and nothing here makes them depend on this flag.
            /// </summary>
            private bool jy = false;

            [Attributes.ParamInit("PKG_MANAGEMENT", Enums.ParamScope.Company, Enums.ParamTag.None, null)]
            public bool PackageManagement
            {
                get { return jy; }
                set { jy = value; }
            }
            #endregion
            #region CarriageAutoPrefix
            /// <summary>
            /// Starts empty under CAR_AUTO_PREFIX. CarriageAutoNum further down is a separate flag.
            /// </summary>
            private string ka = string.Empty;

            [Attributes.ParamInit("CAR_AUTO_PREFIX", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public string CarriageAutoPrefix
            {
                get { return ka; }
                set { ka = value; }
            }
            #endregion
            #region GestionNormeEN1090
            /// <summary>
            /// Starts false under the key GESTION_NORME_EN_1090.
            /// </summary>
            private bool kd = false;

            [Attributes.ParamInit("GESTION_NORME_EN_1090", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool GestionNormeEN1090
            {
                get { return kd; }
                set { kd = value; }
            }
            #endregion
            #region DefaultExecutionClassId
            /// <summary>
            /// Ids that start at -1 also have -1 as their attribute default.
            /// </summary>
            private int ke = -1;

            [Attributes.ParamInit("DEF_EXC_CLS", Enums.ParamScope.Company, Enums.ParamTag.None, -1)] 
            public int DefaultExecutionClassId
            {
                // Returns -1 until assigned, which is also the declared default.
                get { return ke; }
                set { ke = value; }
            }
            #endregion
            #region DefaultCodePage
            /// <summary>
            /// A bool, even though its name could suggest a code page. The CodePage property below
            /// holds the enum value under a separate key.
            /// </summary>
            private bool kf = false;

            [Attributes.ParamInit("CODE_PAGE_DEFAUT", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool DefaultCodePage
            {
                get { return kf; }
                set { kf = value; }
            }
            #endregion
            #region CodePage
            /// <summary>
            /// Starts Undefined, matching the attribute default.
            /// </summary>
            private CodePage ki = CodePage.Undefined;

            [Attributes.ParamInit("CODE_PAGE", Enums.ParamScope.Company, Enums.ParamTag.None, CodePage.Undefined)] 
            public CodePage CodePage
            {
                // The property, its type and the enum member's owner all share the name CodePage.
                // Inside this class, the bare name CodePage in member access refers to the enum
                // type.
                get { return ki; }
                set { ki = value; }
            }
            #endregion
            #region DefaultMatCodId
            private int kh = -1;

            [Attributes.ParamInit("DEF_MAT_COD", Enums.ParamScope.Company, Enums.ParamTag.None, -1)] 
            public int DefaultMatCodId
            {
                get { return kh; }
                set { kh = value; }
            }
            #endregion
            #region CheckGrugeagePlasmaOxy
            /// <summary>
            /// Starts false under CHECK_GRUGEAGE_PLASMA_OXY. It is separate from CHECK_GRUGEAGE on
            /// CheckCoping.
            /// </summary>
            private bool kl = false;

            [Attributes.ParamInit("CHECK_GRUGEAGE_PLASMA_OXY", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool CheckGrugeagePlasmaOxy
            {
                get { return kl; }
                set { kl = value; }
            }
            #endregion
            #region CheckGrugeagePlasmaOxyAuto
            /// <summary>
            /// Starts false under CHECK_GRUGEAGE_PLASMA_OXY_AUTO. It is a separate field from the
            /// base plasma-oxy flag.
            /// </summary>
            private bool km = false;

            [Attributes.ParamInit("CHECK_GRUGEAGE_PLASMA_OXY_AUTO", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool CheckGrugeagePlasmaOxyAuto
            {
                get { return km; }
                set { km = value; }
            }
            #endregion
            #region CheckGrugeageToolCode
            /// <summary>
            /// Starts with the tool code TSI33, the same as the attribute default.
            /// </summary>
            private string kk = "TSI33";

            [Attributes.ParamInit("CHECK_GRUGEAGE_TOOL_CODE", Enums.ParamScope.Company, Enums.ParamTag.None, "TSI33")]
            public string CheckGrugeageToolCode
            {
                // Returns TSI33 on a fresh object. The setter accepts any string, including null
                // and string.Empty.
                get { return kk; }
                set { kk = value; }
            }
            #endregion
            #region CheckGrugeageToolDiameter
            /// <summary>
            /// Starts at 20, matching the attribute default.
            /// </summary>
            private double kj = 20;

            [Attributes.ParamInit("CHECK_GRUGEAGE_TOOL_DIAMETER", Enums.ParamScope.Company, Enums.ParamTag.None, 20)] 
            public double CheckGrugeageToolDiameter
            {
                // Returns 20 on a fresh object. The double accepts 0 or negative values without a
                // check.
                get { return kj; }
                set { kj = value; }
            }
            #endregion
                        #region Welds
            /// <summary>
            /// Starts false under the key WELDS. Nothing in this class ties it to WeldThickness.
            /// </summary>
            private bool kw = false;

            [Attributes.ParamInit("WELDS", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool Welds
            {
                get { return kw; }
                set { kw = value; }
            }
            #endregion
            #region CheckingProduction
            /// <summary>
            /// Starts false. The key FBK_CHECKING_PRODUCTION adds an FBK_ prefix that is not in the
            /// property name CheckingProduction.
            /// </summary>
            private bool kb = false;

            [Attributes.ParamInit("FBK_CHECKING_PRODUCTION", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool CheckingProduction
            {
                get { return kb; }
                set { kb = value; }
            }
            #endregion
            #region IntenalFaceManagement
            /// <summary>
            /// Starts false. The key is GESTION_FACE_INTE, and the property name is spelled
            /// IntenalFaceManagement; keep the key as written.
            /// </summary>
            private bool kc = false;

            [Attributes.ParamInit("GESTION_FACE_INTE", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool IntenalFaceManagement
            {
                get { return kc; }
                set { kc = value; }
            }
            #endregion
            #region CarriageAutoNum
            /// <summary>
            /// Starts false under CAR_AUTO_NUM. It is kept apart from CarriageAutoPrefix.
            /// </summary>
            private bool jz = false;

            [Attributes.ParamInit("CAR_AUTO_NUM", Enums.ParamScope.Company, Enums.ParamTag.None, null)]
            public bool CarriageAutoNum
            {
                get { return jz;}
                set { jz = value;}
            }
            #endregion
            #region ShpWeightCoef
            /// <summary>
            /// ShpWeightCoef and ShpAreaCoef are ints that start at 100, matching their attribute
            /// defaults.
            /// </summary>
            private int kn = 100;

            [Attributes.ParamInit("SHP_WEIGHT_COEF", Enums.ParamScope.Company, Enums.ParamTag.None, 100)] 
            public int ShpWeightCoef
            {
                // Returns the int as stored. The setter applies no cap or floor, so 0 or a
                // negative coefficient reads back unchanged.
                get { return kn; }
                set { kn = value; }
            }
            #endregion
            #region ShpAreaCoef
            private int ko = 100;

            [Attributes.ParamInit("SHP_AREA_COEF", Enums.ParamScope.Company, Enums.ParamTag.None, 100)] 
            public int ShpAreaCoef
            {
                // Returns the int as stored, which is 100 on a fresh object.
                get { return ko; }
                set { ko = value; }
            }
            #endregion
            #region ShpWeightType
            /// <summary>
            /// Starts Net, matching the attribute default.
            /// </summary>
            private WeightType kp = WeightType.Net;

            [Attributes.ParamInit("SHP_WEIGHT_TYPE", Enums.ParamScope.Company, Enums.ParamTag.None, WeightType.Net)] 
            public WeightType ShpWeightType
            {
                // Returns Net on a fresh object. Any value of the WeightType enum is accepted.
                get { return kp; }
                set { kp = value; }
            }
            #endregion
            #region EmployeeAttendanceAnalysis
            /// <summary>
            /// Starts false. The key ANL_EMPLOYEE does not follow the property name
            /// EmployeeAttendanceAnalysis.
            /// </summary>
            private bool kq = false;

            [Attributes.ParamInit("ANL_EMPLOYEE", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public bool EmployeeAttendanceAnalysis
            {
                get { return kq; }
                set { kq = value; }
            }
            #endregion
            #region AnalysisProjectDowntime
            /// <summary>
            /// The analysis downtime and refresh ints start at 0 with null attribute defaults.
            /// </summary>
            private int kr = 0;

            [Attributes.ParamInit("ANL_INACTIVE_PROJECT", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public int AnalysisProjectDowntime
            {
                get { return kr; }
                set { kr = value; }
            }
            #endregion
            #region AnalysisEmployeeDowntime
            /// <summary>
            /// Starts at 0 under ANL_INACTIVE_EMPLOYE, a key spelled with a single E at the end.
            /// </summary>
            private int ks = 0;

            [Attributes.ParamInit("ANL_INACTIVE_EMPLOYE", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public int AnalysisEmployeeDowntime
            {
                get { return ks; }
                set { ks = value; }
            }
            #endregion
            #region AnalysisWorkstationDowntime
            /// <summary>
            /// Starts at 0 under ANL_INACTIVE_WS.
            /// </summary>
            private int kt = 0;

            [Attributes.ParamInit("ANL_INACTIVE_WS", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public int AnalysisWorkstationDowntime
            {
                get { return kt; }
                set { kt = value; }
            }
            #endregion
            #region AnalysisAutorefreshDelay
            /// <summary>
            /// Starts at 0 under ANL_AUTOREFRESH_DELAY. It is separate from
            /// SupervisorAutoRefreshDelay in GeneralParam.
            /// </summary>
            private int ku = 0;

            [Attributes.ParamInit("ANL_AUTOREFRESH_DELAY", Enums.ParamScope.Company, Enums.ParamTag.None, null)] 
            public int AnalysisAutorefreshDelay
            {
                get { return ku; }
                set { ku = value; }
            }
            #endregion
            #region PreparationDegreeManagement
            /// <summary>
            /// Starts false under DEGREE_PREPARATION. DefaultPreparationDegree further down holds
            /// the enum value under its own key.
            /// </summary>
            private bool kv = false;

            [Attributes.ParamInit("DEGREE_PREPARATION", Enums.ParamScope.Company, Enums.ParamTag.None, null)]
            public bool PreparationDegreeManagement
            {
                get { return kv; }
                set { kv = value; }
            }
            #endregion
            #region PartGuidSeparator
            /// <summary>
            /// Starts with the separator !!, while the attribute default is null.
            /// </summary>
            private string kx = "!!";

            [Attributes.ParamInit("GUID_PART_SEPARATOR", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null)] 
            public string PartGuidSeparator
            {
                // Returns !! on a fresh object. Setting an empty string is accepted, so callers
                // that split on this separator must handle an empty one.
                get { return kx; }
                set { kx = value; }
            }
            #endregion
            #region GuidType
            /// <summary>
            /// Starts Drawing, while the attribute default is null.
            /// </summary>
            private GuidType ld = default;

            [Attributes.ParamInit("GUID_TYPE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public GuidType GuidType
            {
                get { return ld; }
                set { ld = value; }
            }
            #endregion
            #region MacroCopingType
            /// <summary>
            /// Starts Drilling, matching the attribute default.
            /// </summary>
            private MacroCopingType oq = MacroCopingType.Drilling;

            [Attributes.ParamInit("MACRO_COPING_TYPE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, MacroCopingType.Drilling)]
            public MacroCopingType MacroCopingType
            {
                get { return oq; }
                set { oq = value; }
            }
            #endregion
            #region MacroCopingRadius
            /// <summary>
            /// Starts at 0 under MACRO_COPING_RADIUS. It is a double, separate from the MacroCoping
            /// enum property, whose type shares this property's name.
            /// </summary>
            private double os = 0;

            [Attributes.ParamInit("MACRO_COPING_RADIUS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public double MacroCopingRadius
            {
                get { return os; }
                set { os = value; }
            }
            #endregion
            #region MacroMillingMaxLength
            /// <summary>
            /// Starts at 250, matching the attribute default.
            /// </summary>
            private double ot = 250;

            [Attributes.ParamInit("MACRO_MILLING_MAX_LENGTH", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 250)] 
            public double MacroMillingMaxLength
            {                
                // Returns 250 on a fresh object. No upper or lower bound is applied.
                get { return ot; }
                set { ot = value; }
            }
            #endregion
            #region MacroNotchAngleMax
            /// <summary>
            /// MacroNotchAngleMax and MacroSawAngleMax start at 45, matching their attribute
            /// defaults.
            /// </summary>
            private double ou = 45;

            [Attributes.ParamInit("MACRO_NOTCH_ANGLE_MAX", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 45)] 
            public double MacroNotchAngleMax
            {                
                // Returns 45 on a fresh object. A value above 360 or below 0 is still stored as
                // given.
                get { return ou; }
                set { ou = value; }
            }
            #endregion
            #region MacroSawMachine
            /// <summary>
            /// Starts false under the key MACRO_SAW_MACHINE.
            /// </summary>
            private bool ov = false;

            [Attributes.ParamInit("MACRO_SAW_MACHINE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool MacroSawMachine
            {                
                get { return ov; }
                set { ov = value; }
            }
            #endregion
            #region MacroSawAngleMax
            private double ow = 45;

            [Attributes.ParamInit("MACRO_SAW_ANGLE_MAX", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 45)] 
            public double MacroSawAngleMax
            {                
                get { return ow; }
                set { ow = value; }
            }
            #endregion
            #region MacroSawOneCut
            /// <summary>
            /// Starts false under the key MACRO_SAW_ONECUT.
            /// </summary>
            private bool ox = false;

            [Attributes.ParamInit("MACRO_SAW_ONECUT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)]
            public bool MacroSawOneCut
            {                
                get { return ox; }
                set { ox = value; }
            }
            #endregion
            #region MacroHaunch
            /// <summary>
            /// Starts true, and the attribute also declares true.
            /// </summary>
            private bool oy = true;

            [Attributes.ParamInit("MACRO_HAUNCH", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, true)] 
            public bool MacroHaunch
            {                
                get { return oy; }
                set { oy = value; }
            }
            #endregion
            #region CutAnalysis
            /// <summary>
            /// Starts true, and the attribute also declares true. CutAngleMin and CutAngleMax
            /// follow as separate doubles.
            /// </summary>
            private bool oz = true;

            [Attributes.ParamInit("CUT_ANALYSIS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, true)] 
            public bool CutAnalysis
            {                
                get { return oz; }
                set { oz = value; }
            }
            #endregion
            #region CutAngleMin
            /// <summary>
            /// CutAngleMin starts at 0.5 and CutAngleMax at 60, a band of 0.5 to 60; the setters do
            /// not enforce that min stays below max.
            /// </summary>
            private double pa = 0.5;

            [Attributes.ParamInit("CUT_ANGLE_MIN", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 0.5)] 
            public double CutAngleMin
            {                
                get { return pa; }
                set { pa = value; }
            }
            #endregion
            #region CutAngleMax
            /// <summary>
            /// Starts at 60. For example, setting CutAngleMin to 70 leaves the pair at min 70 and
            /// max 60, because neither setter reads the other field.
            /// </summary>
            private double pb = 60;

            [Attributes.ParamInit("CUT_ANGLE_MAX", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 60)] 
            public double CutAngleMax
            {                
                get { return pb; }
                set { pb = value; }
            }
            #endregion
            #region CutSubstitution
            /// <summary>
            /// Starts false under the key CUT_SUBSTITUTION. CutPriority and CutPriorityRatio below
            /// are separate settings.
            /// </summary>
            private bool pc = false;

            [Attributes.ParamInit("CUT_SUBSTITUTION", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool CutSubstitution
            {
                get { return pc; }
                set { pc = value; }
            }
            #endregion
            #region CutPriority
            /// <summary>
            /// Starts at Macro, matching the attribute default. CutSubstitution above is a separate
            /// flag, and nothing here links the two.
            /// </summary>
            private CutSubstitutionPriority pd = CutSubstitutionPriority.Macro;

            [Attributes.ParamInit("CUT_PRIORITY", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, CutSubstitutionPriority.Macro)] 
            public CutSubstitutionPriority CutPriority
            {                
                get { return pd; }
                set { pd = value; }
            }
            #endregion
            #region CutPriorityRatio
            /// <summary>
            /// Starts at 0.33, matching the attribute default.
            /// </summary>
            private double pe = 0.33;

            [Attributes.ParamInit("CUT_PRIORITY_RATIO", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 0.33)] 
            public double CutPriorityRatio
            {
                // Returns 0.33 on a fresh object. A value outside 0 to 1 is still stored as given.
                get { return pe; }
                set { pe = value; }
            }
            #endregion
            #region CutRound
            /// <summary>
            /// Starts at None, matching the attribute default. The property shares its name with
            /// the CutRound enum.
            /// </summary>
            private CutRound pf = CutRound.None;

            [Attributes.ParamInit("CUT_ROUND", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, CutRound.None)]
            public CutRound CutRound
            {
                get { return pf; }
                set { pf = value; }
            }
            #endregion
            #region Leadcut
            /// <summary>
            /// The property, the enum type and the enum member are all named Leadcut. The field
            /// starts at that member, which matches the attribute default.
            /// </summary>
            private Leadcut pg = Leadcut.Leadcut;

            [Attributes.ParamInit("LEADCUT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, Leadcut.Leadcut)] 
            public Leadcut Leadcut
            {
                get { return pg; }
                set { pg = value; }
            }
            #endregion
            #region LeadcutPrecision
            /// <summary>
            /// Starts at 3, matching the attribute default.
            /// </summary>
            private double ph = 3;

            [Attributes.ParamInit("LEADCUT_PRECISION", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 3)] 
            public double LeadcutPrecision
            {                
                // Returns 3 on a fresh object. It is stored as a double even though the attribute
                // passes the int 3.
                get { return ph; }
                set { ph = value; }
            }
            #endregion
            #region LeadcutAnalysis
            /// <summary>
            /// Starts true, and the attribute also declares true.
            /// </summary>
            private bool pj = true;

            [Attributes.ParamInit("LEADCUT_ANALYSIS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, true)] 
            public bool LeadcutAnalysis
            {                
                get { return pj; }
                set { pj = value; }
            }
            #endregion
            #region ConvertHolesCutting
            /// <summary>
            /// Starts true, and the attribute also declares true. CuttingMinDiameter and
            /// CuttingMinLength are separate doubles.
            /// </summary>
            private bool pk = true;

            [Attributes.ParamInit("CONVERT_HOLES_CUTTING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, true)] 
            public bool ConvertHolesCutting
            {                
                get { return pk; }
                set { pk = value; }
            }
            #endregion
            #region CuttingMinDiameter
            /// <summary>
            /// CuttingMinDiameter starts at 40 and CuttingMinLength at 120, matching their
            /// attribute defaults.
            /// </summary>
            private double pl = 40;

            [Attributes.ParamInit("CUTTING_MIN_DIAMETER", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 40)] 
            public double CuttingMinDiameter
            {                
                get { return pl; }
                set { pl = value; }
            }
            #endregion
            #region CuttingMinLength
            /// <summary>
            /// Starts at 120. Nothing in this class orders it against CuttingMinDiameter.
            /// </summary>
            private double pm = 120;

            [Attributes.ParamInit("CUTTING_MIN_LENGTH", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 120)] 
            public double CuttingMinLength
            {
                get { return pm; }
                set { pm = value; }
            }
            #endregion
            #region Unpolygonize
            /// <summary>
            /// Starts true, and the attribute also declares true. The two Unpolygonize doubles
            /// below have field values that differ from their declared defaults.
            /// </summary>
            private bool pn = true;

            [Attributes.ParamInit("UNPOLYGONIZE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, true)] 
            public bool Unpolygonize
            {
                get { return pn; }
                set { pn = value; }
            }
            #endregion
            #region UnpolygonizeArcChordal
            /// <summary>
            /// The field starts at 0.5, but the attribute default is 1.
            /// </summary>
            private double po = 0.5;

            [Attributes.ParamInit("UNPOLYGONIZE_ARC_CHORDAL", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 1)]
            public double UnpolygonizeArcChordal
            {
                get { return po; }
                set { po = value; }
            }
            #endregion
            #region UnpolygonizeCurvePrecision
            /// <summary>
            /// The field starts at 0.1, but the attribute default is 1.
            /// </summary>
            private double pp = 0.1;

            [Attributes.ParamInit("UNPOLYGONIZE_CURVE_PRECISION", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 1)] 
            public double UnpolygonizeCurvePrecision
            {                
                get { return pp; }
                set { pp = value; }
            }
            #endregion
            #region CounterboreProcess
            /// <summary>
            /// Starts at Milling, matching the attribute default. The property shares its name with
            /// its enum type.
            /// </summary>
            private CounterboreProcess pq = CounterboreProcess.Milling;

            [Attributes.ParamInit("COUNTERBORE_PROCESS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, CounterboreProcess.Milling)]
            public CounterboreProcess CounterboreProcess
            {
                get { return pq; }
                set { pq = value; }
            }
            #endregion
            #region FlatStdAnalysis
            /// <summary>
            /// Starts true while the attribute default is null.
            /// </summary>
            private bool pr = true;

            [Attributes.ParamInit("FLAT_STD_ANALYSIS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool FlatStdAnalysis
            {
                get { return pr; }
                set { pr = value; }
            }
            #endregion
            #region SetProbingDrill
            /// <summary>
            /// Starts false under the key SET_PROBING_DRILL.
            /// </summary>
            private bool pt = false;

            [Attributes.ParamInit("SET_PROBING_DRILL", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool SetProbingDrill
            {
                get { return pt; }
                set { pt = value; }
            }
            #endregion

            #region NestingGroup
            private bool pu = false;

            /// <summary>
            /// This and the next few nesting settings carry the module code SP_ANY_NEST with the
            /// Metrique unit.
            /// </summary>
            [Attributes.ParamInit("MEF_NESTING_BY_GRPFAB", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Enums.Unite.Metrique, "SP_ANY_NEST")] 
            public bool NestingGroup
            {
                get { return pu; }
                set { pu = value; }
            }
            #endregion
            #region MefGestionRevision
            /// <summary>
            /// Starts false. MEF_GESTION_REVISION is a different key from GESTION_REVISION on
            /// GestionRevision, and the two fields are set separately.
            /// </summary>
            private bool pv = false;

            [Attributes.ParamInit("MEF_GESTION_REVISION", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Enums.Unite.Metrique, "SP_ANY_NEST")] 
            public bool MefGestionRevision
            {
                get { return pv; }
                set { pv = value; }
            }
            #endregion
            #region UpdateNestingStatusByDrawingStatus
            /// <summary>
            /// Starts true, while the attribute default is null. It carries the module code
            /// SP_ANY_NEST with the Metrique unit.
            /// </summary>
            private bool pw = true;

            [Attributes.ParamInit("MEF_STATUS_NESTING_DRAWING", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Enums.Unite.Metrique, "SP_ANY_NEST")] 
            public bool UpdateNestingStatusByDrawingStatus
            {
                get { return pw; }
                set { pw = value; }
            }
            #endregion
            #region RevisionNestingStatusChanged
            /// <summary>
            /// Starts No, matching the attribute default.
            /// </summary>
            private RevisionNestingStatusChanged px = RevisionNestingStatusChanged.No;

            [Attributes.ParamInit("REVISION_NES_STATUS", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, RevisionNestingStatusChanged.No, Unite.Metrique, "SP_ANY_NEST")]
            public RevisionNestingStatusChanged RevisionNestingStatusChanged
            {
                get { return px; }
                set { px = value; }
            }
            #endregion
            #region DrawingReservation
            /// <summary>
            /// This attribute writes the unit as Unite.Metrique without the Enums prefix. That
            /// works because CompanyParam has no member named Unite, so the name resolves to the
            /// enum.
            /// </summary>
            private bool py = false;

            [Attributes.ParamInit("MEF_DRAWING_RESERVATION", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "SP_ANY_NEST")] 
            public bool DrawingReservation
            {
                get { return py; }
                set { py = value; }
            }
            #endregion
            
            #region MebDistinctTreatment
            private bool qa = false;

            /// <summary>
            /// The MEB settings in this group carry the module code ALL_SEC_NEST.
            /// </summary>
            [Attributes.ParamInit("MEB_DISTINCT_TREATMENT", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public bool MebDistinctTreatment
            {
                get { return qa; }
                set { qa = value; }
            }

            #endregion
            #region MebDistinctMaterial
            /// <summary>
            /// Starts false under MEB_DISTINCT_MATERIAL, with the module code ALL_SEC_NEST.
            /// MetDistinctMaterial further down is a separate key.
            /// </summary>
            private bool qb = false;

            [Attributes.ParamInit("MEB_DISTINCT_MATERIAL", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public bool MebDistinctMaterial
            {
                get { return qb; }
                set { qb = value; }
            }

            #endregion

            #region MebRegroupPainting
            private bool qc = false;

            /// <summary>
            /// The key is MEB_DISTINCT_PAINTING, while the property is named MebRegroupPainting.
            /// </summary>
            [Attributes.ParamInit("MEB_DISTINCT_PAINTING", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public bool MebRegroupPainting
            {
                get { return qc; }
                set { qc = value; }
            }
            #endregion
            #region MebRegroupTreatment
            /// <summary>
            /// Starts false under the key MEB_REGROUP_TREATMENT.
            /// </summary>
            private bool qd = false;

            [Attributes.ParamInit("MEB_REGROUP_TREATMENT", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public bool MebRegroupTreatment
            {
                get { return qd; }
                set { qd = value; }
            }
            #endregion
            #region MebTreatmentBeforeCut
            /// <summary>
            /// Starts false under the key MEB_TREATMENT_BEFORE_CUT.
            /// </summary>
            private bool qe = false;

            [Attributes.ParamInit("MEB_TREATMENT_BEFORE_CUT", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public bool MebTreatmentBeforeCut
            {
                get { return qe; }
                set { qe = value; }
            }
            #endregion
           
            #region ScrapType
            /// <summary>
            /// Starts MaxLength, matching the attribute default; the RIBLON keys use a name that
            /// differs from Scrap.
            /// </summary>
            private ScrapType qf = ScrapType.MaxLength;

            [Attributes.ParamInit("RIBLON_TYPE", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, ScrapType.MaxLength, Unite.Metrique, "ALL_SEC_NEST")] 
            public ScrapType ScrapType
            {
                get { return qf; }
                set { qf = value; }
            }

            #endregion
            #region ScrapLength
            /// <summary>
            /// Starts at 0 under the key RIBLON_LEN, with the module code ALL_SEC_NEST.
            /// </summary>
            private double qg = 0;

            [Attributes.ParamInit("RIBLON_LEN", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public double ScrapLength
            {
                get { return qg; }
                set { qg = value; }
            }	
            #endregion
            #region ScrapPercentage
            /// <summary>
            /// Starts at 0 under the key RIBLON_POURCENTAGE. Nothing here keeps it within 0 to 100.
            /// </summary>
            private double qh = 0;

            [Attributes.ParamInit("RIBLON_POURCENTAGE", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public double ScrapPercentage
            {
                get { return qh; }
                set { qh = value; }
            }
            #endregion
            #region MinRemnantAllowed
            /// <summary>
            /// Starts at 0 under the key MIN_REMNANT_ALLOWED.
            /// </summary>
            private double ql = 0;

            [Attributes.ParamInit("MIN_REMNANT_ALLOWED", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public double MinRemnantAllowed
            {
                get { return ql; }
                set { ql = value; }
            }

            #endregion
            #region MebTolerance
            /// <summary>
            /// Starts at 0, while MebToleranceT starts at 1. They are two keys with separate
            /// fields.
            /// </summary>
            private double qj = 0;

            [Attributes.ParamInit("MEB_TOLERANCE", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public double MebTolerance
            {
                get { return qj; }
                set { qj = value; }
            }	
            #endregion
            #region MebToleranceT
            /// <summary>
            /// Starts at 1, matching the attribute default.
            /// </summary>
            private double qk = 1;

            [Attributes.ParamInit("MEB_TOLERANCE_T", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, 1, Unite.Metrique, "ALL_SEC_NEST")] 
            public double MebToleranceT
            {
                get { return qk; }
                set { qk = value; }
            }	
            #endregion
            #region BarCatalogPart
            /// <summary>
            /// Starts AllBars, matching the attribute default.
            /// </summary>
            private BarCatalogPart qo = BarCatalogPart.AllBars;

            [Attributes.ParamInit("MEB_CATALOG_PART", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, BarCatalogPart.AllBars, Unite.Metrique, "ALL_SEC_NEST")] 
            public BarCatalogPart BarCatalogPart
            {
                get { return qo; }
                set { qo = value; }
            }
            #endregion
            #region DeltaMebBarInTwo
            /// <summary>
            /// Starts at 0 under the key MEB_BAR_IN_TWO, which differs from the property name
            /// DeltaMebBarInTwo.
            /// </summary>
            private double qp = 0;

            [Attributes.ParamInit("MEB_BAR_IN_TWO", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "ALL_SEC_NEST")] 
            public double DeltaMebBarInTwo
            {
                get { return qp; }
                set { qp = value; }
            }
            #endregion		
            #region MetDistinctMaterial
            private bool pz = false;

            /// <summary>
            /// The MET settings in this group carry the module code SP_PLAT_NEST.
            /// </summary>
            [Attributes.ParamInit("MET_DISTINCT_MATERIAL", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "SP_PLAT_NEST")] 
            public bool MetDistinctMaterial
            {
                get { return pz; }
                set { pz = value; }
            }
            #endregion
            #region MetTolerance
            /// <summary>
            /// Starts at 0.1, matching the attribute default.
            /// </summary>
            private double qm = 0.1;

            [Attributes.ParamInit("MET_TOLERANCE", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, 0.1, Unite.Metrique, "SP_PLAT_NEST")] 
            public double MetTolerance
            {
                get { return qm; }
                set { qm = value; }
            }
            #endregion
            #region MetDeleteOffcuts
            /// <summary>
            /// Starts true, while the attribute default is null. It carries the module code
            /// SP_PLAT_NEST.
            /// </summary>
            private bool qn = true;

            [Attributes.ParamInit("MET_DEL_OFFCUTS", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "SP_PLAT_NEST")] 
            public bool MetDeleteOffcuts
            {
                get { return qn; }
                set { qn = value; }
            }
            #endregion
            #region ProfileThicknessTolerance
            /// <summary>
            /// Starts at 0.005, matching the attribute default.
            /// </summary>
            private double qq = 0.005;

            [Attributes.ParamInit("MET_PROFILE_THK_TOLERANCE", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, 0.005, Unite.Metrique, "SP_PLAT_NEST")] 
            public double ProfileThicknessTolerance
            {
                get { return qq; }
                set { qq = value; }
            }
            #endregion
            #region FbkAlert
            /// <summary>
            /// FbkAlert and FbkAlertDelay carry the module code SP_PROD_MAN; the delay starts at 4.
            /// </summary>
            private bool qs = true;

            [Attributes.ParamInit("FBK_ALERT", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, null, Unite.Metrique, "SP_PROD_MAN")] 
            public bool FbkAlert
            {
                get { return qs; }
                set { qs = value; }
            }
            #endregion
            #region FbkAlertDelay
            private int qr = 4;

            [Attributes.ParamInit("FBK_ALERT_DELAY", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, 4, Unite.Metrique, "SP_PROD_MAN")] 
            public int FbkAlertDelay
            {
                // Returns 4 on a fresh object. The setter accepts 0 or negative delays.
                get { return qr; }
                set { qr = value; }
            }
            #endregion
            #region PartImportProcesses
            /// <summary>
            /// Starts at -1, while the attribute default is null. The key is IMP_DEF_PART_PROC,
            /// with tag None.
            /// </summary>
            private int qt = -1;

            [Attributes.ParamInit("IMP_DEF_PART_PROC", Enums.ParamScope.Company, Enums.ParamTag.None, null)]
            public int PartImportProcesses
            {
                get { return qt; }
                set { qt = value; }
            }
            #endregion
            #region PlanProjectType
            /// <summary>
            /// The field has no initializer, so it holds the enum's zero value, while the attribute
            /// default is Project.
            /// </summary>
            private PlanProjectType qu;

            [Attributes.ParamInit("PLAN_METHOD_TYPE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, PlanProjectType.Project)]
            public PlanProjectType PlanProjectType
            {
                // Returns the enum's zero value on a fresh object, which need not be the declared
                // Project.
                get { return qu; }
                set { qu = value; }
            }
            #endregion

            #region MefProjectManagerExport
            /// <summary>
            /// Starts true, while the attribute default is null.
            /// </summary>
            private bool oc = true;

            [Attributes.ParamInit("MEF_PROJECT_MANAGER_EXPORT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool MefProjectManagerExport
            {
                get { return oc; }
                set { oc = value; }
            }
            #endregion

            #region BundleStock
            /// <summary>
            /// Starts false under the key BUNDLE_STOCK.
            /// </summary>
            private bool od = false;

            [Attributes.ParamInit("BUNDLE_STOCK", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)]
            public bool BundleStock
            {
                get { return od; }
                set { od = value; }
            }
            #endregion

            #region SubAssemblyCutToLength
            /// <summary>
            /// Starts true, while the attribute default is null.
            /// </summary>
            private bool no = true;

            [Attributes.ParamInit("SUBASS_CUT_TO_LENGTH", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool SubAssemblyCutToLength
            {
                get { return no; }
                set { no = value; }
            }
            #endregion

            #region TransmittalLockNumber
            /// <summary>
            /// Starts true, while the attribute default is null. It sits next to
            /// TransmittalNumberPattern, which holds the pattern text.
            /// </summary>
            private bool nz = true;

            [Attributes.ParamInit("TTL_LOCK_NUM", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public bool TransmittalLockNumber
            {
                get { return nz; }
                set { nz = value; }
            }
            #endregion
            #region TransmittalNumberPattern
            private string oa = string.Empty;

            /// <summary>
            /// The attribute default is a pattern with {PROJECT} and {PRONUM:D3} placeholders. If
            /// D3 is read as a standard .NET format specifier, 7 would give 007. The field starts
            /// empty.
            /// </summary>
            [Attributes.ParamInit("TTL_NUM_PATTERN", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, @"Transmittal {PROJECT} - {PRONUM:D3}")]
            public string TransmittalNumberPattern
            {
                get { return oa; }
                set { oa = value; }
            }
            #endregion
            #region MefRemovedBeforeDate
            /// <summary>
            /// A nullable date that stays null until assigned; the attribute gives no default.
            /// </summary>
            private DateTime? nm = null;

            [Attributes.ParamInit("MEF_REMOVED_BEFORE_DATE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel)]
            public DateTime? MefRemovedBeforeDate
            {
                get { return nm; }
                set { nm = value; }
            }
            #endregion
            #region ProjectRemovedBeforeDate
            /// <summary>
            /// Also nullable, and null until assigned. A null read means no date has been set on
            /// this object.
            /// </summary>
            private DateTime? nn = null;

            [Attributes.ParamInit("PROJECT_REMOVED_BEFORE_DATE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel)]
            public DateTime? ProjectRemovedBeforeDate
            {
                get { return nn; }
                set { nn = value; }
            }
            #endregion

            #region MefCheckingMode
            /// <summary>
            /// Starts Default, while the attribute default is null.
            /// </summary>
            private MefCheckingMode mt = default;

            [Attributes.ParamInit("MEF_CHECKING_TYPE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, null)] 
            public MefCheckingMode MefCheckingMode
            {
                get { return mt; }
                set { mt = value; }
            }
            #endregion
            #region ContourAnalysis
            /// <summary>
            /// Starts true, and the attribute also declares true.
            /// </summary>
            private bool oj = true;

            [Attributes.ParamInit("CONTOUR_ANALYSIS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, true)] 
            public bool ContourAnalysis
            {
                get { return oj; }
                set { oj = value; }
            }
            #endregion
            #region MacroAnalysis
            /// <summary>
            /// Starts true, and the attribute also declares true. MacroPrecision and MacroAngle
            /// follow as separate doubles.
            /// </summary>
            private bool ok = true;

            [Attributes.ParamInit("MACRO_ANALYSIS", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, true)] 
            public bool MacroAnalysis
            {
                get { return ok; }
                set { ok = value; }
            }
            #endregion
            #region MacroPrecision
            private double ol = 1;

            /// <summary>
            /// A double property whose attribute default is the bool true, so the default's type
            /// does not match the property.
            /// </summary>
            [Attributes.ParamInit("MACRO_PRECISION", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, true)] 
            public double MacroPrecision
            {
                // Returns 1 on a fresh object. The bool in the attribute never becomes this
                // property's value.
                get { return ol; }
                set { ol = value; }
            }
            #endregion
            #region MacroAngle
            /// <summary>
            /// Starts at 0.8, matching the attribute default.
            /// </summary>
            private double om = 0.8;

            [Attributes.ParamInit("MACRO_ANGLE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, 0.8)] 
            public double MacroAngle
            {
                get { return om; }
                set { om = value; }
            }
            #endregion
            #region MacroCoping
            /// <summary>
            /// Uses the enum type MacroCopingRadius, which has the same name as the double property
            /// MacroCopingRadius declared above.
            /// </summary>
            private MacroCopingRadius oo = Enums.MacroCopingRadius.Straight;

            [Attributes.ParamInit("MACRO_COPING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, Enums.MacroCopingRadius.Straight)] 
            public MacroCopingRadius MacroCoping
            {
                get { return oo; }
                set { oo = value; }
            }
            #endregion

            #region StockLinkId
            /// <summary>
            /// Starts at -1 under MEF_LNK_EXPORT, a key that does not follow the property name
            /// StockLinkId.
            /// </summary>
            private int of = -1;

            [Attributes.ParamInit("MEF_LNK_EXPORT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, -1)] 
            public int StockLinkId
            {
                get { return of; }
                set { of = value; }
            }
            #endregion
            #region TimeDispatchOpeId
            /// <summary>
            /// The key ANL_TIME_DISPATCH_OPE sits under a region named TimeDispatchOpeId, while the
            /// property is AnalysisTimeDispatchOpeId.
            /// </summary>
            private int og = -1;
            [Attributes.ParamInit("ANL_TIME_DISPATCH_OPE", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, -1)] 
            public int AnalysisTimeDispatchOpeId
            {
                get { return og; }
                set { og = value; }
            }
            #endregion
            #region ExportShopDrawingForAnalysis
            /// <summary>
            /// Starts false, and the attribute default is written as false. The key
            /// ANL_EXPORT_SHOP_DRAWING_REPORT does not follow the property name.
            /// </summary>
            private bool nv = false;

            [Attributes.ParamInit("ANL_EXPORT_SHOP_DRAWING_REPORT", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, false)] 
            public bool AnalyseExportRptShopDrawing
            {
                get { return nv; }
                set { nv = value; }
            }
            #endregion

            #region DefaultPreparationDegree
            /// <summary>
            /// Starts at None, matching the attribute default. PreparationDegreeManagement is the
            /// separate flag.
            /// </summary>
            private PreparationDegree oe = PreparationDegree.None;

            [Attributes.ParamInit("DEF_DEGREE_PREPARATION", Enums.ParamScope.Company, 
            Enums.ParamTag.Winsteel, PreparationDegree.None)]
            public PreparationDegree DefaultPreparationDegree
            {
                get { return oe; }
                set { oe = value; }
            }
            #endregion

            #region LastRefresh3DComId
            private int nf = -1;

            /// <summary>
            /// The key RECALC_3D_PART is close to, but not the same as, the RECALC_3D_PARTS key
            /// used by Refresh3DParts.
            /// </summary>
            [Attributes.ParamInit("RECALC_3D_PART", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, -1)] 
            public int LastRefresh3DComId
            {
                get { return nf; }
                set { nf = value; }
            }
            #endregion

            #region MefRptCuttingSheet
            /// <summary>
            /// Starts empty under MEF_RPT_CUTTING_SHEET, matching the attribute's empty string.
            /// </summary>
            private string nh = string.Empty;

            [Attributes.ParamInit("MEF_RPT_CUTTING_SHEET", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, "")] 
            public string MefRptCuttingSheet
            {
                get { return nh; }
                set { nh = value; }
            }
            #endregion
            #region AnalyseRptTraceabilityId
            /// <summary>
            /// Starts at -1 under the key ANL_REPORT, which differs from the property name
            /// AnalyseRptTraceabilityId.
            /// </summary>
            private int nq = -1;

            [Attributes.ParamInit("ANL_REPORT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, -1)] 
            public int AnalyseRptTraceabilityId
            {
                get { return nq; }
                set { nq = value; }
            }
            #endregion
            #region AnalysExporteFolderTraceability
            /// <summary>
            /// Starts empty under ANL_FOLDER. The property name is spelled
            /// AnalysExporteFolderTraceability.
            /// </summary>
            private string nr = string.Empty;

            [Attributes.ParamInit("ANL_FOLDER", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, "")] 
            public string AnalysExporteFolderTraceability
            {
                get { return nr; }
                set { nr = value; }
            }
            #endregion
            #region AnalyseRptSectionNestingId
            /// <summary>
            /// Starts at -1 under ANL_REPORT_SECTION_NESTING.
            /// </summary>
            private int ns = -1;

            [Attributes.ParamInit("ANL_REPORT_SECTION_NESTING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, -1)] 
            public int AnalyseRptSectionNestingId
            {
                get { return ns; }
                set { ns = value; }
            }
            #endregion
            #region AnalyseRptPlateNestingId
            /// <summary>
            /// Starts at -1 under ANL_REPORT_PLATE_NESTING.
            /// </summary>
            private int nu = -1;

            [Attributes.ParamInit("ANL_REPORT_PLATE_NESTING", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, -1)] 
            public int AnalyseRptPlateNestingId
            {
                get { return nu; }
                set { nu = value; }
            }
            #endregion
            #region AnlNumPattern
            /// <summary>
            /// Starts empty under ANL_NUM_PATTERN. Unlike TransmittalNumberPattern, this attribute
            /// gives an empty pattern.
            /// </summary>
            private string nw = string.Empty;

            [Attributes.ParamInit("ANL_NUM_PATTERN", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, "")] 
            public string AnlNumPattern
            {
                get { return nw; }
                set { nw = value; }
            }
            #endregion
            #region TransmittalReporttId
            /// <summary>
            /// Starts at -1 under TTL_REPORT. The property name is spelled TransmittalReporttId.
            /// </summary>
            private int nx = -1;

            [Attributes.ParamInit("TTL_REPORT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, -1)] 
            public int TransmittalReporttId
            {
                get { return nx; }
                set { nx = value; }
            }
            #endregion
            #region TransmittalExportFolder
            /// <summary>
            /// Starts empty under TTL_FOLDER, the folder string alongside TransmittalReporttId.
            /// </summary>
            private string ny = string.Empty;

            [Attributes.ParamInit("TTL_FOLDER", Enums.ParamScope.Company, Enums.ParamTag.Winsteel, "")] 
            public string TransmittalExportFolder
            {
                get { return ny; }
                set { ny = value; }
            }
            #endregion

            #region Nuance_Def
            /// <summary>
            /// DefNuance, DefFinition and DefTrt start at 0 and have no attribute default.
            /// </summary>
            private int lj = 0;

            [Attributes.ParamInit("DEF_NUANCE", Enums.ParamScope.Company, Enums.ParamTag.Winsteel)] 
            public int DefNuance
            {
                get { return lj; }
                set { lj = value; }
            }
            #endregion
            #region Finition_Def
            /// <summary>
            /// Starts at 0 under DEF_FINITION, with no attribute default.
            /// </summary>
            private int lk = 0;

            [Attributes.ParamInit("DEF_FINITION", Enums.ParamScope.Company, Enums.ParamTag.Winsteel)] 
            public int DefFinition
            {
                get { return lk; }
                set { lk = value; }
            }
            #endregion
            #region Trt_Def
            /// <summary>
            /// Starts at 0 under DEF_TRT. It is the last setting in CompanyParam.
            /// </summary>
            private int ll = 0;

            [Attributes.ParamInit("DEF_TRT", Enums.ParamScope.Company, Enums.ParamTag.Winsteel)] 
            public int DefTrt
            {
                get { return ll; }
                set { ll = value; }
            }
            #endregion

            #endregion
        }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Creates nothing up front; General and Company are each built on first access.
        /// </summary>
        public ConfigurationParams() { }
        #endregion
    }
}
