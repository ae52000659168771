namespace ValvoNia.UI.Cad.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite una utility quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire di nuovo ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce la cache ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValvoNia.UI.Cad.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        
        internal static global::System.Drawing.Icon Menu_32 {
            get {
                object obj = ResourceManager.GetObject("Menu_32", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Minimize_32 {
            get {
                object obj = ResourceManager.GetObject("Minimize_32", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Refresh_32 {
            get {
                object obj = ResourceManager.GetObject("Refresh_32", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Treeview_32 {
            get {
                object obj = ResourceManager.GetObject("Treeview_32", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon View3D_32 {
            get {
                object obj = ResourceManager.GetObject("View3D_32", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa localizzata di tipo System.Drawing.Icon.
        /// </summary>
        internal static global::System.Drawing.Icon Warning_32 {
            get {
                object obj = ResourceManager.GetObject("Warning_32", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static string ErrorCadImportPart {
            get {
                return ResourceManager.GetString("ErrorCadImportPart", resourceCulture);
            }
        }
        
        internal static string ErrorsHeaderToolTip {
            get {
                return ResourceManager.GetString("ErrorsHeaderToolTip", resourceCulture);
            }
        }
        
        internal static string PartDefaultName {
            get {
                return ResourceManager.GetString("PartDefaultName", resourceCulture);
            }
        }
        
        internal static string WarningsHeaderToolTip {
            get {
                return ResourceManager.GetString("WarningsHeaderToolTip", resourceCulture);
            }
        }
        
        internal static string String1000 {
            get {
                return ResourceManager.GetString("String1000", resourceCulture);
            }
        }
        
        internal static string String1006 {
            get {
                return ResourceManager.GetString("String1006", resourceCulture);
            }
        }
        
        internal static string String1007 {
            get {
                return ResourceManager.GetString("String1007", resourceCulture);
            }
        }
        
        internal static string String1008 {
            get {
                return ResourceManager.GetString("String1008", resourceCulture);
            }
        }
        
        internal static string String1009 {
            get {
                return ResourceManager.GetString("String1009", resourceCulture);
            }
        }
        
        internal static string String1010 {
            get {
                return ResourceManager.GetString("String1010", resourceCulture);
            }
        }
        
        internal static string String1011 {
            get {
                return ResourceManager.GetString("String1011", resourceCulture);
            }
        }
        
        internal static string String1012 {
            get {
                return ResourceManager.GetString("String1012", resourceCulture);
            }
        }
        
        internal static string String1159 {
            get {
                return ResourceManager.GetString("String1159", resourceCulture);
            }
        }
        
        internal static string String456 {
            get {
                return ResourceManager.GetString("String456", resourceCulture);
            }
        }
        
        internal static string String467 {
            get {
                return ResourceManager.GetString("String467", resourceCulture);
            }
        }
        
        internal static string Cam3DWorkUnit2D_Name {
            get {
                return ResourceManager.GetString("Cam3DWorkUnit2D_Name", resourceCulture);
            }
        }
        
        internal static string Z__null {
            get {
                return ResourceManager.GetString("Z__null", resourceCulture);
            }
        }
        
        internal static string d_blockitem {
            get {
                return ResourceManager.GetString("d_blockitem", resourceCulture);
            }
        }
        
        internal static string oEf_blockitem {
            get {
                return ResourceManager.GetString("oEf_blockitem", resourceCulture);
            }
        }
        
        internal static string v_search_code_geometry {
            get {
                return ResourceManager.GetString("v_search_code_geometry", resourceCulture);
            }
        }
        
        internal static string y_canvas {
            get {
                return ResourceManager.GetString("y_canvas", resourceCulture);
            }
        }
        
        internal static string zPa_blockitem {
            get {
                return ResourceManager.GetString("zPa_blockitem", resourceCulture);
            }
        }
    }
}
