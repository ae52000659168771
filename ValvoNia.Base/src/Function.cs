using System;

namespace ValvoNia.Base
{
    /// <summary>
    /// One function (screen or command) that a user has rights on, as CurrentUser keeps them: its
    /// name, the type that implements it, the company it applies to and its parameters.
    /// </summary>
    [Serializable]
    public partial class Function
    {
        public string Name { get; set; }

        public Type TypeFunction { get; set; }

        public int iCompanyId { get; set; }

        /// <summary>
        /// The parameters the function is opened with; null when it takes none.
        /// </summary>
        public object[] Parameter { get; set; }

        /// <summary>
        /// The user may create records through the function.
        /// </summary>
        public bool bCreation { get; set; }

        /// <summary>
        /// The user may delete records through the function.
        /// </summary>
        public bool bDelete { get; set; }

        /// <summary>
        /// The user may modify records through the function.
        /// </summary>
        public bool bModification { get; set; }

        /// <summary>
        /// A function the user may only read: no creation, deletion or modification right.
        /// </summary>
        public static Function ReadOnlyFunction()
        {
            return new Function { bCreation = false, bDelete = false, bModification = false };
        }
    }
}
