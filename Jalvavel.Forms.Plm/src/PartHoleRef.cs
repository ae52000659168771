/*
 * Builds a per-plane summary of a part's reference holes from exactly four data rows.
 * GetPerRefResult reads each row's reference field and plane field, maps the reference to a
 * PercageRef size, and stores that size with a presence flag for the plane the row names (web, top
 * flange, bottom flange or back web). The result is returned as a PartHoleRef whose values can
 * only be read through get-only properties.
 */
using System;
using System.Linq;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam.Blocs;

namespace Jalvavel.Forms.Plm
{
    class PartHoleRef
    {

        #region Fields

        /// <summary>
        /// These defaults of Undefined and false stay in place for any plane that no row names, and
        /// for every plane when the parameterless constructor is used.
        /// </summary>
        private PercageRef webRef = PercageRef.Undefined;
        private PercageRef topFlangeRef = PercageRef.Undefined;
        private PercageRef bottomFlangeRef = PercageRef.Undefined;
        private PercageRef backWebRef = PercageRef.Undefined;
        private Boolean haveWebHole = false;
        private Boolean haveTopFlangeHole = false;
        private Boolean haveBottomFlangeHole = false;
        private Boolean haveBackWebHole = false;

        #endregion

        #region Properties

        public PercageRef WebRef { get { return webRef; } }
        public PercageRef TopFlangeRef { get { return topFlangeRef; } }
        public PercageRef BottomFlangeRef { get { return bottomFlangeRef; } }
        public PercageRef BackWebRef { get { return backWebRef; } }
        public bool HaveWebHole { get { return haveWebHole;  } }
        public bool HaveTopFlangeHole { get { return haveTopFlangeHole; } }
        public bool HaveBottomFlangeHole { get { return haveBottomFlangeHole; } }
        public bool HaveBackWebHole { get { return haveBackWebHole; } }

        #endregion

        #region Contructors

        public PartHoleRef() { }

        /// <summary>
        /// The four references come first and the four flags follow, both in web, top flange,
        /// bottom flange, back web order; the assignment order inside has no effect.
        /// </summary>
        public PartHoleRef(PercageRef webRef, PercageRef topFlangeRef, PercageRef bottomFlangeRef, PercageRef backWebRef, Boolean haveWebHole, Boolean haveTopFlangeHole, Boolean haveBottomFlangeHole, Boolean haveBackWebHole)
        {
            this.webRef = webRef;
            this.backWebRef = backWebRef;
            this.topFlangeRef = topFlangeRef;
            this.bottomFlangeRef = bottomFlangeRef;
            this.haveWebHole = haveWebHole;
            this.haveBackWebHole = haveBackWebHole;
            this.haveTopFlangeHole = haveTopFlangeHole;
            this.haveBottomFlangeHole = haveBottomFlangeHole;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Vérifie les trous de références d'une pièces et indique si un trou est présent sur la plane ou la pièces.
        /// Calcul également le trous de perçage a manager pour la nomenclature.
        /// </summary>
        public static PartHoleRef GetPerRefResult(DataRow[] holeRefList)
        {
            // Any other row count, including zero, throws ArgumentException with the parameter
            // name as its message; a null array throws NullReferenceException on Length.
            if (holeRefList.Length != 4)
            {
                throw new ArgumentException(nameof(holeRefList));
            }

            PercageRef webRef = PercageRef.Undefined, topFlangeRef = PercageRef.Undefined, bottomFlangeRef = PercageRef.Undefined, backWebRef = PercageRef.Undefined;
            bool webIsRef = false, topIsRef = false, bottomIsRef = false, backIsRef = false;

            foreach (DataRow refHoleRow in holeRefList)
            {
                PercageRef percageRef = PercageRef.Undefined;
                bool isRef = false;

                // The flag becomes true whenever the field holds any value, so a row set to No
                // yields isRef true with an Undefined size.
                if(!refHoleRow[TableExtensions.PER_REF_FIELD].IsNullOrDbNull())
                {
                    isRef = true;
                    PartHoleReference holeRef = refHoleRow[TableExtensions.PER_REF_FIELD].ToEnumType<PartHoleReference>();

                    // A reference value outside these four cases leaves percageRef at Undefined.
                    switch (holeRef)
                    {
                        case PartHoleReference.No:
                            percageRef = PercageRef.Undefined;
                            break;
                        case PartHoleReference.M12:
                            percageRef = PercageRef.M12;
                            break;
                        case PartHoleReference.M20:
                            percageRef = PercageRef.M20;
                            break;
                        case PartHoleReference.M16:
                            percageRef = PercageRef.M16;
                            break;
                    }
                }

                // A plane that resolves to All, or to any value not listed below, matches no case,
                // so that row changes nothing.
                PartPlane plane = refHoleRow[TableExtensions.PER_PLANE_FIELD].ToEnumType<PartPlane>(PartPlane.All);

                // If two rows name the same plane, the later row overwrites the earlier one. Four
                // rows therefore do not guarantee that all four planes get set.
                switch (plane)
                {
                    case PartPlane.Web:
                        webRef = percageRef;
                        webIsRef = isRef;
                        break;
                    case PartPlane.TopFlange:
                        topFlangeRef = percageRef;
                        topIsRef = isRef;
                        break;
                    case PartPlane.BackWeb:
                        backWebRef = percageRef;
                        backIsRef = isRef;
                        break;
                    case PartPlane.BottomFlange:
                        bottomFlangeRef = percageRef;
                        bottomIsRef = isRef;
                        break;
                }
            }
            // The flags are passed in the same order as the references, matching the constructor's
            // parameters.
            return new PartHoleRef(webRef, topFlangeRef, bottomFlangeRef, backWebRef, webIsRef,topIsRef,bottomIsRef,backIsRef);
        }
        #endregion

    }
}
