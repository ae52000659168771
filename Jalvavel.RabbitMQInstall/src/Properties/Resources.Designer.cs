namespace Jalvavel.RabbitMQInstall.Properties {
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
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
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalvavel.RabbitMQInstall.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Logo {
            get {
                object obj = ResourceManager.GetObject("Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WaCenter {
            get {
                object obj = ResourceManager.GetObject("WaCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Access Database Engine 2010 SP2.
        /// </summary>
        internal static string AccessDatabaseEngine2010_SP2 {
            get {
                return ResourceManager.GetString("AccessDatabaseEngine2010_SP2", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à AccessDatabaseEngine_X64.exe.
        /// </summary>
        internal static string accesdatabaseengine2010_SP2_FileName {
            get {
                return ResourceManager.GetString("accesdatabaseengine2010_SP2_FileName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à /quiet.
        /// </summary>
        internal static string accesdatabaseengine2010_SP2_Argument {
            get {
                return ResourceManager.GetString("accesdatabaseengine2010_SP2_Argument", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Access Database Engine 2010 SP2.
        /// </summary>
        internal static string accesdatabaseengine2010_SP2_DisplayName {
            get {
                return ResourceManager.GetString("accesdatabaseengine2010_SP2_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à SETUP_DISPLAY_NAME.
        /// </summary>
        internal static string EnvironmentVariablesComponentName {
            get {
                return ResourceManager.GetString("EnvironmentVariablesComponentName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à http://www.files.example/RabbitMQInstall/.
        /// </summary>
        internal static string HTTP {
            get {
                return ResourceManager.GetString("HTTP", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à ftp://ftppub.files.example/Pub/RabbitMQInstall/.
        /// </summary>
        internal static string FTP {
            get {
                return ResourceManager.GetString("FTP", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0}SteelTransactionSnapIn{1}.zip.
        /// </summary>
        internal static string SelbeRelDownloadLink {
            get {
                return ResourceManager.GetString("SelbeRelDownloadLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à SteelTransactionSnapIn.
        /// </summary>
        internal static string SteelTransactionSnapInFileNamePrefix {
            get {
                return ResourceManager.GetString("SteelTransactionSnapInFileNamePrefix", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à _x64.
        /// </summary>
        internal static string SteelTransactionSnapInX64 {
            get {
                return ResourceManager.GetString("SteelTransactionSnapInX64", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à .zip.
        /// </summary>
        internal static string ZipFileNameSuffix {
            get {
                return ResourceManager.GetString("ZipFileNameSuffix", resourceCulture);
            }
        }
    }
}
