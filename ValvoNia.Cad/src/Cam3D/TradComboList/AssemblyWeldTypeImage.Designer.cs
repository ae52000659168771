namespace ValvoNia.Cad.Cam3D.TradComboList {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AssemblyWeldTypeImage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AssemblyWeldTypeImage() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValvoNia.Cad.Cam3D.TradComboList.AssemblyWeldTypeImage", typeof(AssemblyWeldTypeImage).Assembly);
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
        
        internal static System.Drawing.Icon WeldingType_01 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_01", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_02 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_02", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_03 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_03", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_04 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_04", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_05 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_05", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_06 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_06", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_07 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_07", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_08 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_08", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_09 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_09", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_10 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_10", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_11 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_11", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_12 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_12", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_13 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_13", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_14 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_14", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_15 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_15", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_16 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_17 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_17", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_18 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_18", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_19 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_19", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_20 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_20", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_21 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_21", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_22 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_22", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_23 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_23", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_24 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_25 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_25", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon WeldingType_26 {
            get {
                object obj = ResourceManager.GetObject("WeldingType_26", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
