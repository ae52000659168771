namespace Jalvavel.Processes
{
    using System;

    /// <summary>
    /// Représente l'attribut de description d'un processus.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationProcessDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Obtient la catégorie du processus.
        /// </summary>
        /// <value>La catégorie du processus.</value>
        public string Category
        {
            get;
            private set;
        }

        /// <summary>
        /// Obtient le libellé du processus.
        /// </summary>
        /// <value>Le libellé du processus.</value>
        public string DisplayName
        {
            get;
            private set;
        }

        /// <summary>
        /// Obtient ou définit si le processus est activé.
        /// </summary>
        /// <value>True si le processus est activé, False dans le cas contraire.</value>
        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit si le processus peut réparer la base de données.
        /// </summary>
        /// <value>True si le processus peut réparer la base de données.</value>
        public bool CanFix
        {
            get;
            set;
        }

        /// <summary>
        /// Optient le nom du paramètre applicatif associé au processus.
        /// </summary>
        /// <value>Le nom du paramètre.</value>
        public string ParamName
        { 
            get;
            private set;
        }

        /// <summary>
        /// Obtient la valeur du paramètre applicatif associé au processus.
        /// </summary>
        /// <value>La valeur du paramètre.</value>
        public object ParamValue
        {
            get;
            private set;
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="ApplicationProcessDescriptionAttribute"/>
        /// </summary>
        /// <param name="category">La catégorie du processus.</param>
        /// <param name="displayName">Le libellé du processus.</param>
        /// <param name="enabled">True si le processus est activé, False dans le cas contraire.</param>
        /// <param name="canFix">True si le processus peut réparer la base de données.</param>
        /// <param name="paramName">Le nom du paramère.</param>
        /// <param name="paramValue">La valeur du paramètre.</param>
        public ApplicationProcessDescriptionAttribute(string category, string displayName, bool enabled = true, bool canFix = true, string paramName = null, object paramValue = null)
        {
            // Only Enabled and CanFix stay writable after construction; the others are fixed once
            // the attribute is built.
            Category   = category;
            DisplayName = displayName;
            Enabled    = enabled;
            CanFix     = canFix;
            ParamName  = paramName;
            ParamValue = paramValue;       
        }

        /// <summary>
        /// Teste si l'attribut a un paramètre associé.
        /// </summary>
        /// <returns>True si l'attribut a un paramètre associé
        /// False dans le cas contraire.</returns>
        public bool HasParam()
        {
            // An empty or whitespace-only name counts as no parameter, even when ParamValue is
            // set.
            return !string.IsNullOrWhiteSpace(ParamName);
        }
    }
}
