/*
 * Wraps a Product_Import and exposes its key fields through properties that read and write the
 * wrapped object directly, so a change made through a Product_Strict shows up in that
 * Product_Import and in any other wrapper of it. Only PRD_ID lives on the wrapper itself.
 * ToStringBaseKey builds the text key used both by ToBaseKey here and by Product_Import.ToBaseKey,
 * so both produce the same key for the same values. Equality compares PRD_NAME alone.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Product;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    [DebuggerDisplay("{this.ToBaseKey()} => PRD_ID={this.PRD_ID}")]
    public class Product_Strict : IProductKey
    {
        public const string BaseKeySeparator = "¤";

        /// <summary>
        /// Held on the wrapper rather than on Product_Import, so two wrappers of the same import
        /// can carry different ids.
        /// </summary>
        private object prdId;

        private Product_Import productImport;

        /// <summary>
        /// Every delegating property dereferences ProductImport, so a wrapper built with null
        /// throws NullReferenceException on first access.
        /// </summary>
        public string PRD_NAME
        {
            get
            {
                return ProductImport.PRD_NAME;
            }
            set
            {
                ProductImport.PRD_NAME = value;
            }
        }

        public string PRD_CLA
        {
            get
            {
                return ProductImport.PRD_CLA;
            }
            set
            {
                ProductImport.PRD_CLA = value;
            }
        }

        public string PRD_NRM
        {
            get
            {
                return ProductImport.PRD_NRM;
            }
            set
            {
                ProductImport.PRD_NRM = value;
            }
        }

        public string PRD_CODE
        {
            get
            {
                return ProductImport.PRD_CODE;
            }
            set
            {
                ProductImport.PRD_CODE = value;
            }
        }

        public string PRD_TRT
        {
            get
            {
                return ProductImport.PRD_TRT;
            }
            set
            {
                ProductImport.PRD_TRT = value;
            }
        }

        public string PRD_FAM
        {
            get
            {
                return ProductImport.PRD_FAM;
            }
            set
            {
                ProductImport.PRD_FAM = value;
            }
        }

        public object PRD_ID
        {
            get
            {
                return prdId;
            }
            set
            {
                prdId = value;
            }
        }

        public int TRT_ID
        {
            get
            {
                return ProductImport.TRT_ID;
            }
            set
            {
                ProductImport.TRT_ID = value;
            }
        }

        public int FFAM_ID
        {
            get
            {
                return ProductImport.FFAM_ID;
            }
            set
            {
                ProductImport.FFAM_ID = value;
            }
        }

        public Product_Import ProductImport
        {
            get
            {
                return productImport;
            }
            // Only the constructor assigns this, so a wrapper stays bound to one import for its
            // whole life.
            private set
            {
                productImport = value;
            }
        }

        /// <summary>
        /// The IProductKey members are read-only aliases of the properties above, so they reflect
        /// the wrapped import's current values.
        /// </summary>
        public int FuncFamId => FFAM_ID;

        public string Class => PRD_CLA;

        public string Code => PRD_CODE;

        public string Name => PRD_NAME;

        public string Norm => PRD_NRM;

        public int TreatmentId => TRT_ID;

        public Product_Strict(Product_Import productImp)
        {
            ProductImport = productImp;
        }

        public string ToBaseKey()
        {
            return ToStringBaseKey(PRD_NAME, PRD_CODE, PRD_CLA, PRD_NRM, FFAM_ID, TRT_ID);
        }

        /// <summary>
        /// Joins name, code, class and norm with the ¤ separator, then the family id and the
        /// treatment id, each id only when positive. A missing family is written as "0", but a
        /// missing treatment is written as an empty string. For example, "A","B","C","D" with famId
        /// 0 and trtId 7 gives "A¤B¤C¤D¤0¤7", while famId 3 and trtId 0 gives "A¤B¤C¤D¤3¤" with a
        /// trailing separator.
        /// </summary>
        public static string ToStringBaseKey(string productName, string productCode, string productClass, string productNorm, int famId, int trtId)
        {
            List<string> list = new List<string>();
            list.Add(productName.ToStringValue(string.Empty));
            list.Add(productCode.ToStringValue(string.Empty));
            list.Add(productClass.ToStringValue(string.Empty));
            list.Add(productNorm.ToStringValue(string.Empty));
            if (famId > 0)
            {
                list.Add(famId.ToString());
            }
            else
            {
                list.Add("0");
            }
            if (trtId > 0)
            {
                list.Add(trtId.ToString());
            }
            else
            {
                list.Add("");
            }
            // Left(128) caps the key at 128 characters, so two long keys that share their first
            // 128 characters become the same key.
            return string.Join("¤", list).ToTrim().Left(128);
        }

        /// <summary>
        /// Two wrappers with the same PRD_NAME count as equal even if their code, class, norm or
        /// ids differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            Product_Strict product_Strict = (Product_Strict)obj;
            return PRD_NAME == product_Strict.PRD_NAME;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
