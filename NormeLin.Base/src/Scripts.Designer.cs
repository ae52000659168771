namespace NormeLin.Base {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à l'établissement d'une liste des chaînes localisées en recherchant.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifier votre fichier .ResX, puis réexécuter ResGen
    // avec l'option /str ou régénérer votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Scripts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Scripts() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalvavel.Logic.Data.Base.Scripts", typeof(Scripts).Assembly);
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

        internal static string MAJ_1 {
            get {
                return ResourceManager.GetString("MAJ_1", resourceCulture);
            }
        }
        
        internal static string MAJ_10 {
            get {
                return ResourceManager.GetString("MAJ_10", resourceCulture);
            }
        }
        
        internal static string MAJ_11 {
            get {
                return ResourceManager.GetString("MAJ_11", resourceCulture);
            }
        }
        
        internal static string MAJ_12 {
            get {
                return ResourceManager.GetString("MAJ_12", resourceCulture);
            }
        }
        
        internal static string MAJ_13 {
            get {
                return ResourceManager.GetString("MAJ_13", resourceCulture);
            }
        }
        
        internal static string MAJ_14 {
            get {
                return ResourceManager.GetString("MAJ_14", resourceCulture);
            }
        }
        
        internal static string MAJ_15 {
            get {
                return ResourceManager.GetString("MAJ_15", resourceCulture);
            }
        }
        
        internal static string MAJ_16 {
            get {
                return ResourceManager.GetString("MAJ_16", resourceCulture);
            }
        }
        
        internal static string MAJ_17 {
            get {
                return ResourceManager.GetString("MAJ_17", resourceCulture);
            }
        }
        
        internal static string MAJ_18 {
            get {
                return ResourceManager.GetString("MAJ_18", resourceCulture);
            }
        }
        
        internal static string MAJ_19 {
            get {
                return ResourceManager.GetString("MAJ_19", resourceCulture);
            }
        }
        
        internal static string MAJ_2 {
            get {
                return ResourceManager.GetString("MAJ_2", resourceCulture);
            }
        }
        
        internal static string MAJ_20 {
            get {
                return ResourceManager.GetString("MAJ_20", resourceCulture);
            }
        }
        
        internal static string MAJ_21 {
            get {
                return ResourceManager.GetString("MAJ_21", resourceCulture);
            }
        }
        
        internal static string MAJ_22 {
            get {
                return ResourceManager.GetString("MAJ_22", resourceCulture);
            }
        }
        
        internal static string MAJ_23 {
            get {
                return ResourceManager.GetString("MAJ_23", resourceCulture);
            }
        }
        
        internal static string MAJ_24 {
            get {
                return ResourceManager.GetString("MAJ_24", resourceCulture);
            }
        }
        
        internal static string MAJ_25 {
            get {
                return ResourceManager.GetString("MAJ_25", resourceCulture);
            }
        }
        
        internal static string MAJ_26 {
            get {
                return ResourceManager.GetString("MAJ_26", resourceCulture);
            }
        }
        
        internal static string MAJ_27 {
            get {
                return ResourceManager.GetString("MAJ_27", resourceCulture);
            }
        }
        
        internal static string MAJ_28 {
            get {
                return ResourceManager.GetString("MAJ_28", resourceCulture);
            }
        }
        
        internal static string MAJ_29 {
            get {
                return ResourceManager.GetString("MAJ_29", resourceCulture);
            }
        }
        
        internal static string MAJ_3 {
            get {
                return ResourceManager.GetString("MAJ_3", resourceCulture);
            }
        }
        
        internal static string MAJ_30 {
            get {
                return ResourceManager.GetString("MAJ_30", resourceCulture);
            }
        }
        
        internal static string MAJ_31 {
            get {
                return ResourceManager.GetString("MAJ_31", resourceCulture);
            }
        }
        
        internal static string MAJ_32 {
            get {
                return ResourceManager.GetString("MAJ_32", resourceCulture);
            }
        }
        
        internal static string MAJ_33 {
            get {
                return ResourceManager.GetString("MAJ_33", resourceCulture);
            }
        }
        
        internal static string MAJ_34 {
            get {
                return ResourceManager.GetString("MAJ_34", resourceCulture);
            }
        }
        
        internal static string MAJ_35 {
            get {
                return ResourceManager.GetString("MAJ_35", resourceCulture);
            }
        }
        
        internal static string MAJ_36 {
            get {
                return ResourceManager.GetString("MAJ_36", resourceCulture);
            }
        }
        
        internal static string MAJ_37 {
            get {
                return ResourceManager.GetString("MAJ_37", resourceCulture);
            }
        }
        
        internal static string MAJ_38 {
            get {
                return ResourceManager.GetString("MAJ_38", resourceCulture);
            }
        }
        
        internal static string MAJ_39 {
            get {
                return ResourceManager.GetString("MAJ_39", resourceCulture);
            }
        }
        
        internal static string MAJ_4 {
            get {
                return ResourceManager.GetString("MAJ_4", resourceCulture);
            }
        }
        
        internal static string MAJ_40 {
            get {
                return ResourceManager.GetString("MAJ_40", resourceCulture);
            }
        }
        
        internal static string MAJ_41 {
            get {
                return ResourceManager.GetString("MAJ_41", resourceCulture);
            }
        }
        
        internal static string MAJ_42 {
            get {
                return ResourceManager.GetString("MAJ_42", resourceCulture);
            }
        }
        
        internal static string MAJ_43 {
            get {
                return ResourceManager.GetString("MAJ_43", resourceCulture);
            }
        }
        
        internal static string MAJ_44 {
            get {
                return ResourceManager.GetString("MAJ_44", resourceCulture);
            }
        }
        
        internal static string MAJ_45 {
            get {
                return ResourceManager.GetString("MAJ_45", resourceCulture);
            }
        }
        
        internal static string MAJ_46 {
            get {
                return ResourceManager.GetString("MAJ_46", resourceCulture);
            }
        }
        
        internal static string MAJ_47 {
            get {
                return ResourceManager.GetString("MAJ_47", resourceCulture);
            }
        }
        
        internal static string MAJ_48 {
            get {
                return ResourceManager.GetString("MAJ_48", resourceCulture);
            }
        }
        
        internal static string MAJ_49 {
            get {
                return ResourceManager.GetString("MAJ_49", resourceCulture);
            }
        }
        
        internal static string MAJ_5 {
            get {
                return ResourceManager.GetString("MAJ_5", resourceCulture);
            }
        }
        
        internal static string MAJ_50 {
            get {
                return ResourceManager.GetString("MAJ_50", resourceCulture);
            }
        }
        
        internal static string MAJ_51 {
            get {
                return ResourceManager.GetString("MAJ_51", resourceCulture);
            }
        }
        
        internal static string MAJ_52 {
            get {
                return ResourceManager.GetString("MAJ_52", resourceCulture);
            }
        }
        
        internal static string MAJ_53 {
            get {
                return ResourceManager.GetString("MAJ_53", resourceCulture);
            }
        }
        
        internal static string MAJ_54 {
            get {
                return ResourceManager.GetString("MAJ_54", resourceCulture);
            }
        }
        
        internal static string MAJ_55 {
            get {
                return ResourceManager.GetString("MAJ_55", resourceCulture);
            }
        }
        
        internal static string MAJ_56 {
            get {
                return ResourceManager.GetString("MAJ_56", resourceCulture);
            }
        }
        
        internal static string MAJ_57 {
            get {
                return ResourceManager.GetString("MAJ_57", resourceCulture);
            }
        }
        
        internal static string MAJ_58 {
            get {
                return ResourceManager.GetString("MAJ_58", resourceCulture);
            }
        }
        
        internal static string MAJ_59 {
            get {
                return ResourceManager.GetString("MAJ_59", resourceCulture);
            }
        }
        
        internal static string MAJ_6 {
            get {
                return ResourceManager.GetString("MAJ_6", resourceCulture);
            }
        }
        
        internal static string MAJ_60 {
            get {
                return ResourceManager.GetString("MAJ_60", resourceCulture);
            }
        }
        
        internal static string MAJ_61 {
            get {
                return ResourceManager.GetString("MAJ_61", resourceCulture);
            }
        }
        
        internal static string MAJ_62 {
            get {
                return ResourceManager.GetString("MAJ_62", resourceCulture);
            }
        }
        
        internal static string MAJ_63 {
            get {
                return ResourceManager.GetString("MAJ_63", resourceCulture);
            }
        }
        
        internal static string MAJ_64 {
            get {
                return ResourceManager.GetString("MAJ_64", resourceCulture);
            }
        }
        
        internal static string MAJ_65 {
            get {
                return ResourceManager.GetString("MAJ_65", resourceCulture);
            }
        }
        
        internal static string MAJ_66 {
            get {
                return ResourceManager.GetString("MAJ_66", resourceCulture);
            }
        }
        
        internal static string MAJ_67 {
            get {
                return ResourceManager.GetString("MAJ_67", resourceCulture);
            }
        }
        
        internal static string MAJ_68 {
            get {
                return ResourceManager.GetString("MAJ_68", resourceCulture);
            }
        }
        
        internal static string MAJ_69 {
            get {
                return ResourceManager.GetString("MAJ_69", resourceCulture);
            }
        }
        
        internal static string MAJ_7 {
            get {
                return ResourceManager.GetString("MAJ_7", resourceCulture);
            }
        }
        
        internal static string MAJ_70 {
            get {
                return ResourceManager.GetString("MAJ_70", resourceCulture);
            }
        }
        
        internal static string MAJ_71 {
            get {
                return ResourceManager.GetString("MAJ_71", resourceCulture);
            }
        }
        
        internal static string MAJ_72 {
            get {
                return ResourceManager.GetString("MAJ_72", resourceCulture);
            }
        }
        
        internal static string MAJ_73 {
            get {
                return ResourceManager.GetString("MAJ_73", resourceCulture);
            }
        }
        
        internal static string MAJ_74 {
            get {
                return ResourceManager.GetString("MAJ_74", resourceCulture);
            }
        }
        
        internal static string MAJ_8 {
            get {
                return ResourceManager.GetString("MAJ_8", resourceCulture);
            }
        }
        
        internal static string MAJ_9 {
            get {
                return ResourceManager.GetString("MAJ_9", resourceCulture);
            }
        }
    }
}
