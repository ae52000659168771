namespace ValvoNia.Base.TradCombos {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ProfileTypeResource {
        
        /// <summary>
        /// Created on the first read of ResourceManager and then reused for every lookup in this
        /// class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until a caller sets Culture. While it is null, each lookup falls back to the
        /// current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// Internal with no members of its own. All access goes through the static properties
        /// below.
        /// </summary>
        internal ProfileTypeResource() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // No lock guards this check. Two threads arriving at once may each build a
                // manager, and the last assignment wins. Both managers read the same embedded
                // resources, so either result gives the same lookups.
                if ((resourceMan == null)) {
                    // The base name from cd.caa must match the manifest resource name compiled
                    // into this assembly. If it does not match, every getter below fails on its
                    // first GetObject call.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(cd.caa(55974), typeof(ProfileTypeResource).Assembly);
                    resourceMan = temp;
                }
                // Every later call returns this cached manager without building it again.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns only what was last set here. It does not report the thread culture that null
            // falls back to.
            get {
                return resourceCulture;
            }
            // Setting this changes every later lookup in this class, on every thread, because the
            // field is static and shared.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_0_Icone_24x20 {
            get {
                // GetObject returns null when the key is missing, and the cast then passes null
                // through. An entry of another type makes the cast throw InvalidCastException.
                object obj = ResourceManager.GetObject(cd.caa(55962), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_0_Image_235x280 {
            get {
                // The large 235x280 image for profile type 0. It goes through the same null and
                // cast rules as the icon getter above.
                object obj = ResourceManager.GetObject(cd.caa(56060), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_0_Image_24x20 {
            get {
                // The small 24x20 bitmap for type 0. Its key is separate from the icon key, so
                // each one can be missing on its own.
                object obj = ResourceManager.GetObject(cd.caa(56000), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_1_Icone_24x20 {
            get {
                // Each type letter or digit has three entries: an icon, a 235x280 bitmap and a
                // 24x20 bitmap. Adding a new type needs all three keys in the resource file.
                object obj = ResourceManager.GetObject(cd.caa(56618), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_1_Image_235x280 {
            get {
                // If no entry exists for resourceCulture, the lookup falls back through parent
                // cultures to the neutral resources before it returns null.
                object obj = ResourceManager.GetObject(cd.caa(56588), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_1_Image_24x20 {
            get {
                // The cast expects a Bitmap. An entry stored as an Icon under this key would throw
                // here.
                object obj = ResourceManager.GetObject(cd.caa(56592), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_2_Icone_24x20 {
            get {
                // The cast expects an Icon. Storing a plain bitmap under this key would throw
                // InvalidCastException instead of returning null.
                object obj = ResourceManager.GetObject(cd.caa(56698), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_2_Image_235x280 {
            get {
                // This performs a lookup on every read. Callers that draw often may want to keep
                // the returned image.
                object obj = ResourceManager.GetObject(cd.caa(56668), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_2_Image_24x20 {
            get {
                // Returns null when the entry is absent. Callers that assign it straight to a
                // control then show no picture rather than failing.
                object obj = ResourceManager.GetObject(cd.caa(56736), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_3_Icone_24x20 {
            get {
                // Icon for profile type 3. It follows the same rules as the other icon getters.
                object obj = ResourceManager.GetObject(cd.caa(56714), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_3_Image_235x280 {
            get {
                // Large image for profile type 3. It is read through the shared ResourceManager
                // with resourceCulture.
                object obj = ResourceManager.GetObject(cd.caa(56812), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_3_Image_24x20 {
            get {
                // Small image for profile type 3.
                object obj = ResourceManager.GetObject(cd.caa(56816), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_4_Icone_24x20 {
            get {
                // Icon for profile type 4. A missing key gives null, and a key of the wrong type
                // throws.
                object obj = ResourceManager.GetObject(cd.caa(56794), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_4_Image_235x280 {
            get {
                // Large image for profile type 4.
                object obj = ResourceManager.GetObject(cd.caa(56380), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_4_Image_24x20 {
            get {
                // Small image for profile type 4.
                object obj = ResourceManager.GetObject(cd.caa(56320), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_5_Icone_24x20 {
            get {
                // Icon for profile type 5.
                object obj = ResourceManager.GetObject(cd.caa(56426), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_5_Image_235x280 {
            get {
                // Large image for profile type 5.
                object obj = ResourceManager.GetObject(cd.caa(56396), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_5_Image_24x20 {
            get {
                // Small image for profile type 5.
                object obj = ResourceManager.GetObject(cd.caa(56400), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_6_Icone_24x20 {
            get {
                // Icon for profile type 6.
                object obj = ResourceManager.GetObject(cd.caa(56506), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_6_Image_235x280 {
            get {
                // Large image for profile type 6.
                object obj = ResourceManager.GetObject(cd.caa(56476), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_6_Image_24x20 {
            get {
                // Small image for profile type 6.
                object obj = ResourceManager.GetObject(cd.caa(56544), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_7_Icone_24x20 {
            get {
                // Icon for profile type 7.
                object obj = ResourceManager.GetObject(cd.caa(56522), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_7_Image_235x280 {
            get {
                // Large image for profile type 7.
                object obj = ResourceManager.GetObject(cd.caa(57132), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_7_Image_24x20 {
            get {
                // Small image for profile type 7.
                object obj = ResourceManager.GetObject(cd.caa(57136), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_8_Icone_24x20 {
            get {
                // Icon for profile type 8.
                object obj = ResourceManager.GetObject(cd.caa(57114), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_8_Image_235x280 {
            get {
                // Large image for profile type 8.
                object obj = ResourceManager.GetObject(cd.caa(57212), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_8_Image_24x20 {
            get {
                // Small image for profile type 8.
                object obj = ResourceManager.GetObject(cd.caa(57152), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_9_Icone_24x20 {
            get {
                // Icon for profile type 9, the last digit. The letter types come next.
                object obj = ResourceManager.GetObject(cd.caa(57254), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_9_Image_235x280 {
            get {
                // Large image for profile type 9.
                object obj = ResourceManager.GetObject(cd.caa(57224), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_9_Image_24x20 {
            get {
                // Small image for profile type 9.
                object obj = ResourceManager.GetObject(cd.caa(57324), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_A_Icone_24x20 {
            get {
                // Icon for profile type A. The letter types follow the same three-entry pattern as
                // the digits.
                object obj = ResourceManager.GetObject(cd.caa(57334), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_A_Image_235x280 {
            get {
                // Large image for profile type A.
                object obj = ResourceManager.GetObject(cd.caa(57304), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_A_Image_24x20 {
            get {
                // Small image for profile type A.
                object obj = ResourceManager.GetObject(cd.caa(56882), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_B_Icone_24x20 {
            get {
                // Icon for profile type B.
                object obj = ResourceManager.GetObject(cd.caa(56908), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_B_Image_235x280 {
            get {
                // Large image for profile type B.
                object obj = ResourceManager.GetObject(cd.caa(57004), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_B_Image_24x20 {
            get {
                // Small image for profile type B.
                object obj = ResourceManager.GetObject(cd.caa(57008), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_C_Icone_24x20 {
            get {
                // Icon for profile type C.
                object obj = ResourceManager.GetObject(cd.caa(56986), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_C_Image_235x280 {
            get {
                // Large image for profile type C.
                object obj = ResourceManager.GetObject(cd.caa(57084), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_C_Image_24x20 {
            get {
                // Small image for profile type C.
                object obj = ResourceManager.GetObject(cd.caa(57024), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_D_Icone_24x20 {
            get {
                // Icon for profile type D.
                object obj = ResourceManager.GetObject(cd.caa(53546), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_D_Image_235x280 {
            get {
                // Large image for profile type D.
                object obj = ResourceManager.GetObject(cd.caa(53516), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_D_Image_24x20 {
            get {
                // Small image for profile type D.
                object obj = ResourceManager.GetObject(cd.caa(53520), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_E_Icone_24x20 {
            get {
                // Icon for profile type E.
                object obj = ResourceManager.GetObject(cd.caa(53626), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_E_Image_235x280 {
            get {
                // Large image for profile type E.
                object obj = ResourceManager.GetObject(cd.caa(53596), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_E_Image_24x20 {
            get {
                // Small image for profile type E.
                object obj = ResourceManager.GetObject(cd.caa(53664), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_F_Icone_24x20 {
            get {
                // Icon for profile type F.
                object obj = ResourceManager.GetObject(cd.caa(53642), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_F_Image_235x280 {
            get {
                // Large image for profile type F.
                object obj = ResourceManager.GetObject(cd.caa(53740), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_F_Image_24x20 {
            get {
                // Small image for profile type F.
                object obj = ResourceManager.GetObject(cd.caa(53744), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_G_Icone_24x20 {
            get {
                // Icon for profile type G.
                object obj = ResourceManager.GetObject(cd.caa(53722), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_G_Image_235x280 {
            get {
                // Large image for profile type G.
                object obj = ResourceManager.GetObject(cd.caa(53308), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_G_Image_24x20 {
            get {
                // Small image for profile type G.
                object obj = ResourceManager.GetObject(cd.caa(53248), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_H_Icone_24x20 {
            get {
                // Icon for profile type H.
                object obj = ResourceManager.GetObject(cd.caa(53374), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_H_Image_235x280 {
            get {
                // Large image for profile type H.
                object obj = ResourceManager.GetObject(cd.caa(53312), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_H_Image_24x20 {
            get {
                // Small image for profile type H.
                object obj = ResourceManager.GetObject(cd.caa(53412), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_I_Icone_24x20 {
            get {
                // Icon for profile type I.
                object obj = ResourceManager.GetObject(cd.caa(53404), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_I_Image_235x280 {
            get {
                // Large image for profile type I.
                object obj = ResourceManager.GetObject(cd.caa(53478), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_I_Image_24x20 {
            get {
                // Small image for profile type I.
                object obj = ResourceManager.GetObject(cd.caa(54052), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_J_Icone_24x20 {
            get {
                // Icon for profile type J.
                object obj = ResourceManager.GetObject(cd.caa(54023), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_J_Image_235x280 {
            get {
                // Large image for profile type J.
                object obj = ResourceManager.GetObject(cd.caa(54121), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_J_Image_24x20 {
            get {
                // Small image for profile type J.
                object obj = ResourceManager.GetObject(cd.caa(54093), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_K_Icone_24x20 {
            get {
                // Icon for profile type K.
                object obj = ResourceManager.GetObject(cd.caa(54103), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_K_Image_235x280 {
            get {
                // Large image for profile type K.
                object obj = ResourceManager.GetObject(cd.caa(54201), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_K_Image_24x20 {
            get {
                // Small image for profile type K.
                object obj = ResourceManager.GetObject(cd.caa(54173), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_L_Icone_24x20 {
            get {
                // Icon for profile type L.
                object obj = ResourceManager.GetObject(cd.caa(54247), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_L_Image_235x280 {
            get {
                // Large image for profile type L.
                object obj = ResourceManager.GetObject(cd.caa(54217), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_L_Image_24x20 {
            get {
                // Small image for profile type L.
                object obj = ResourceManager.GetObject(cd.caa(53805), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_M_Icone_24x20 {
            get {
                // Icon for profile type M.
                object obj = ResourceManager.GetObject(cd.caa(53815), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_M_Image_235x280 {
            get {
                // Large image for profile type M.
                object obj = ResourceManager.GetObject(cd.caa(53785), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_M_Image_24x20 {
            get {
                // Small image for profile type M.
                object obj = ResourceManager.GetObject(cd.caa(53854), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_N_Icone_24x20 {
            get {
                // Icon for profile type N.
                object obj = ResourceManager.GetObject(cd.caa(53900), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_N_Image_235x280 {
            get {
                // Large image for profile type N.
                object obj = ResourceManager.GetObject(cd.caa(53910), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_N_Image_24x20 {
            get {
                // Small image for profile type N.
                object obj = ResourceManager.GetObject(cd.caa(54010), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_NULL_Icone_24x20 {
            get {
                // Icon for the NULL entry, kept apart from the letter and digit types. The getter
                // itself never substitutes it for a missing type; a caller has to choose it.
                object obj = ResourceManager.GetObject(cd.caa(53980), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_NULL_Image_235x280 {
            get {
                // Large image for the NULL entry.
                object obj = ResourceManager.GetObject(cd.caa(54561), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_NULL_Image_24x20 {
            get {
                // Small image for the NULL entry.
                object obj = ResourceManager.GetObject(cd.caa(54528), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_O_Icone_24x20 {
            get {
                // Icon for profile type O.
                object obj = ResourceManager.GetObject(cd.caa(54629), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_O_Image_235x280 {
            get {
                // Large image for profile type O.
                object obj = ResourceManager.GetObject(cd.caa(54607), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_O_Image_24x20 {
            get {
                // Small image for profile type O.
                object obj = ResourceManager.GetObject(cd.caa(54611), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_P_Icone_24x20 {
            get {
                // Icon for profile type P.
                object obj = ResourceManager.GetObject(cd.caa(54709), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_P_Image_235x280 {
            get {
                // Large image for profile type P.
                object obj = ResourceManager.GetObject(cd.caa(54687), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_P_Image_24x20 {
            get {
                // Small image for profile type P.
                object obj = ResourceManager.GetObject(cd.caa(54755), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_Q_Icone_24x20 {
            get {
                // Icon for profile type Q.
                object obj = ResourceManager.GetObject(cd.caa(54725), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_Q_Image_235x280 {
            get {
                // Large image for profile type Q.
                object obj = ResourceManager.GetObject(cd.caa(54319), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_Q_Image_24x20 {
            get {
                // Small image for profile type Q.
                object obj = ResourceManager.GetObject(cd.caa(54323), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_R_Icone_24x20 {
            get {
                // Icon for profile type R.
                object obj = ResourceManager.GetObject(cd.caa(54293), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_R_Image_235x280 {
            get {
                // Large image for profile type R.
                object obj = ResourceManager.GetObject(cd.caa(54361), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_R_Image_24x20 {
            get {
                // Small image for profile type R.
                object obj = ResourceManager.GetObject(cd.caa(54451), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_S_Icone_24x20 {
            get {
                // Icon for profile type S.
                object obj = ResourceManager.GetObject(cd.caa(54421), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_S_Image_235x280 {
            get {
                // Large image for profile type S.
                object obj = ResourceManager.GetObject(cd.caa(54527), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_S_Image_24x20 {
            get {
                // Small image for profile type S.
                object obj = ResourceManager.GetObject(cd.caa(54495), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_T_Icone_24x20 {
            get {
                // Icon for profile type T.
                object obj = ResourceManager.GetObject(cd.caa(55073), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_T_Image_235x280 {
            get {
                // Large image for profile type T.
                object obj = ResourceManager.GetObject(cd.caa(55051), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_T_Image_24x20 {
            get {
                // Small image for profile type T.
                object obj = ResourceManager.GetObject(cd.caa(55151), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_U_Icone_24x20 {
            get {
                // Icon for profile type U.
                object obj = ResourceManager.GetObject(cd.caa(55153), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_U_Image_235x280 {
            get {
                // Large image for profile type U.
                object obj = ResourceManager.GetObject(cd.caa(55131), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_U_Image_24x20 {
            get {
                // Small image for profile type U.
                object obj = ResourceManager.GetObject(cd.caa(55231), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_V_Icone_24x20 {
            get {
                // Icon for profile type V.
                object obj = ResourceManager.GetObject(cd.caa(55169), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_V_Image_235x280 {
            get {
                // Large image for profile type V.
                object obj = ResourceManager.GetObject(cd.caa(55275), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_V_Image_24x20 {
            get {
                // Small image for profile type V.
                object obj = ResourceManager.GetObject(cd.caa(55237), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_W_Icone_24x20 {
            get {
                // Icon for profile type W.
                object obj = ResourceManager.GetObject(cd.caa(54822), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_W_Image_235x280 {
            get {
                // Large image for profile type W.
                object obj = ResourceManager.GetObject(cd.caa(54792), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_W_Image_24x20 {
            get {
                // Small image for profile type W.
                object obj = ResourceManager.GetObject(cd.caa(54892), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_X_Icone_24x20 {
            get {
                // Icon for profile type X.
                object obj = ResourceManager.GetObject(cd.caa(54902), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_X_Image_235x280 {
            get {
                // Large image for profile type X.
                object obj = ResourceManager.GetObject(cd.caa(54869), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_X_Image_24x20 {
            get {
                // Small image for profile type X.
                object obj = ResourceManager.GetObject(cd.caa(54962), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_Y_Icone_24x20 {
            get {
                // Icon for profile type Y.
                object obj = ResourceManager.GetObject(cd.caa(54932), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_Y_Image_235x280 {
            get {
                // Large image for profile type Y.
                object obj = ResourceManager.GetObject(cd.caa(55033), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_Y_Image_24x20 {
            get {
                // Small image for profile type Y.
                object obj = ResourceManager.GetObject(cd.caa(54995), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Icon ProfileType_Z_Icone_24x20 {
            get {
                // Icon for profile type Z, the last letter.
                object obj = ResourceManager.GetObject(cd.caa(59506), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_Z_Image_235x280 {
            get {
                // Large image for profile type Z.
                object obj = ResourceManager.GetObject(cd.caa(59476), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap similaire à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ProfileType_Z_Image_24x20 {
            get {
                // Small image for profile type Z.
                object obj = ResourceManager.GetObject(cd.caa(59576), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
