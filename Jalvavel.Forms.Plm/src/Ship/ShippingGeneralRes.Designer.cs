namespace Jalvavel.Forms.Plm.Ship {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca delle stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ShippingGeneralRes {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ShippingGeneralRes() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalvavel.Forms.Plm.Ship.ShippingGeneralRes", typeof(ShippingGeneralRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse utilizzando questa classe di risorse fortemente tipizzata.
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
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon Checked {
            get {
                object obj = ResourceManager.GetObject("@Checked", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon Checked16 {
            get {
                object obj = ResourceManager.GetObject("@Checked16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon ControlCarriage {
            get {
                object obj = ResourceManager.GetObject("@ControlCarriage", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon ControlShipment {
            get {
                object obj = ResourceManager.GetObject("@ControlShipment", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon Customer {
            get {
                object obj = ResourceManager.GetObject("@Customer", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon Delivered {
            get {
                object obj = ResourceManager.GetObject("@Delivered", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Contract {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Contract", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Drawing {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Drawing", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Drawing_Blue {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Drawing_Blue", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Drawing_Green {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Drawing_Green", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Drawing_Grey {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Drawing_Grey", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Job_Cycle {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Job_Cycle", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Job_Cycle_Grey {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Job_Cycle_Grey", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Phase {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Phase", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon LISTS_TABS_Project {
            get {
                object obj = ResourceManager.GetObject("@LISTS_TABS_Project", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon Locked {
            get {
                object obj = ResourceManager.GetObject("@Locked", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon MENUS_TOOLBARS___VIEW_Phases {
            get {
                object obj = ResourceManager.GetObject("@MENUS_TOOLBARS___VIEW_Phases", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon MENUS_TOOLBARS___VIEW_Phases_Grey {
            get {
                object obj = ResourceManager.GetObject("@MENUS_TOOLBARS___VIEW_Phases_Grey", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;immagine localizzata simile a Jalvavel.Forms.Plm.Ship.newproject2_16.
        /// </summary>
        internal static System.Drawing.Bitmap RootNod_Image {
            get {
                object obj = ResourceManager.GetObject("@RootNod_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon Sent {
            get {
                object obj = ResourceManager.GetObject("@Sent", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon SHIPPING_Package {
            get {
                object obj = ResourceManager.GetObject("@SHIPPING_Package", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon SHIPPING_Package_Closed {
            get {
                object obj = ResourceManager.GetObject("@SHIPPING_Package_Closed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon SHIPPING_Package_Closed_Warning {
            get {
                object obj = ResourceManager.GetObject("@SHIPPING_Package_Closed_Warning", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon SHIPPING_Package_Group {
            get {
                object obj = ResourceManager.GetObject("@SHIPPING_Package_Group", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon SHIPPING_Package_Opened {
            get {
                object obj = ResourceManager.GetObject("@SHIPPING_Package_Opened", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon SHIPPING_Package_Opened_Warning {
            get {
                object obj = ResourceManager.GetObject("@SHIPPING_Package_Opened_Warning", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un&apos;icona localizzata simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon SHIPPING_Package_Sent {
            get {
                object obj = ResourceManager.GetObject("@SHIPPING_Package_Sent", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
