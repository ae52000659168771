/*
 * Enumerates profile shapes and, through repeated ProfileDescription attributes, attaches to each
 * member the Face values it offers and the Profile_Category values that belong to it. Reading a
 * member's attributes yields both lists. For example, U lists Null, Web, TopFlange, BottomFlange
 * and BackWeb, and the categories U, UMP and UCONST. L and T list only Null, Web and TopFlange,
 * and StdFlats lists only Null and Web. Null lists the four other faces but not Face.Null, and it
 * has no category.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.AutoMark {

    /// <summary>
    /// No member has an explicit value, so Null is 0 through StdFlats at 6; reordering members
    /// changes every stored number after the moved one.
    /// </summary>
    [System.Serializable]
    public enum ProfileType {

        /// <summary>
        /// Null CANCEL
        /// </summary>
        [ProfileDescription(Face.Web)]
        [ProfileDescription(Face.TopFlange)]
        [ProfileDescription(Face.BottomFlange)]
        [ProfileDescription(Face.BackWeb)]
        Null,

        /// <summary>
        /// Profil en I
        /// </summary>
        [ProfileDescription(Face.Null)]
        [ProfileDescription(Face.Web)]
        [ProfileDescription(Face.TopFlange)]
        [ProfileDescription(Face.BottomFlange)]
        [ProfileDescription(Face.BackWeb)]
        [ProfileDescription(Profile_Category.I)]
        [ProfileDescription(Profile_Category.IMP)]
        [ProfileDescription(Profile_Category.ICONST)]
        I,

        /// <summary>
        /// Profil en U
        /// </summary>
        [ProfileDescription(Face.Null)]
        [ProfileDescription(Face.Web)]
        [ProfileDescription(Face.TopFlange)]
        [ProfileDescription(Face.BottomFlange)]
        [ProfileDescription(Face.BackWeb)]
        [ProfileDescription(Profile_Category.U)]
        [ProfileDescription(Profile_Category.UMP)]
        [ProfileDescription(Profile_Category.UCONST)]
        U,

        /// <summary>
        /// Profil en L
        /// </summary>
        [ProfileDescription(Face.Null)]
        [ProfileDescription(Face.Web)]
        [ProfileDescription(Face.TopFlange)]
        [ProfileDescription(Profile_Category.L)]
        [ProfileDescription(Profile_Category.LCONST)]
        L,

        /// <summary>
        /// Profil en M
        /// </summary>
        [ProfileDescription(Face.Null)]
        [ProfileDescription(Face.Web)]
        [ProfileDescription(Face.TopFlange)]
        [ProfileDescription(Face.BottomFlange)]
        [ProfileDescription(Face.BackWeb)]
        [ProfileDescription(Profile_Category.M)]
        M,

        /// <summary>
        /// Profil en T
        /// </summary>
        [ProfileDescription(Face.Null)]
        [ProfileDescription(Face.Web)]
        [ProfileDescription(Face.TopFlange)]
        [ProfileDescription(Profile_Category.T)]
        [ProfileDescription(Profile_Category.TMP)]
        T,

        /// <summary>
        /// Profil en StdFlats
        /// </summary>
        [ProfileDescription(Face.Null)]
        [ProfileDescription(Face.Web)]
        [ProfileDescription(Profile_Category.StdFlats)]
        StdFlats
    }
}
