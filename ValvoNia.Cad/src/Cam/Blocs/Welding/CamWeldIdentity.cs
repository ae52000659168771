/*
 * Holds a weld's text identifiers (its own ID, number and GUID, the part and assembly it belongs
 * to, and the welded part and assembly) and converts them to and from one comma-separated line
 * tagged with the IDENTITY prefix. Printf writes the prefix and nine text fields. Scanf reads that
 * order back and also accepts a shorter line of seven fields, in which case it keeps the weld
 * number and GUID it already has. Every field starts as empty text, and Equals and GetHashCode use
 * the nine text fields but ignore the prefix.
 */
using System;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs.Welding
{
    public class CamWeldIdentity
    {
        #region Constructeur
        /// <summary>
        /// Because every field starts as empty text, a fresh identity prints as the prefix number
        /// followed by nine commas.
        /// </summary>
        public CamWeldIdentity()
        {
            prefixe = CamWeldType.IDENTITY;

            weldID = "";
            assemblyID = "";
            partID = "";

            weldedAssemblyName = "";
            weldedPartName = "";

            weldedAssemblyID = "";
            weldedPartID = "";

            weldNumber = "";
            weldGUID = "";
        }
        #endregion


        #region Variable
        private CamWeldType prefixe;
        private string weldID;
        private string weldNumber;
        private string weldGUID;

        private string partID;
        private string assemblyID;

        private string weldedPartName;
        private string weldedPartID;

        private string weldedAssemblyName;
        private string weldedAssemblyID;
        #endregion


        #region Accesseur
        public CamWeldType Prefixe
        {
            get { return prefixe; }

            set { prefixe = value; }
        }

        public string WeldID
        {
            get { return weldID; }

            set { weldID = value; }
        }

        public string WeldNumber
        {
            get { return weldNumber; }

            set { weldNumber = value; }
        }

        public string WeldGUID
        {
            get { return weldGUID; }

            set { weldGUID = value; }
        }

        public string PartID
        {
            get { return partID; }

            set { partID = value; }
        }

        public string AssemblyID
        {
            get { return assemblyID; }

            set { assemblyID = value; }
        }

        public string WeldedPartName
        {
            get { return weldedPartName; }

            set { weldedPartName = value; }
        }

        public string WeldedPartID
        {
            get { return weldedPartID; }

            set { weldedPartID = value; }
        }

        public string WeldedAssemblyName
        {
            get { return weldedAssemblyName; }

            set { weldedAssemblyName = value; }
        }

        public string WeldedAssemblyID
        {
            get { return weldedAssemblyID; }

            set { weldedAssemblyID = value; }
        }

        #endregion

        public void Scanf(string buffer)
        {
            string[] result = null;
            char[] split = { ',' };

            // A limit of ten pieces matches Printf's layout of the prefix plus nine fields, and
            // any extra commas are left inside result[9]. More than eight pieces means the line
            // carries the weld number. The GUID is read only when a tenth piece exists.
            result = buffer.Split(split, 10);

            // For example, "<prefix>,W,A,P,N1,I1,N2,I2,7" splits into nine pieces. weldNumber
            // becomes "7" and weldGUID keeps its current value.
            if (result.Length > 8)
            {
                if (result[1] != null)
                {
                    weldID = result[1];
                }

                if (result[2] != null)
                {
                    assemblyID = result[2];
                }

                if (result[3] != null)
                {
                    partID = result[3];
                }

                if (result[4] != null)
                {
                    weldedPartName = result[4];
                }

                if (result[5] != null)
                {
                    weldedPartID = result[5];
                }

                if (result[6] != null)
                {
                    weldedAssemblyName = result[6];
                }

                if (result[7] != null)
                {
                    weldedAssemblyID = result[7];
                }

                if (result[8] != null)
                {
                    weldNumber = result[8];
                }

                if (result.Length > 9 && result[9] != null)
                {
                    weldGUID = result[9];
                }
            }
            else
            {
                // A line of eight pieces, the prefix plus seven fields, fills only the first seven
                // fields and leaves weldNumber and weldGUID unchanged. This branch reads up to
                // result[7], so it needs all eight pieces.
                if (result[1] != null)
                {
                    weldID = result[1];
                }

                if (result[2] != null)
                {
                    assemblyID = result[2];
                }

                if (result[3] != null)
                {
                    partID = result[3];
                }

                if (result[4] != null)
                {
                    weldedPartName = result[4];
                }

                if (result[5] != null)
                {
                    weldedPartID = result[5];
                }

                if (result[6] != null)
                {
                    weldedAssemblyName = result[6];
                }

                if (result[7] != null)
                {
                    weldedAssemblyID = result[7];
                }
            }
        }

        public void Printf(ref string buffer)
        {
            // The field order here must match the indices Scanf reads: ID, assembly, part, welded
            // part name and ID, welded assembly name and ID, number, GUID. A field holding a comma
            // would shift every later field when the line is read back. string.Concat writes a
            // null field as empty text.
            buffer = string.Concat(new string[] 
            {
                Convert.ToInt32(prefixe).ToString(), ",", 
                weldID, ",", 
                assemblyID, ",",
                partID, ",", 
                weldedPartName, ",",
                weldedPartID,",",
                weldedAssemblyName,",",
                weldedAssemblyID,",",
                weldNumber,",", 
                weldGUID 
            });
        }

        public override string ToString()
        {
            string sResult = null;

            //Calcul de la phrase de commande
            Printf(ref sResult);

            return sResult;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CamWeldIdentity bWeldIdentity = obj as CamWeldIdentity;
            if (bWeldIdentity == null)
            {
                return false;
            }

            // Strings are compared with ==, which compares their text. It treats two nulls as
            // equal but null and empty text as different. The prefix is not compared.
            if (weldID == bWeldIdentity.WeldID)
            {
                if (weldNumber == bWeldIdentity.WeldNumber)
                {
                    if (weldGUID == bWeldIdentity.weldGUID)
                    {
                        if (assemblyID == bWeldIdentity.AssemblyID)
                        {
                            if (partID == bWeldIdentity.PartID)
                            {
                                if (weldedPartName == bWeldIdentity.WeldedPartName)
                                {
                                    if (weldedPartID == bWeldIdentity.WeldedPartID)
                                    {
                                        if (weldedAssemblyName == bWeldIdentity.weldedAssemblyName)
                                        {
                                            if (weldedAssemblyID == bWeldIdentity.weldedAssemblyID)
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The nine compared fields are joined with commas and the joined text is hashed, so
            // identities that Equals accepts always hash alike. A null field and an empty field
            // both add nothing to the joined text.
            return string.Concat(new string[]
            {
                weldID, ",",
                weldNumber, ",",
                weldGUID, ",",
                assemblyID, ",",
                partID, ",",
                weldedPartName, ",",
                weldedPartID, ",",
                weldedAssemblyName, ",",
                weldedAssemblyID
            }).GetHashCode();
        }
    }


}
