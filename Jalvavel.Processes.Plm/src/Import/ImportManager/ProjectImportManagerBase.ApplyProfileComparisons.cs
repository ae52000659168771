/*
 * Imports products, employees, project and assembly categories and project types into their
 * tables, and applies profile comparison results to profileTable. Each import step loads the
 * existing rows, looks up every imported item by its key, creates rows for the missing ones and
 * adds a Base_Key per item to a shared key list. The key's ID is the database ID, or 0 for a new
 * row. After the save, keys still at 0 are looked up again in the saved table to get their ID.
 * Every step opens with BeginStep, raises Import_FillingEvent only when it created something, and
 * adds to the shared counter1.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Assembly_Category;
using NormeLin.Base.Employee;
using NormeLin.Base.Funct_Fam;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Product;
using NormeLin.Base.Project_Category;
using NormeLin.Base.Project_Type;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        /// <summary>
        /// Each key of comparisons is a profileTable primary key. OnProfileComparison returns the
        /// keys to treat as modified, or null, in which case no profile counts as modified.
        /// </summary>
        private void ApplyProfileComparisons(Dictionary<string, ProfileComparison> comparisons)
        {
            var modifiedProfiles = OnProfileComparison(comparisons);
            // The update table is replaced with every row from the factory before any profile row
            // is touched in the loop.
            profileTable.MatprofUpdTable = Matprofupd_Factory.GetAll();
            foreach (var key in comparisons.Keys)
            {
                // The row found here is used by ModifyRowDimension on the modified path and for
                // its PRF_ID otherwise.
                var profileRow = profileTable.FindPrimaryKey(key);
                // A modified profile only has its row dimensions rewritten. The continue skips the
                // category mismatch record and the recategorizedProfileIds entry below.
                if (modifiedProfiles != null && modifiedProfiles.Contains(key))
                {
                    comparisons[key].ModifyRowDimension(profileRow);
                    continue;
                }
                else if (comparisons[key].ProfileImp.ProfileAutoName != null && comparisons[key].ProfileImp.ProfileAutoName.Length > 0)
                {
                    // This flag does not end the iteration, so such a profile still gets the
                    // category check and the recategorized id below.
                    comparisons[key].ProfileImp.SwitchToProfileAuto = true;
                }
                if (comparisons[key].DatabasePRF_CAT != comparisons[key].ImportPRF_CAT)
                {
                    // The tuple holds the import category first and the database category second.
                    // Dictionary.Add throws if this key is already in profileCategoryChanges.
                    profileCategoryChanges.Add(key, new Tuple<string, string>(comparisons[key].ImportPRF_CAT, comparisons[key].DatabasePRF_CAT));
                }
                // Every profile that was not modified lands here, whether or not its category
                // changed.
                recategorizedProfileIds.Add(profileRow.PRF_ID.ToInt32());
            }
        }

        #region ProductTable
        /// <summary>
        /// Returns false only when OnProductStrictList rejects the strict list. An empty import
        /// list, or a run with nothing new, returns true.
        /// </summary>
        private bool ImportProducts()
        {
            SortableBindingList<Product_Strict> strictProducts = null;
            bool hasNewProducts = false;
            Product_Row product = null;
            BeginStep(global::abc.lch(181832));
            if (importFillingManager.BradavanProduct.Count > 0)
            {
                strictProducts = new SortableBindingList<Product_Strict>();
                int index;
                // All products are loaded, and the shared treatmentTable is attached to them
                // before any lookup.
                productTable = Product_Factory.GetAll();
                productTable.TreatmentTable = treatmentTable;
                functFamTable = Funct_Fam_Factory.GetAll();
                productTable.SetPrimaryKey(global::abc.lch(181824));
                foreach (Product_Import productImport in importFillingManager.BradavanProduct)
                {
                    Funct_Fam_Row family = null;
                    if (productImport.PRD_FAM != null)
                    {
                        // Families are matched on the upper-cased name, so "Valve" and "VALVE"
                        // resolve to the same row.
                        family = functFamTable.FindName(productImport.PRD_FAM.ToUpper());
                        if (family == null)
                        {
                            // A missing family keeps the upper-cased text as FAM_NAME and the text
                            // as given as FAM_DES. It is saved at once, inside the loop, before
                            // FAM_ID is read below.
                            family = new Funct_Fam_Row(functFamTable.GetTable());
                            family.FAM_NAME = productImport.PRD_FAM.ToUpper();
                            family.FAM_DES = productImport.PRD_FAM;
                            family.FAM_SYS = 0;
                            family.FAM_DIM_COUNT = productImport.PRD_DIM.ToInt32();
                            functFamTable.NewRow(family);
                            Funct_Fam_Factory.Save(functFamTable);
                        }
                    }
                    // A null PRD_TRT passes null to RecupID. The result is either DBNull.Value or
                    // a value cast to int? in the product lookup.
                    object treatmentId = RecupID(productImport.PRD_TRT?.ToUpper(), treatmentKeys);
                    // Products without a family fall back to the counter7 id.
                    int familyId = family != null ? family.FAM_ID.ToInt32() : counter7;
                    // A product only matches when all six values agree: name, code, class,
                    // treatment, norm and family id.
                    product = productTable.FindProduct(productImport.PRD_NAME, productImport.PRD_CODE, productImport.PRD_CLA, treatmentId != DBNull.Value ? (int?)treatmentId : null, productImport.PRD_NRM, familyId);
                    if (product == null)
                    {
                        hasNewProducts = true;
                        // In strict mode missing products are only collected here, and no row is
                        // added. They are handed to OnProductStrictList after the loop.
                        if (Param.ProductStrict)
                        {
                            // The resolved family and treatment ids are copied onto the import
                            // object so the strict list carries them. A strict product adds no
                            // productKeys entry.
                            productImport.FFAM_ID = familyId;
                            if (treatmentId.ToInt32() > 0)
                                productImport.TRT_ID = treatmentId.ToInt32();
                            strictProducts.Add(new Product_Strict(productImport));
                        }
                        else
                        {
                            // The row is filled from the import, and then the family id overrides
                            // whatever SetInRow wrote.
                            product = new Product_Row(productTable.GetTable());
                            productImport.SetInRow(product);
                            product.FFAM_ID = familyId;
                            productTable.NewRow(product);
                            product.TRT_ID = treatmentId;
                            // ID 0 marks this key for resolution after the save. Its NAM text
                            // encodes the lookup values that are split apart again below.
                            productKeys.Add(productImport.ToBaseKey(treatmentId.ToInt32(), familyId, 0));
                            counter1++;
                        }
                    }
                    else
                    {
                        // An existing product's key carries its PRD_ID straight away and is
                        // skipped by the resolution loop.
                        productKeys.Add(productImport.ToBaseKey(treatmentId.ToInt32(), familyId, product.PRD_ID.ToInt32()));
                    }
                    // Raised once for every imported product, whether it was found, created or
                    // collected as strict.
                    IgnoreData_Import_ValidRowEvent(global::abc.lch(181831));
                }
                if (strictProducts.Count > 0)
                {
                    // If OnProductStrictList rejects the strict products, the method returns false before anything
                    // is saved. No product rows, key resolution or Import_FillingEvent call follow. Families saved
                    // earlier in the loop stay saved.
                    if (!OnProductStrictList(strictProducts))
                        return false;
                }
                // In strict mode with only missing products, no row is added, so nothing is
                // pending and no save happens.
                if (productTable.PendingChanges)
                {
                    productTable.BeginSave();
                    Product_Factory.Save(productTable);
                }
                // Unlike the other steps, this event follows the save rather than preceding it.
                if (hasNewProducts)
                {
                    // Import_FillingEvent runs once per import step, and only when something new was added.
                    Import_FillingEvent();
                    // productKeys is a field, so entries still at 0 from any earlier call are
                    // retried as well.
                    for (index = 0; index < productKeys.Count; index++)
                    {
                        if (productKeys[index].ID == 0)
                        {
                            // StringSplitOptions.None keeps empty parts, so the positions stay
                            // fixed: 0 name, 1 code, 2 class, 3 norm, 4 family id, 5 treatment.
                            // For example, an empty part 5 gives a null treatment argument.
                            var nameParts = productKeys[index].NAM.Split(new string[] { global::abc.lch(181855) }, StringSplitOptions.None);
                            int? materialId = null;
                            if (nameParts[5] != "")
                                materialId = nameParts[5].ToInt32();
                            // The same six-value lookup as in the loop, now run against the saved
                            // table.
                            product = productTable.FindProduct(nameParts[0], nameParts[1], nameParts[2], materialId, nameParts[3], nameParts[4].ToInt32());
                            // If no row matches, the key keeps ID 0.
                            if (product != null)
                                productKeys[index].SetValue(product.PRD_ID.ToInt32());
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region Employee
        /// <summary>
        /// Always returns true. Employees are matched only on EMP_REG_NUM, which is both the
        /// primary key used here and the key's NAM.
        /// </summary>
        private bool ImportEmployees()
        {
            Employee_Table employees = null;
            bool hasNewEmployees = false;
            BeginStep(global::abc.lch(181643));
            // With an empty list, nothing is loaded and employeeKeys stays as it was.
            if (importFillingManager.BradavanEmployees.Count > 0)
            {
                // The whole employee table is loaded so that every registration number can be
                // checked against it.
                employees = Employee_Factory.GetAll();
                employees.SetPrimaryKey(global::abc.lch(181636));
                Employee_Row employeeRow;
                for (int i = 0; i < importFillingManager.BradavanEmployees.Count; i++)
                {
                    var employee = importFillingManager.BradavanEmployees[i];
                    var existing = employees.FindPrimaryKey(employee.EMP_REG_NUM);
                    if (existing == null)
                    {
                        hasNewEmployees = true;
                        employeeRow = new Employee_Row(employees.GetTable());
                        employee.SetInRow(employeeRow);
                        employees.NewRow(employeeRow);
                        // Each imported employee adds exactly one key, either with ID 0 or with
                        // the existing EMP_ID.
                        employeeKeys.Add(new Base_Key(employee.EMP_REG_NUM, 0, null));
                        // counter1 counts every record created across the import steps.
                        counter1++;
                    }
                    else
                        employeeKeys.Add(new Base_Key(employee.EMP_REG_NUM, existing.EMP_ID.ToInt32(), null));
                }
                if (hasNewEmployees)
                {
                    // The event is raised before the save, and only when at least one employee was
                    // created.
                    Import_FillingEvent();
                    employees.BeginSave();
                    Employee_Factory.Save(employees);
                    // Keys still at 0 are looked up by registration number in the saved table. A
                    // key that is not found stays at 0.
                    for (int j = 0; j < employeeKeys.Count; j++)
                    {
                        if (employeeKeys[j].ID != 0)
                            continue;
                        employeeRow = employees.FindPrimaryKey(employeeKeys[j].NAM);
                        if (employeeRow != null)
                            employeeKeys[j].SetValue(employeeRow.EMP_ID.ToInt32());
                    }
                }
            }
            return true;
        }
        #endregion

        #region Category
        /// <summary>
        /// Always returns true. BeginStep runs once even though two independent tables are imported
        /// below.
        /// </summary>
        private bool ImportCategories()
        {
            Project_Category_Table projectCategories;
            Assembly_Category_Table assemblyCategories;
            bool hasNewCategories = false;
            BeginStep(global::abc.lch(181648));
            // With no project categories in the import, projectCategoryKeys is left unchanged and
            // the assembly block still runs.
            if (importFillingManager.BradavanCategories.Count > 0)
            {
                // Project categories and assembly categories are matched by COM_CAT_NAM in
                // separate tables and each keeps its own key list. projectCategoryKeys holds the project
                // categories and assemblyCategoryKeys holds the assembly categories.
                hasNewCategories = false;
                projectCategories = Project_Category_Factory.GetAll();
                projectCategories.SetPrimaryKey(global::abc.lch(181673));
                foreach (Category_Import category in importFillingManager.BradavanCategories)
                {
                    // Project categories are matched on COM_CAT_NAM as the primary key.
                    var row = projectCategories.FindPrimaryKey(category.COM_CAT_NAM);
                    if (row == null)
                    {
                        hasNewCategories = true;
                        row = new Project_Category_Row(projectCategories.GetTable());
                        category.SetInRow(row);
                        projectCategories.NewRow(row);
                        // New categories get ID 0 and are resolved after the save below.
                        projectCategoryKeys.Add(new Base_Key(category.COM_CAT_NAM, 0, null));
                        counter1++;
                        continue;
                    }
                    projectCategoryKeys.Add(new Base_Key(category.COM_CAT_NAM, row.COM_CAT_ID.ToInt32(), null));
                }
                if (hasNewCategories)
                {
                    Import_FillingEvent();
                    projectCategories.BeginSave();
                    Project_Category_Factory.Save(projectCategories);
                    Project_Category_Row savedRow = null;
                    // Only keys still at 0 are looked up again by name, which fills in the
                    // COM_CAT_ID of each saved row.
                    for (int i = 0; i < projectCategoryKeys.Count; i++)
                    {
                        if (projectCategoryKeys[i].ID != 0)
                            continue;
                        savedRow = projectCategories.FindPrimaryKey(projectCategoryKeys[i].NAM);
                        if (savedRow != null)
                            projectCategoryKeys[i].SetValue(savedRow.COM_CAT_ID.ToInt32());
                    }
                }
            }
            bool hasNewAssemblyCategories = false;
            // This block does not depend on the project category block; it runs whenever assembly
            // categories were imported.
            if (importFillingManager.BradavanAssCategories.Count > 0)
            {
                // The assembly category table is loaded with a null argument, unlike the project
                // categories above.
                assemblyCategories = Assembly_Category_Factory.GetAll(null);
                assemblyCategories.SetPrimaryKey(global::abc.lch(181669));
                foreach (Category_Import category in importFillingManager.BradavanAssCategories)
                {
                    var row = assemblyCategories.FindPrimaryKey(category.COM_CAT_NAM);
                    if (row == null)
                    {
                        hasNewAssemblyCategories = true;
                        row = new Assembly_Category_Row(assemblyCategories.GetTable());
                        category.SetInRow(row);
                        assemblyCategories.NewRow(row);
                        assemblyCategoryKeys.Add(new Base_Key(category.COM_CAT_NAM, 0, null));
                        counter1++;
                        continue;
                    }
                    // An existing assembly category stores ASS_CAT_ID, not COM_CAT_ID, in its key.
                    assemblyCategoryKeys.Add(new Base_Key(category.COM_CAT_NAM, row.ASS_CAT_ID.ToInt32(), null));
                }
                if (hasNewAssemblyCategories)
                {
                    // Import_FillingEvent can run twice in this method, once for each category kind that has new
                    // rows.
                    Import_FillingEvent();
                    assemblyCategories.BeginSave();
                    Assembly_Category_Factory.Save(assemblyCategories);
                    Assembly_Category_Row savedRow = null;
                    for (int i = 0; i < assemblyCategoryKeys.Count; i++)
                    {
                        if (assemblyCategoryKeys[i].ID != 0)
                            continue;
                        // The same resolution pattern as above, reading ASS_CAT_ID from each saved
                        // row.
                        savedRow = assemblyCategories.FindPrimaryKey(assemblyCategoryKeys[i].NAM);
                        if (savedRow != null)
                            assemblyCategoryKeys[i].SetValue(savedRow.ASS_CAT_ID.ToInt32());
                    }
                }

            }
            return true;
        }
        #endregion

        #region Typology
        /// <summary>
        /// Always returns true. Types are matched by COM_TYP_NAM, within the rows loaded for the
        /// current company.
        /// </summary>
        private bool ImportTypologies()
        {
            Project_Type_Table projectTypes = null;
            bool hasNewTypes = false;
            BeginStep(global::abc.lch(181581));
            if (importFillingManager.BradavanTypologies.Count > 0)
            {
                // Only the project types loaded for CurrentCompany.ID, with a null name, take part
                // in the lookup, so a matching name loaded for no company counts as missing.
                projectTypes = Project_Type_Factory.GetByNamOrCpyId(null, CurrentCompany.ID);
                projectTypes.SetPrimaryKey(global::abc.lch(181681));
                Project_Type_Row row;
                for (int i = 0; i < importFillingManager.BradavanTypologies.Count; i++)
                {
                    row = projectTypes.FindPrimaryKey(importFillingManager.BradavanTypologies[i].COM_TYP_NAM);
                    if (row == null)
                    {
                        hasNewTypes = true;
                        row = new Project_Type_Row(projectTypes.GetTable());
                        importFillingManager.BradavanTypologies[i].SetInRow(row);
                        projectTypes.NewRow(row);
                        // A new type adds a key with ID 0, and the key is resolved after the save.
                        projectTypologyKeys.Add(new Base_Key(importFillingManager.BradavanTypologies[i].COM_TYP_NAM, 0, null));
                        counter1++;
                        continue;
                    }
                    projectTypologyKeys.Add(new Base_Key(importFillingManager.BradavanTypologies[i].COM_TYP_NAM, row.COM_TYP_ID.ToInt32(), null));
                }
                if (hasNewTypes)
                {
                    Import_FillingEvent();
                    projectTypes.BeginSave();
                    Project_Type_Factory.Save(projectTypes);
                    // The row variable is reused for the lookups that follow the save.
                    row = null;
                    for (int i = 0; i < projectTypologyKeys.Count; i++)
                    {
                        if (projectTypologyKeys[i].ID != 0)
                            continue;
                        // Each key still at 0 is matched by name in the saved table. A key that
                        // gets no match stays at 0.
                        row = projectTypes.FindPrimaryKey(projectTypologyKeys[i].NAM);
                        if (row != null)
                            projectTypologyKeys[i].SetValue(row.COM_TYP_ID.ToInt32());
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
