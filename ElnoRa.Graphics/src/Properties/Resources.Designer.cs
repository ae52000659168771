namespace ElnoRa.Graphics.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    resourceMan = new global::System.Resources.ResourceManager(eu.bst(15844), typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static byte[] Banc {
            get {
                return ((byte[])(ResourceManager.GetObject(eu.bst(15660), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_7_2 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(15730), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_8 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(15721), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_9 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(15697), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_BevelPrep_Bottom {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(15691), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_BevelPrep_Top {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(16019), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_JPrep_Bottom {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(16007), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_JPrep_Top {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(16106), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_K {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(16148), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_KR {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(16140), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_SP {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(16253), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_V_Bottom {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(16201), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_V_Top {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(14554), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_X {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(14540), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_Y_Bottom {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(14392), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_Y_Top {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(14356), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_YJPrep_Bottom {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(14336), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf_YJPrep_Top {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(14452), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon chanf0 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(14443), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Cotation_angulaire {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(14444), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Cotation_Auto {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(14401), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Cotation_parallele {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(14778), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Cotation_radiale {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(15202), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Cotation_Show_SnapCenter {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(15171), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Cotation_Show_SnapEnd {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(13467), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Cotation_Show_SnapMid {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(12356), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Cotation_SuppressionUnique {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(12710), resourceCulture)));
            }
        }
        
        public static byte[] debut_convoyeur {
            get {
                return ((byte[])(ResourceManager.GetObject(eu.bst(12686), resourceCulture)));
            }
        }
        
        public static byte[] fin_convoyeur {
            get {
                return ((byte[])(ResourceManager.GetObject(eu.bst(12753), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon Menu_32 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(12741), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon Minimize_32 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(12586), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Parametres_techno {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(12571), resourceCulture)));
            }
        }
        
        public static byte[] poteau_convoyeur {
            get {
                return ((byte[])(ResourceManager.GetObject(eu.bst(12645), resourceCulture)));
            }
        }
        
        public static byte[] rail_convoyeur_100mm {
            get {
                return ((byte[])(ResourceManager.GetObject(eu.bst(12637), resourceCulture)));
            }
        }
        
        public static byte[] rail_convoyeur_50mm {
            get {
                return ((byte[])(ResourceManager.GetObject(eu.bst(12947), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon Refresh_32 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(13026), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap SnapCenter {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(13001), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap SnapEnd {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(12854), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap SnapMiddle {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(12824), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap SnapPerpendicular {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(12920), resourceCulture)));
            }
        }
        
        public static System.Drawing.Bitmap Supprimer_toutes_cotations {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(eu.bst(12880), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon Treeview_32 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(12877), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon View3D_32 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(13206), resourceCulture)));
            }
        }
        
        public static System.Drawing.Icon Warning_32 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject(eu.bst(13145), resourceCulture)));
            }
        }
    }
}
