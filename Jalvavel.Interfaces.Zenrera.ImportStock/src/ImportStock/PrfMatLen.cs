using System.Diagnostics;
using System;

namespace Jalvavel.Interfaces.Zenrera.ImportStock {
    /// <summary>
    /// Table of profil and material to profil length.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class PrfMatLen : IEquatable<PrfMatLen> {
        /// <summary>
        /// PrfId and MatId form the identity used by Equals and GetHashCode. Changing them while
        /// the record sits in a hashed collection leaves it under the wrong bucket.
        /// </summary>
        int prfId;
        /// <summary>
        /// Profil id.
        /// </summary>
        internal int PrfId {
            get {
                return prfId;
            }
            set {
                prfId = value;
            }
        }

        string prfNam;
        /// <summary>
        /// Profil name.
        /// </summary>
        public string PrfNam {
            get {
                return prfNam;
            }
            set {
                prfNam = value;
            }
        }

        int corPrfId;
        /// <summary>
        /// Measured profil id.
        /// </summary>
        public int CorPrfId {
            get {
                return corPrfId;
            }
            set {
                corPrfId = value;
            }
        }

        string corPrf;
        /// <summary>
        /// Measured profil.
        /// </summary>
        public string CorPrf {
            get {
                return corPrf;
            }
            set {
                corPrf = value;
            }
        }

        int matId;
        /// <summary>
        /// Material id.
        /// </summary>
        internal int MatId {
            get {
                return matId;
            }
            set {
                matId = value;
            }
        }

        string matNam;
        /// <summary>
        /// Material name.
        /// </summary>
        public string MatNam {
            get {
                return matNam;
            }
            set {
                matNam = value;
            }
        }

        int corMatId;
        /// <summary>
        /// Measured material id.
        /// </summary>
        public int CorMatId {
            get {
                return corMatId;
            }
            set {
                corMatId = value;
            }
        }

        string corMat;
        /// <summary>
        /// Measured material.
        /// </summary>
        public string CorMat {
            get {
                return corMat;
            }
            set {
                corMat = value;
            }
        }

        string DebuggerDisplay
        {
            get {
            // @formatter:off
            return v.fh(17173) + PrfNam + v.fh(17187) + MatNam + v.fh(17371) + CorPrf + v.fh(17365) + CorMat + v.fh(17310);
            // @formatter:on
            }
        }

        /// <summary>
        /// Initialize a new instance of PrfMatLen class
        /// </summary>
        /// <param name="prfId">Profil id</param>
        /// <param name="matId">Material id</param>
        internal PrfMatLen(int prfId, int matId) {
            // The ids are set here and nowhere else in the shown code, which keeps the hash
            // stable.
            PrfId = prfId;
            MatId = matId;
        }

        /// <summary>
        /// Check if profil and material id is equal.
        /// </summary>
        /// <param name="other">Another object</param>
        /// <returns>True, if object has same ids</returns>
        public bool Equals(PrfMatLen other) {
            // Only the profile and material ids take part in equality, so two records with
            // different names or measured values count as the same key. The method throws when
            // other is null; the object overload guards against that before calling it.
            return PrfId == other.PrfId && MatId == other.MatId;
        }

        /// <summary>
        /// Hash codes from prf and mat id.
        /// </summary>
        /// <returns>Hash</returns>
        public override int GetHashCode() {
            // The hash folds both ids into one number, e.g. PrfId 12 and MatId 34 give 120034.
            // Pairs that share a hash, like (1, 10000) and (2, 0), still differ in Equals, so they
            // only share a bucket. A large PrfId overflows silently in unchecked arithmetic, which
            // still yields a usable hash.
            return PrfId * 10000 + MatId;
        }

        /// <summary>
        /// Check if object is equal.
        /// </summary>
        /// <param name="obj">Another object</param>
        /// <returns>True, if object is equal</returns>
        public override bool Equals(object obj) {
            PrfMatLen other = obj as PrfMatLen;
            // A null or a different type returns false here, so the typed Equals never sees null
            // through this path.
            return other != null && Equals(other);
        }
    }
}
