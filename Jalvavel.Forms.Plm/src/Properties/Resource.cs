namespace Jalvavel.Forms.Plm.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null means lookups follow the calling thread's CurrentUICulture; once set, every
        /// property below uses this culture for all threads.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation without a lock: two threads may each build a ResourceManager and
                // one assignment wins, which is harmless because both read the same embedded
                // resources and only the reference is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the manifest resource name embedded in this
                    // assembly; if the .resx is renamed or moved to another namespace, every
                    // lookup fails with MissingManifestResourceException at first use.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalvavel.Forms.Plm.Properties.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Setting null restores the per-thread UI culture; there is no validation, so a
            // culture without a satellite assembly falls back to the neutral resources.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Archivage_archive {
            get {
                // The resource key comes from aps.aicm rather than a literal; the cast assumes the
                // entry stored under that key is an Icon, so a Bitmap or other type there throws
                // InvalidCastException instead of returning null.
                object obj = ResourceManager.GetObject(global::aps.aicm(292613), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BeamsNesting {
            get {
                // A Bitmap entry, unlike most entries here which are icons; the cast would fail if
                // the entry were replaced by an .ico file.
                object obj = ResourceManager.GetObject(global::aps.aicm(292631), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon file_export_config {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(292708), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon file_import_config {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(292727), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Gamme_Empty_16 {
            get {
                // If the key is absent for every culture in the fallback chain, GetObject returns
                // null and the cast passes it through, so callers receive null rather than an
                // exception.
                object obj = ResourceManager.GetObject(global::aps.aicm(292682), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS___Assembly {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(292697), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS___Part_Component {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(292783), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Drawing {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(292747), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Normal_part {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(292766), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Project {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(292860), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MENUS_TOOLBARS___SELECTION_PROCESS_Formula_debug {
            get {
                // Each read asks the ResourceManager again and casts the result; callers that show
                // this image repeatedly may prefer to keep the returned Bitmap rather than fetch
                // it each time.
                object obj = ResourceManager.GetObject(global::aps.aicm(292815), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Product_32x32 {
            get {
                // Besides null, a lookup can also fail through the culture in resourceCulture:
                // when it is null the current UI culture of the calling thread is used.
                object obj = ResourceManager.GetObject(global::aps.aicm(292352), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Project_Locked {
            get {
                object obj = ResourceManager.GetObject(global::aps.aicm(292366), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
