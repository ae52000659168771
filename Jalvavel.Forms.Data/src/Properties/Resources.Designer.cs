namespace Jalvavel.Forms.Data.Properties {
    /// <summary>
    ///   Une classe de ressource commune pour la recherche des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ck.bhx(58793), typeof(Resources).Assembly);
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
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap Base_SQL {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58820), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap btnAdd1 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58845), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap btnRemove {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58837), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap Droite {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58859), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap Error__critical_ {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58850), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_0 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58867), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_1 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58371), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_10 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58437), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_100 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58450), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_101 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58464), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_102 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58510), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_103 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58522), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_104 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58536), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_106 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58550), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_107 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58561), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_108 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58364), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_109 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57887), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_11 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58035), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_110 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(58084), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_111 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57612), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_113 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57626), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_114 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57640), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_115 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57654), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_116 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57668), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_117 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57682), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_118 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57696), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_119 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57742), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_12 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57751), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_120 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57764), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_121 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57778), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_122 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57792), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_123 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57838), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_124 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57852), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_125 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57354), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_126 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57360), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_127 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57458), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_129 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57472), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_13 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57518), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_131 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57535), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_132 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57549), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_133 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57563), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_135 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57577), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_136 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(57591), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_137 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61189), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_138 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61203), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_139 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61217), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_14 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61263), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_140 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61276), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_141 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61317), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_142 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61348), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_143 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61382), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_146 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61433), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_147 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60950), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_148 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60987), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_15 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61017), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_151 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61030), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_152 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61084), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_153 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61098), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_156 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61112), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_157 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61150), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_158 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61159), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_16 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61173), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_161 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60674), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_163 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60688), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_164 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60769), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_165 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60830), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_166 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60844), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_167 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60886), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_168 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60900), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_169 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60914), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_17 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60435), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_18 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60448), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_19 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60465), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_2 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60654), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_20 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60173), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_21 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60211), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_22 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60224), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_23 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60241), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_24 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60286), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_25 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60116), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_26 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60133), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_27 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(60146), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_28 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59651), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_29 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59664), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_3 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59681), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_30 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59697), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_31 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59742), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_32 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59759), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_33 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59772), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_34 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59789), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_37 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59802), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_38 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59819), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_39 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59832), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_4 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59849), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_40 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59865), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_41 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59896), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_42 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59426), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_49 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59443), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_5 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59481), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_50 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59497), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_51 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(59524), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_52 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(63115), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_53 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(63156), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_54 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62721), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_55 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62766), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_56 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62770), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_57 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62787), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_6 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62818), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_60 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62834), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_62 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62874), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_63 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62891), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_64 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62915), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_66 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62928), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_67 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62945), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_68 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62490), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_69 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62507), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_7 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62539), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_74 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62555), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_75 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62568), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_76 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62597), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_77 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62636), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_78 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62653), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_8 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62666), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_80 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62682), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_81 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62699), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_82 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62219), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_83 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62232), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_84 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62249), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_85 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62262), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_86 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62279), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_87 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62292), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_88 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62309), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_89 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(62367), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_9 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61453), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_93 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61496), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_94 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(61504), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_95 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65359), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_97 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65372), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_98 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65384), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Function_Icon_99 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65401), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap Health_Monitor_icon32 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65436), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap LogoVersion {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65446), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap PUCE__Unselected_error {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65466), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap PUCE__Warning {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65477), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap PUCE_NotApplicable {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65495), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap PUCE_Selected {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65506), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap rabbitmq {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65524), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon spIcon {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65037), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        internal static System.Drawing.Bitmap TeamViewer32 {
            get {
                object obj = ResourceManager.GetObject(ck.bhx(65028), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
