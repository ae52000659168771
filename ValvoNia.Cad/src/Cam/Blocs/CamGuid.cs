/*
 * Parses and writes a comma-separated record holding two identifier strings, a block type and a
 * 4x4 matrix, through the Scanf/Printf pair overridden from CamBase. Scanf splits the record, maps
 * the type text to CamGuidType and, for any known type, fills the matrix through
 * DeSerialisationMatrice. Printf rebuilds the record and writes the matrix with
 * SerialisationMatrice. Equality and hashing use the two strings and the type only, so the matrix
 * and NewPart do not affect them.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamGuid : CamBase
    {
        private String guidAssemblage;
        private String guidPart;
        private CamGuidType type;
        private Matrix matrice;

        #region accesseur
        public String GUIDAssemblage
        {
            get { return guidAssemblage; }
            set { guidAssemblage = value; }
        }
        public String GUIDPart
        {
            get { return guidPart; }
            set { guidPart = value; }
        }
        public CamGuidType Type
        {
            get { return type; }
            set { type = value; }
        }
        public Matrix Matrice
        {
            get { return matrice; }
            set { matrice = value; }
        }

        /// <summary>
        /// Set only by Scanf, and true only when the type field reads exactly "NewPart"; Printf
        /// writes such a record back as "PART", so the flag does not survive a write and reread.
        /// </summary>
        private bool newPart = false;
        public bool NewPart
        {
            get => newPart;
        }
        #endregion


        #region constructeur
        public CamGuid()
        {
        }

        public CamGuid(String buffer)
        {
            Scanf(buffer);
        }

        #endregion
        public override void Scanf(String buffer)
        {
            // At most four parts are produced, so any commas after the third one stay inside the
            // matrix text; a record with fewer than three fields throws IndexOutOfRangeException
            // when the missing part is indexed.
            String[] sp = buffer.Split(new char[] { ',' }, 4);

            guidAssemblage = sp[0].Trim();
            guidPart = sp[1].Trim();

            // type du bloc
            String part = sp[2].Trim();
            if (part == "ASSEMBLY")
                type = CamGuidType.Assembly;
            else if (part == "NewPart" || part == "PART")
                type = CamGuidType.Part;
            else if (part == "IMPORT")
                type = CamGuidType.Import;
            else
                type = CamGuidType.NotSet;

            if (sp[2].Trim() == "NewPart")
                newPart = true;
            else
                newPart = false;

            // For NotSet the fourth field is never read and matrice keeps its previous value; for
            // any other type a missing fourth field throws.
            if (type != CamGuidType.NotSet)
                DeSerialisationMatrice(sp[3].Trim());
        }

        /// <summary>
        /// Records are written comma separated, as Scanf expects.
        /// </summary>
        public override void Printf(ref String buffer)
        {
            switch (type)
            {
                case CamGuidType.Assembly:
                    buffer = String.Format("{0},{1},{2},{3}", guidAssemblage, guidPart, "ASSEMBLY", SerialisationMatrice(matrice));
                    break;
                case CamGuidType.Part:
                    buffer = String.Format("{0},{1},{2},{3}", guidAssemblage, guidPart, "PART", SerialisationMatrice(matrice));
                    break;
                case CamGuidType.Import:
                    buffer = String.Format("{0},{1},{2},{3}", guidAssemblage, guidPart, "IMPORT", SerialisationMatrice(matrice));
                    break;
                case CamGuidType.NotSet:
                    // NotSet writes empty type and matrix fields.
                    buffer = String.Format("{0},{1},{2},{3}", guidAssemblage, guidPart, "", "");
                    break;
                // Not reached for the four named values; buffer is then left as passed in.
                default:
                    break;
            }
        }

        public override String ToString()
        {
            String buf = String.Empty;
            Printf(ref buf);
            return buf;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else
            {
                CamGuid camGuid = obj as CamGuid;
                if (camGuid == null)
                {
                    return false;
                }
                if (guidAssemblage != camGuid.GUIDAssemblage) return false;
                if (guidPart != camGuid.GUIDPart) return false;
                if (type != camGuid.Type) return false;

                return true;
            }
        }

        /// <summary>
        /// The hash combines the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplying the part hash by 31 means swapping the assemblage and part strings does
            // not simply give the same hash; null strings count as 0, matching Equals where two
            // nulls compare equal.
            return (guidAssemblage?.GetHashCode() ?? 0) ^ ((guidPart?.GetHashCode() ?? 0) * 31) ^ type.GetHashCode();
        }

        private void DeSerialisationMatrice(String buffer)
        {
            // A fresh matrix is created on each call, so no cell is carried over from the previous
            // matrice.
            matrice = new Matrix(4, 4);

            // Scanf trims the field first, so the trailing space written by SerialisationMatrice
            // yields no extra empty token.
            String[] splits = buffer.Split(' ');

            int it = 0, jt = 0;

            String valeur = String.Empty;
            for (int i = 0; i < splits.Length; i++)
            {
                // get valeur
                valeur = splits[i];

                // Tokens fill row by row: jt counts columns and wraps at 4 into the next row, so
                // the token at index 5 lands in row 1, column 1.
                matrice.Values[it, jt] = valeur.StringToDouble();
                jt++;
                if (jt == 4)
                {
                    jt = 0;
                    it++;
                }
            }
        }

        private String SerialisationMatrice(Matrix matrice)
        {
            String buffer = String.Empty;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    buffer += matrice.Values[i, j].ToString("0.0000000000000000000000") + " ";
            return buffer;
        }

    }
}
