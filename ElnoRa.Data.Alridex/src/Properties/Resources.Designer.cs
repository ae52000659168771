namespace ElnoRa.Data.Alridex.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElnoRa.Data.Plm.Properties.Resources", typeof(Resources).Assembly);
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
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Icon Bookmark {
            get {
                object obj = ResourceManager.GetObject("Bookmark", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnCheckAllImage {
            get {
                object obj = ResourceManager.GetObject("btnCheckAllImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnUncheckAllImage {
            get {
                object obj = ResourceManager.GetObject("btnUncheckAllImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon CommonCutNo {
            get {
                object obj = ResourceManager.GetObject("CommonCutNo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DATA_Toolings {
            get {
                object obj = ResourceManager.GetObject("DATA_Toolings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string defaultDashboardLayoutConfigString {
            get {
                return ResourceManager.GetString("defaultDashboardLayoutConfigString", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon DeleteTooling {
            get {
                object obj = ResourceManager.GetObject("DeleteTooling", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon DeleteTooling_Over {
            get {
                object obj = ResourceManager.GetObject("DeleteTooling_Over", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Document {
            get {
                object obj = ResourceManager.GetObject("Document", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon EditTime {
            get {
                object obj = ResourceManager.GetObject("EditTime", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon EndBench16 {
            get {
                object obj = ResourceManager.GetObject("EndBench16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon EndPointIco16x16 {
            get {
                object obj = ResourceManager.GetObject("EndPointIco16x16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon EntryBench16 {
            get {
                object obj = ResourceManager.GetObject("EntryBench16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon errorProviderIcon {
            get {
                object obj = ResourceManager.GetObject("errorProviderIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon GrayNormal {
            get {
                object obj = ResourceManager.GetObject("GrayNormal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon InfoIcon {
            get {
                object obj = ResourceManager.GetObject("InfoIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon LISTS_TABS_Selected {
            get {
                object obj = ResourceManager.GetObject("LISTS_TABS_Selected", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon LISTS_TABS_Unselected_error {
            get {
                object obj = ResourceManager.GetObject("LISTS_TABS_Unselected_error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon LISTS_TABS_Warning {
            get {
                object obj = ResourceManager.GetObject("LISTS_TABS_Warning", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon MENUS_TOOLBARS___DATA_Tooling_cycles {
            get {
                object obj = ResourceManager.GetObject("MENUS_TOOLBARS___DATA_Tooling_cycles", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon MENUS_TOOLBARS___SELECTION_PROCESS_Formula_debug {
            get {
                object obj = ResourceManager.GetObject("MENUS_TOOLBARS___SELECTION_PROCESS_Formula_debug", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Normal {
            get {
                object obj = ResourceManager.GetObject("Normal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Paperclip32x32 {
            get {
                object obj = ResourceManager.GetObject("Paperclip32x32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Remove {
            get {
                object obj = ResourceManager.GetObject("Remove", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Rotation {
            get {
                object obj = ResourceManager.GetObject("Rotation", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ElnoRa_Data_LayoutGamme_Down {
            get {
                object obj = ResourceManager.GetObject("ElnoRa_Data_LayoutGamme_Down", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ElnoRa_Data_LayoutGamme_DownOver {
            get {
                object obj = ResourceManager.GetObject("ElnoRa_Data_LayoutGamme_DownOver", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ElnoRa_Data_LayoutGamme_Up {
            get {
                object obj = ResourceManager.GetObject("ElnoRa_Data_LayoutGamme_Up", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ElnoRa_Data_LayoutGamme_UpOper {
            get {
                object obj = ResourceManager.GetObject("ElnoRa_Data_LayoutGamme_UpOper", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Sp162 {
            get {
                object obj = ResourceManager.GetObject("Sp162", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon StartPointIco {
            get {
                object obj = ResourceManager.GetObject("StartPointIco", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Symetry_X {
            get {
                object obj = ResourceManager.GetObject("Symetry_X", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Symetry_Y {
            get {
                object obj = ResourceManager.GetObject("Symetry_Y", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon taskLocked {
            get {
                object obj = ResourceManager.GetObject("taskLocked", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon taskLocked16 {
            get {
                object obj = ResourceManager.GetObject("taskLocked16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Transport_expedie {
            get {
                object obj = ResourceManager.GetObject("Transport_expedie", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
