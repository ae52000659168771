/*
 * Describes the ResourceEvent table for the generic Table base: SetDescription supplies the table
 * name, the REV_ID key and the column lists, FindREV_NAM searches the loaded rows by name, and
 * saving goes to ResourceEvent_Factory.Save.
 */
using System;

namespace NormeLin.Plm.WorkResource.ResourceEvent
{
    public class ResourceEvent_Table : Table<ResourceEvent_Row>
    {
        #region Constructor 


        /// <summary>
        /// Constructeur de la classe ResourceEvent 
        /// </summary>
        /// <param name="dt">Une table project drive</param>
		public ResourceEvent_Table(SP_DataTable dt) : base(dt) { }


        public ResourceEvent_Table() : base() { }
        #endregion

        #region Method


        /// <summary>
        /// Scans the rows in order and returns the first whose REV_NAM, converted to text and
        /// trimmed, equals the trimmed argument, so " Foo " matches "Foo"; it returns null when
        /// nothing matches, and a null argument throws at Trim.
        /// </summary>
        public ResourceEvent_Row FindREV_NAM(string REV_NAM)
        {
            foreach (ResourceEvent_Row item in this)
            {
                if (item.REV_NAM.ToString().Trim() == REV_NAM.Trim())
                    return item;
            }

            return null;
        }

        protected override void SetDescription()
        {
            // table ResourceEvent 
            this.nomTable = "RessourceEvent";

            this.CreateKey(new string[] { "REV_ID" });
            this.sChampId = "REV_ID";

            this.CreateStandardColumn(new string[] { "REV_START_DATE", "REV_END_DATE", "REV_COMMENT", "REV_RCC_ID" });

            this.CreateColumn(new string[] { "REV_ID", "REV_ID", "REV_RSC_ID", "REV_RSC_ID", 
                 "REV_NAM", "REV_NAM", "REV_START_TIME" });

        }

        protected override void GoFactorySave()
        {
            ResourceEvent_Factory.Save(this);
        }
        #endregion
    }
}
