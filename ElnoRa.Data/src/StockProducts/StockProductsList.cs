/*
 * Keeps an editable set of stock products: one table of product rows and one list of material ids,
 * with a table of profiles used to describe new rows. The constructor loads the product table
 * first, then resets the material list, then loads the profiles. Rows are added one profile and
 * material pair at a time and are found again with filter strings on PRF_ID and MAT_ID. Removing a
 * material also removes its rows. Changes are reported through events.
 */
using NormeLin;
using ValvoNia.Base.Extensions;
namespace ElnoRa.Data.StockProducts
{
    public class StockProductsList
    {
        /// <summary>
        /// Material ids without repeats, as long as they are added through AddMaterial. The list is
        /// replaced, not cleared, by LoadMatIds.
        /// </summary>
        private System.Collections.Generic.List<int> _materials;
        private NormeLin.Base.Product.Product_Table _stockProducts;
        /// <summary>
        /// Read by AddStockProduct to copy a profile's name and category onto each new product row.
        /// </summary>
        private NormeLin.Base.Profile.Profile_Table _profiles;
        public StockProductsList()
        {
            _stockProducts = NormeLin.Base.Product.Product_Factory.GetStockProducts();
            LoadMatIds();
            _profiles = NormeLin.Base.Profile.Profile_Factory.GetNotAuto(null);
        }

        #region events
        /// <summary>
        /// Raises Cleared and then HasChanged, so HasChanged subscribers hear of a clear as well.
        /// </summary>
        private void OnCleared()
        {
            if (this.Cleared != null)
            {
                this.Cleared(this, new System.EventArgs());
            }

            OnHasChanged();
        }

        private void OnHasChanged()
        {
            if (this.HasChanged != null)
            {
                this.HasChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Unlike the selection and clear helpers, this does not raise HasChanged.
        /// </summary>
        private void OnMaterialAdded(object sender, int matId)
        {
            if (this.MaterialAdded != null)
            {
                this.MaterialAdded(sender, matId);
            }
        }

        private void OnMaterialDeleted(object sender, int matId)
        {
            if (this.MaterialDeleted != null)
            {
                this.MaterialDeleted(sender, matId);
            }
        }

        /// <summary>
        /// Raises SelectionAdded first and HasChanged second.
        /// </summary>
        private void OnSelectionAdded(object sender, int prfId, int matId)
        {
            if (this.SelectionAdded != null)
            {
                this.SelectionAdded(sender, prfId, matId);
            }

            OnHasChanged();
        }
        #endregion events

        #region public properties
        public NormeLin.Base.Profile.Profile_Table ProfileTable
        {
            get
            {
                return _profiles;
            }
        }
        #endregion public properties
        public event System.EventHandler Cleared;
        public event System.EventHandler HasChanged;
        public NormeLin.Base.Product.Product_Table StockProductsTable
        {
            get
            {
                return _stockProducts;
            }
        }

        public System.Collections.Generic.List<int> MaterialIds
        {
            get
            {
                return _materials;
            }
        }

        /// <summary>
        /// Raised when a material is added
        /// </summary>
        public event MaterialEventHandler MaterialAdded;

        /// <summary>
        /// Raised when a material is deleted
        /// </summary>
        public event MaterialEventHandler MaterialDeleted;

        /// <summary>
        /// Raised when a selection is toggled
        /// </summary>
        public event SelectionEventHandler SelectionAdded;

        /// <summary>
        /// Sets _materials to a new empty list, so a list fetched earlier through MaterialIds keeps
        /// its old contents.
        /// </summary>
        public void LoadMatIds()
        {
            _materials = new System.Collections.Generic.List<int>();
            if (_stockProducts != null && _stockProducts.Count > 0)
            {
                foreach (NormeLin.Base.Product.Product_Row sp in _stockProducts)
                {
                }
            }
        }

        /// <summary>
        /// Adding an id that is already present does nothing and raises no event.
        /// </summary>
        public void AddMaterial(int matId)
        {
            if (!_materials.Contains(matId))
            {
                _materials.Add(matId);
                OnMaterialAdded(this, matId);
            }
        }

        /// <summary>
        /// Rows for the material are removed from the table before the id leaves the list, and
        /// MaterialDeleted is raised last.
        /// </summary>
        public void RemoveMaterial(int matId)
        {
            if (_materials.Contains(matId))
            {
                RemoveStockProduct(matId);
                _materials.Remove(matId);
                OnMaterialDeleted(this, matId);
            }
        }

        /// <summary>
        /// Builds a row on the stock table's schema, fills it from the profile found by prfId, then
        /// passes it to NewRow. For example, profile name "P1" and matName "Steel" give PRD_NAME
        /// and PRD_CODE "P1 Steel".
        /// </summary>
        public void AddStockProduct(int prfId, int matId, System.String matName)
        {
            NormeLin.Base.Product.Product_Row newSproduct;
            NormeLin.Base.Profile.Profile_Row pr = ProfileTable.FindPrimaryKey(prfId);
            newSproduct = new NormeLin.Base.Product.Product_Row(_stockProducts.GetTable());
            newSproduct["PRF_ID"] = prfId;
            newSproduct["MAT_ID"] = matId;
            newSproduct.PRD_NAME = System.String.Format("{0} {1}", pr.PRF_NAM, matName);
            newSproduct.PRD_CODE = newSproduct.PRD_NAME;
            newSproduct.PRF_NAM = pr.PRF_NAM;
            newSproduct.PRF_CAT = pr.PRF_CAT.ToString();
            newSproduct.MAT_NAM = matName;
            // The category is compared as text with enum names. T, ZED and SH give FAM_DIM_COUNT
            // 2, and every other category gives 1.
            if (ValvoNia.Base.Enums.Profile_Category.T.ToString() != newSproduct.PRF_CAT.ToString() &&
              ValvoNia.Base.Enums.Profile_Category.ZED.ToString() != newSproduct.PRF_CAT.ToString() &&
              ValvoNia.Base.Enums.Profile_Category.SH.ToString() != newSproduct.PRF_CAT.ToString())
            {
                newSproduct.FAM_DIM_COUNT = 1;
            }
            else
            {
                newSproduct.FAM_DIM_COUNT = 2;
            }
            _stockProducts.NewRow(newSproduct);
        }

        /// <summary>
        /// Removes every row of the material, whatever its profile, such as the rows matched by
        /// "MAT_ID = 5" for matId 5. The loop walks the array returned by SelectDataRows rather
        /// than the table itself.
        /// </summary>
        public void RemoveStockProduct(int matId)
        {
            int i;
            System.Data.DataRow[] items = _stockProducts.SelectDataRows(System.String.Format("MAT_ID = {0}", matId));
            if (items != null)
            {
                if (items.Length > 0)
                {
                    System.Data.DataRow[] dataRows = items;
                    for (i = 0; i < dataRows.Length; i++)
                    {
                        System.Data.DataRow row = dataRows[i];
                        _stockProducts.Remove(row.ToSpRow<NormeLin.Base.Product.Product_Row>());
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the rows that match both ids, for example "PRF_ID = 3 AND MAT_ID = 5".
        /// </summary>
        public void RemoveStockProduct(int prfId, int matId)
        {
            int i;
            System.Data.DataRow[] items = _stockProducts.SelectDataRows(System.String.Format("PRF_ID = {0} AND MAT_ID = {1}", prfId, matId));
            if (items.Length > 0)
            {
                System.Data.DataRow[] dataRows = items;
                for (i = 0; i < dataRows.Length; i++)
                {
                    System.Data.DataRow row = dataRows[i];
                    _stockProducts.Remove(row.ToSpRow<NormeLin.Base.Product.Product_Row>());
                }
            }
        }

        /// <summary>
        /// Writes the same treatment id and name onto every row that matches the profile and
        /// material pair. Rows that already have a treatment are overwritten.
        /// </summary>
        public void AddTreatment(int prfId, int matId, int trtId, string trtName)
        {
            int i;
            System.Data.DataRow[] items = _stockProducts.SelectDataRows(System.String.Format("PRF_ID = {0} AND MAT_ID = {1}", prfId, matId));
            if (items != null)
            {
                if (items.Length > 0)
                {
                    System.Data.DataRow[] dataRows = items;
                    for (i = 0; i < dataRows.Length; i++)
                    {
                        System.Data.DataRow row = dataRows[i];
                        row.ToSpRow<NormeLin.Base.Product.Product_Row>().TRT_ID = trtId;
                        row.ToSpRow<NormeLin.Base.Product.Product_Row>().TRT_NOM = trtName;
                    }
                }
            }
        }

        /// <summary>
        /// When trtIds is null, TRT_ID is set to DBNull on every matching row. Otherwise only rows
        /// whose TRT_ID, read through ToInt32(0), is missing from trtIds are cleared, so listed
        /// treatments stay. TRT_NOM is not changed.
        /// </summary>
        public void RemoveTreatments(int prfId, int matId, System.Collections.Generic.List<int> trtIds = null)
        {
            int i;
            System.Data.DataRow[] items = _stockProducts.SelectDataRows(System.String.Format("PRF_ID = {0} AND MAT_ID = {1}", prfId, matId));
            if (items != null)
            {
                if (items.Length > 0)
                {
                    System.Data.DataRow[] dataRows = items;
                    for (i = 0; i < dataRows.Length; i++)
                    {
                        System.Data.DataRow row = dataRows[i];
                        NormeLin.Base.Product.Product_Row sRow = row.ToSpRow<NormeLin.Base.Product.Product_Row>();

                        if ((trtIds == null) || (!trtIds.Contains(sRow.TRT_ID.ToInt32(0))))
                            sRow.TRT_ID = System.DBNull.Value;
                    }
                }
            }
        }

        public System.Collections.Generic.List<NormeLin.Base.Product.Product_Row> GetStockProductsList(int prfId, int matId)
        {
            return null;
        }

        /// <summary>
        /// Encodes the pair as 0 when no rows are returned, 1 when rows exist, and 3 when the first
        /// row also has a TRT_ID. Only the first row is checked for a treatment.
        /// </summary>
        public int GetSelectionValue(int prfId, int matId)
        {
            int result = 0;
            System.Collections.Generic.List<NormeLin.Base.Product.Product_Row> stockProducts = GetStockProductsList(prfId, matId);
            if (stockProducts != null)
            {
                if (stockProducts.Count > 0)
                {
                    result = 1;
                    if (!stockProducts[0].TRT_ID.IsNullOrDbNull())
                    {
                        result = 3;
                    }
                }
            }
            return result;
        }

        public System.Collections.Generic.List<System.Tuple<int, string>> GetTreatments(int prfId, int matId)
        {
            return null;
        }

        /// <summary>
        /// Signature used by MaterialAdded and MaterialDeleted, which carry the affected material
        /// id.
        /// </summary>
        public delegate void MaterialEventHandler(object sender, int matId);
        /// <summary>
        /// Signature used by SelectionAdded, which carries the profile and material pair.
        /// </summary>
        public delegate void SelectionEventHandler(object sender, int prfId, int matId);
    }
}
