#pragma warning disable 1591

namespace ValvoNia.Base.TradCombos {
    using ValvoNia.Base.Tools;

    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these members. Being internal, the class
    /// exposes its icons only inside this assembly.
    /// </summary>
    [
        System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"),
        System.Diagnostics.DebuggerNonUserCodeAttribute(),
        System.Runtime.CompilerServices.CompilerGeneratedAttribute()
    ]
    internal class LanguageImage {

        /// <summary>
        /// Cache for the manager. It stays null until the ResourceManager getter first runs, and
        /// every icon getter goes through that getter rather than this field, so no getter reads
        /// the field while it is still null.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null by default, and ResourceManager.GetObject given a null culture falls back to the
        /// current UI culture of the thread.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// No instance is needed because every other member is static. The attribute silences the
        /// code-analysis rule about private code that is never called.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageImage() {
        }

        [
            global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)
        ]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                // Creation is lazy and takes no lock. Two threads reading at once may each build a
                // manager, and the later assignment is the one kept. Both use the same base name
                // and assembly.
                if (object.ReferenceEquals(LanguageImage.resourceMan, null)) {
                    // The manager looks up the base name given by cd.caa in the assembly that
                    // contains LanguageImage.
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(cd.caa(25601), typeof(LanguageImage).Assembly);
                    LanguageImage.resourceMan = temp;
                }
                return LanguageImage.resourceMan;
            }
        }

        [
            global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)
        ]
        internal static System.Globalization.CultureInfo Culture {
            get {
                // Returns null until something assigns a culture.
                return LanguageImage.resourceCulture;
            }
            set {
                // Shared static state: the new value applies to every later icon read from any
                // caller, with no lock around it.
                LanguageImage.resourceCulture = value;
            }
        }

        internal static System.Drawing.Icon China16x16 {
            get {
                // Each read does a new lookup, and this class keeps no per-icon cache. If no
                // object has that name, GetObject returns null and the cast yields null. An object
                // of another type makes the cast throw InvalidCastException.
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(25671), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon China32x32 {
            get {
                // Fetched with its own cd.caa argument rather than derived from China16x16.
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(25773), LanguageImage.resourceCulture) ) );
            }
        }

        /// <summary>
        /// LanguageCollection passes the France pair for Langue.FRANCAIS, its first entry.
        /// </summary>
        internal static System.Drawing.Icon France16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(25739), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon France32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(25749), LanguageImage.resourceCulture) ) );
            }
        }

        /// <summary>
        /// Used for Langue.ALLEMAND in LanguageCollection.
        /// </summary>
        internal static System.Drawing.Icon Germany16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(25846), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Germany32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(25821), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Italy16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26400), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Italy32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26390), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Japan16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26237), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Japan32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26186), LanguageImage.resourceCulture) ) );
            }
        }

        /// <summary>
        /// Used for Langue.COREEN, one of the languages EnableForOldVersion rejects.
        /// </summary>
        internal static System.Drawing.Icon Korea16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26205), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Korea32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26287), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Netherlands16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26298), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Netherlands32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26251), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Poland16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26260), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Poland32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26342), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Portugal16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26359), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Portugal32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(26324), LanguageImage.resourceCulture) ) );
            }
        }

        /// <summary>
        /// Used for Langue.RUSSE, which EnableForOldVersion also rejects.
        /// </summary>
        internal static System.Drawing.Icon Russia16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(31032), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Russia32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(30988), LanguageImage.resourceCulture) ) );
            }
        }

        /// <summary>
        /// Used for Langue.SLOVAQUE, the last entry LanguageCollection adds.
        /// </summary>
        internal static System.Drawing.Icon Slovakia16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(31167), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Slovakia32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(31132), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Spain16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(31122), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Spain32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(31227), LanguageImage.resourceCulture) ) );
            }
        }

        /// <summary>
        /// LanguageCollection passes this pair for Langue.TURQUE.
        /// </summary>
        internal static System.Drawing.Icon Turkish16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(31174), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon Turkish32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(31185), LanguageImage.resourceCulture) ) );
            }
        }

        /// <summary>
        /// UnitedKingdom icons go with Langue.ANGLAIS, while the UnitedStates pair below goes with
        /// Langue.ANGLAIS_US.
        /// </summary>
        internal static System.Drawing.Icon UnitedKingdom16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(30724), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon UnitedKingdom32x32 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(30822), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon UnitedStates16x16 {
            get {
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(30833), LanguageImage.resourceCulture) ) );
            }
        }

        internal static System.Drawing.Icon UnitedStates32x32 {
            get {
                // Like the other getters, this one reads resourceCulture directly, which is the
                // same value the Culture property returns.
                return ( ( System.Drawing.Icon )( LanguageImage.ResourceManager.GetObject(cd.caa(30806), LanguageImage.resourceCulture) ) );
            }
        }
    }
}
