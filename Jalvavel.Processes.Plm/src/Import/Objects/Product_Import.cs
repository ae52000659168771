/*
 * Gathers a product's key and descriptive fields from one of two sources, a CCam header through
 * SetWithCam or a 3D Product through SetWithCam3D, then either writes them into a Product_Row with
 * SetInRow or turns them into a Base_Key using the same text key that Product_Strict builds. The
 * two sources fill different fields: the CCam path sets PRD_DIM but only PRD_SPEC1 and PRD_SPEC2,
 * while the 3D path sets all five spec fields. Neither source sets FFAM_ID or TRT_ID, which are
 * public fields that SetInRow copies only when positive. Equality uses the six name, code, class,
 * treatment, norm and family strings.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base.Product;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    [DebuggerDisplay("PRD_NAME={this.PRD_NAME}, PRD_CODE={this.PRD_CODE}, PRD_CLA={this.PRD_CLA}, PRD_NRM={this.PRD_NRM}, PRD_FAM={this.PRD_FAM}, PRD_TRT={this.PRD_TRT}")]
    public class Product_Import : System.IEquatable<Product_Import>
    {
        public string PRD_NAME;
        public string PRD_CODE;
        public string PRD_CLA;
        public string PRD_TRT;
        public string PRD_NRM;
        public string PRD_FAM;
        public string PRD_SPEC1;
        public string PRD_SPEC2;
        public string PRD_SPEC3;
        public string PRD_SPEC4;
        public string PRD_SPEC5;
        public string PRD_PDS;
        public string PRD_DIM;
        public int BOO_FAM;
        public int FFAM_ID;
        public int TRT_ID;

        public Product_Import(string prdName)
        {
            PRD_NAME = prdName;
        }

        public void SetWithCam(CCam cam)
        {
            PRD_CODE = cam.ReadHead("5170002", 31);
            PRD_FAM = cam.ReadHead("8110001").Trim();
            PRD_NRM = cam.ReadHead("5180002").Trim();
            PRD_DIM = cam.ReadHead("8130003");
            PRD_PDS = cam.ReadHead("8120002");
            PRD_CLA = cam.ReadHead("4010002", 31);
            PRD_TRT = cam.ReadHead("7010002", 31, true);
            PRD_SPEC1 = cam.ReadHead("8140001");
            PRD_SPEC2 = cam.ReadHead("8150001");
            // BOO_FAM is only ever raised to 1 here and never reset, so it stays 1 if a later call
            // reads an empty family.
            if (PRD_FAM != string.Empty)
            {
                BOO_FAM = 1;
            }
            // When this header is non-empty, the weight text is divided by 100 and the norm is
            // re-read from one of two other headers. For example, PRD_PDS "250" becomes "2.5", and
            // text that does not parse leaves result at 0, so PRD_PDS becomes "0".
            if (!string.IsNullOrEmpty(cam.ReadHead("2010002")))
            {
                double.TryParse(PRD_PDS, out var result);
                PRD_PDS = (result / 100).ToString();
                // BOO_FAM was set from PRD_FAM just above, so whether a family is present decides
                // which header supplies the norm.
                if (BOO_FAM == 1)
                {
                    PRD_NRM = cam.ReadHead("8030002").Trim();
                }
                else
                {
                    PRD_NRM = cam.ReadHead("8030001").Trim();
                }
            }
        }

        public void SetWithCam3D(Product product)
        {
            PRD_CODE = product.Code;
            PRD_CLA = product.ProductClass;
            PRD_TRT = product.GetTreatment()?.Name;
            PRD_NRM = product.Norm;
            PRD_FAM = product.GetProductFamily()?.Name;
            PRD_SPEC4 = product.Spec4;
            PRD_SPEC1 = product.Spec1;
            PRD_SPEC3 = product.Spec3;
            PRD_SPEC5 = product.Spec5;
            PRD_SPEC2 = product.Spec2;
            if (PRD_FAM != string.Empty)
            {
                BOO_FAM = 1;
            }
            // N4 gives four decimals with group separators in the current culture, so 1234.5
            // becomes "1,234.5000" under en-US, which double.TryParse in SetInRow reads back
            // because its default style allows thousands separators.
            PRD_PDS = product.Weight.ToString("N4");
        }

        public void SetInRow(Product_Row productRow)
        {
            productRow.PRD_CODE = PRD_CODE;
            productRow.PRD_NAME = PRD_NAME;
            // An empty or null class or norm is stored as DBNull so the column holds a database
            // null rather than an empty string.
            if (string.IsNullOrEmpty(PRD_CLA))
            {
                productRow.PRD_CLA = System.DBNull.Value;
            }
            else
            {
                productRow.PRD_CLA = PRD_CLA;
            }
            productRow.TRT_NOM = PRD_TRT;
            if (string.IsNullOrEmpty(PRD_NRM))
            {
                productRow.PRD_NRM = System.DBNull.Value;
            }
            else
            {
                productRow.PRD_NRM = PRD_NRM;
            }
            // Each non-empty spec goes through SP_Substring with a length argument of 16 for
            // PRD_SPEC1 and 8 for the others, so the row's columns get these bounded values.
            if (PRD_SPEC1 != string.Empty)
            {
                productRow.PRD_SPEC1 = StringFunctions.SP_Substring(PRD_SPEC1, 0, 16);
            }
            if (PRD_SPEC2 != string.Empty)
            {
                productRow.PRD_SPEC2 = StringFunctions.SP_Substring(PRD_SPEC2, 0, 8);
            }
            if (PRD_SPEC3 != string.Empty)
            {
                productRow.PRD_SPEC3 = StringFunctions.SP_Substring(PRD_SPEC3, 0, 8);
            }
            if (PRD_SPEC4 != string.Empty)
            {
                productRow.PRD_SPEC4 = StringFunctions.SP_Substring(PRD_SPEC4, 0, 8);
            }
            if (PRD_SPEC5 != string.Empty)
            {
                productRow.PRD_SPEC5 = StringFunctions.SP_Substring(PRD_SPEC5, 0, 8);
            }
            // The weight is written only when it parses to a value above zero, so zero, negative
            // or unparseable text leaves the row's existing weight as it is.
            if (PRD_PDS != string.Empty)
            {
                double result = 0.0;
                double.TryParse(PRD_PDS, out result);
                if (result > 0.0)
                {
                    productRow.PRD_UNI_WEIGHT = result;
                }
            }
            // Zero, the default for an id nobody assigned, leaves the row's FFAM_ID and TRT_ID
            // untouched.
            if (FFAM_ID > 0)
            {
                productRow.FFAM_ID = FFAM_ID;
            }
            if (TRT_ID > 0)
            {
                productRow.TRT_ID = TRT_ID;
            }
        }

        /// <summary>
        /// The ids come from the arguments rather than the TRT_ID and FFAM_ID fields, and are
        /// passed to ToStringBaseKey in the order famId, trtId, the reverse of this method's own
        /// parameter order.
        /// </summary>
        public Base_Key ToBaseKey(int trtId, int famId, int prdId = 0)
        {
            return new Base_Key(Product_Strict.ToStringBaseKey(PRD_NAME, PRD_CODE, PRD_CLA, PRD_NRM, famId, trtId), prdId);
        }

        /// <summary>
        /// Spec, weight, dimension and id fields are left out, so products differing only in those
        /// compare equal.
        /// </summary>
        public bool Equals(Product_Import prdimp)
        {
            return PRD_NAME == prdimp.PRD_NAME && PRD_CODE == prdimp.PRD_CODE && PRD_CLA == prdimp.PRD_CLA && PRD_TRT == prdimp.PRD_TRT && PRD_NRM == prdimp.PRD_NRM && PRD_FAM == prdimp.PRD_FAM;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
