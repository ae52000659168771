namespace Jalvavel.Forms.Data.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;


    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez le fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ResourceMessagerie
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceMessagerie()
        {
        }

        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalvavel.Forms.Data.Properties.ResourceMessagerie", typeof(ResourceMessagerie).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Icon Alarms
        {
            get
            {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Alarms", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap connect_small
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("connect_small", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap disconnect_small
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("disconnect_small", resourceCulture)));
            }
        }

        internal static System.Drawing.Icon Informations
        {
            get
            {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Informations", resourceCulture)));
            }
        }

        internal static System.Drawing.Icon Messages
        {
            get
            {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Messages", resourceCulture)));
            }
        }
    }
}
