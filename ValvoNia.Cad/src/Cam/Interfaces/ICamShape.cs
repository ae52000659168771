using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam.Interfaces {

    /// <summary>
    /// Contient les information d'un profil pour le legend
    /// </summary>
    public interface ICamShape {

        /// <summary>
        /// Getteur: Le Longueur du profil developpé
        /// </summary>
        double Length { get; }

        /// <summary>
        /// Getteur: La categorie du profil
        /// </summary>
        Profile_Category Category {
            // Category selects which profile family these dimensions describe.
            get;
        }

        /// <summary>
        /// Getteur: 200
        /// </summary>
        double A {
            // The summary gives 200 as a sample value for A.
            get;
        }

        /// <summary>
        /// Getteur: 100
        /// </summary>
        double B {
            // The summary gives 100 as a sample value for B.
            get;
        }

        /// <summary>
        /// Getteur: 4.5
        /// </summary>
        double E {
            // The summary gives 4.5 as a sample value for E.
            get;
        }

        /// <summary>
        /// Getteur: 6.0
        /// </summary>
        double H {
            // The summary gives 6.0 as a sample value for H.
            get;
        }
    }

}
