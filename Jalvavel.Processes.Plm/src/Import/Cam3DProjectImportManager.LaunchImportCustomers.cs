/*
 * Builds import objects for the customers, typologies, categories and employees found in every
 * project held in _link.Cam3D, and indexes them per project. Each Launch method first adds up the
 * item count over all projects, then walks the projects by position, reporting percentage progress
 * through import.ReportProgress. Each item goes through a matching Get method, which looks for an
 * equal object in the shared list on import and reuses it, or fills a new one and appends it. The
 * result is stored in a nested dictionary field keyed by project position and then by the item's
 * Id, so items that share a key across projects resolve to one object.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using ElnoRa.Link;
using Jalvavel.Pni;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.ProductionTree;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Attributes;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        #region Initialize
        /// <summary>
        /// Fills _customerImports and import.BradavanCustomer from the customers of every project,
        /// logging a translated message first and resetting progress to 0.
        /// </summary>
        private void LaunchImportCustomers()
        {          
            import.ReportProgress(0);
            AddLogMessage(Traduction.TradWord("Import of customers") + "..." + Environment.NewLine);
            List<ValvoNia.Cad.Cam3D.Cam3D> bradavanCam3D = _link.Cam3D;
            // A null or empty project list exits here, after progress was reset to 0 but before
            // the final 100 is reported, leaving the dictionaries untouched.
            if (bradavanCam3D == null) return;
            if (bradavanCam3D.Count <= 0) return;
            int customerCount = 0;
            int customerPlus = 0;
            int customerCalcul = 0;
            // The total has to be known before the main loop so that each step can be turned into
            // a percentage of all customers over all projects.
            foreach (ValvoNia.Cad.Cam3D.Cam3D element in bradavanCam3D)
            {
                customerCount += element.BaseData.Customers.Count;
            }
            // An index loop rather than foreach, because the position i becomes the outer
            // dictionary key.
            for (int i = 0; i < bradavanCam3D.Count; i++)
            {
                foreach (ValvoNia.Cad.Cam3D.BaseData.Customer item in bradavanCam3D[i].BaseData.Customers)
                {
                    customerPlus++;
                    // With 3 customers in total the reported values are 33, 67 and 100. If every
                    // project has no customers, customerCount stays 0 but this line never runs, so
                    // no division by zero happens.
                    int customerProgress = (int)Math.Round((double)customerPlus / (double)customerCount * 100);
                    // Progress is only reported when the rounded value changes. With 200
                    // customers, 1/200 gives 0.5, which Math.Round rounds to even as 0, so nothing
                    // is reported until the second customer reaches 1.
                    if (customerCalcul != customerProgress)
                    {
                        customerCalcul = customerProgress;
                        import.ReportProgress(customerCalcul);
                    }

                    // May return an object already created for an earlier customer, in this
                    // project or another, with the same key.
                    Customer_Import customer = GetCustomerImport(item);
                    if(!_customerImports.ContainsKey(i))
                    {
                        _customerImports.Add(i, new Dictionary<int, Customer_Import>());
                    }
                    // The outer key is the position of the project in _link.Cam3D and the inner key
                    // is the customer Id from that project. Adding the same Id twice for one
                    // project throws, while equal Ids in different projects stay apart.
                    _customerImports[i].Add(item.Id, customer);
                }
            }
            import.ReportProgress(100);
        }
        /// <summary>
        /// Looks up an existing import customer by building a probe object from the customer's
        /// formatted, trimmed name. The lookup uses List.IndexOf, so matching depends on how
        /// Customer_Import defines equality.
        /// </summary>
        private Customer_Import GetCustomerImport(ValvoNia.Cad.Cam3D.BaseData.Customer Cam3d)
        {
            if (Cam3d == null) throw new ArgumentNullException("Cam3d");

            // Reference
            Customer_Import customer = new Customer_Import(Cam3d.Name.FormatStringName(64, true).Trim());

            // Create or not create ?
            int indexCustomer = import.BradavanCustomer.IndexOf(customer);
            // Only a new customer is filled from the Cam3D data and appended. Later customers that
            // compare equal keep the data of the first one.
            if (indexCustomer < 0)
            {
                // New
                customer.SetWithCam3D(Cam3d);
                import.BradavanCustomer.Add(customer);
                return customer;
            }
            // The probe built above is dropped, and callers share the instance already in the
            // list.
            return import.BradavanCustomer[indexCustomer];
        }

        /// <summary>
        /// Same two-pass pattern as for customers, filling _typologyImports and
        /// import.BradavanTypologies from each project's Typologies collection.
        /// </summary>
        private void LaunchImportTypologys()
        {
            import.ReportProgress(0);
            AddLogMessage(Traduction.TradWord("Import of typologies") + "..." + Environment.NewLine);
            List<ValvoNia.Cad.Cam3D.Cam3D> bradavanCam3D = _link.Cam3D;
            if (bradavanCam3D == null) return;
            if (bradavanCam3D.Count <= 0) return;
            int typologyCount = 0;
            int typologyPlus = 0;
            int typologyCalcul = 0;
            foreach (ValvoNia.Cad.Cam3D.Cam3D element in bradavanCam3D)
            {
                typologyCount += element.BaseData.Typologies.Count;
            }
            for (int i = 0; i < bradavanCam3D.Count; i++)
            {
                foreach (ValvoNia.Cad.Cam3D.BaseData.Typology item in bradavanCam3D[i].BaseData.Typologies)
                {
                    typologyPlus++;
                    int typologyProgress = (int)Math.Round((double)typologyPlus / (double)typologyCount * 100);
                    if (typologyCalcul != typologyProgress)
                    {
                        typologyCalcul = typologyProgress;
                        import.ReportProgress(typologyCalcul);
                    }

                    Typology_Import typology = GetTypologyImport(item);
                    // A project's inner dictionary is created only when its first typology
                    // arrives, so projects without typologies get no entry.
                    if (!_typologyImports.ContainsKey(i))
                    {
                        _typologyImports.Add(i, new Dictionary<int, Typology_Import>());
                    }
                    _typologyImports[i].Add(item.Id, typology);
                }
            }
        }
        /// <summary>
        /// Typologies are matched on ComTypNam, after FormatStringName(64, true) and Trim, rather
        /// than on a Name property.
        /// </summary>
        private Typology_Import GetTypologyImport(ValvoNia.Cad.Cam3D.BaseData.Typology Cam3d)
        {
            if (Cam3d == null) throw new ArgumentNullException("Cam3d");

            // Reference
            Typology_Import typology = new Typology_Import(Cam3d.ComTypNam.FormatStringName(64, true).Trim());

            // Create or not create ?
            int indexTypology = import.BradavanTypologies.IndexOf(typology);
            // Only an unmatched typology is filled with SetWithCam3D and added to the shared list,
            // and that same object is returned.
            if (indexTypology < 0)
            {
                // New
                typology.SetWithCam3D(Cam3d);
                import.BradavanTypologies.Add(typology);
                return typology;
            }
            return import.BradavanTypologies[indexTypology];
        }

        /// <summary>
        /// Same two-pass pattern, filling _categoryImports and import.BradavanCategories from each
        /// project's Categories collection.
        /// </summary>
        private void LaunchImportCategorys()
        {
            import.ReportProgress(0);
            AddLogMessage(Traduction.TradWord("Import of categories") + "..." + Environment.NewLine);
            List<ValvoNia.Cad.Cam3D.Cam3D> bradavanCam3D = _link.Cam3D;
            if (bradavanCam3D == null) return;
            if (bradavanCam3D.Count <= 0) return;
            int categoryCount = 0;
            int categoryPlus = 0;
            int categoryCalcul = 0;
            foreach (ValvoNia.Cad.Cam3D.Cam3D element in bradavanCam3D)
            {
                categoryCount += element.BaseData.Categories.Count;
            }
            for (int i = 0; i < bradavanCam3D.Count; i++)
            {
                foreach (ValvoNia.Cad.Cam3D.BaseData.Category item in bradavanCam3D[i].BaseData.Categories)
                {
                    categoryPlus++;
                    // The running counter spans all projects, so the percentage rises across the
                    // whole import rather than restarting for each project.
                    int categoryProgress = (int)Math.Round((double)categoryPlus / (double)categoryCount * 100);
                    if (categoryCalcul != categoryProgress)
                    {
                        categoryCalcul = categoryProgress;
                        import.ReportProgress(categoryCalcul);
                    }

                    Category_Import category = GetCategoryImport(item);
                    if (!_categoryImports.ContainsKey(i))
                    {
                        _categoryImports.Add(i, new Dictionary<int, Category_Import>());
                    }
                    _categoryImports[i].Add(item.Id, category);
                }
            }
        }
        /// <summary>
        /// Categories are matched on ComCatNam, after FormatStringName(64, true) and Trim.
        /// </summary>
        private Category_Import GetCategoryImport(ValvoNia.Cad.Cam3D.BaseData.Category Cam3d)
        {
            if (Cam3d == null) throw new ArgumentNullException("Cam3d");

            // Reference
            Category_Import category = new Category_Import(Cam3d.ComCatNam.FormatStringName(64, true).Trim());

            // Create or not create ?
            int indexCategory = import.BradavanCategories.IndexOf(category);
            // A new category is filled from the Cam3D data before it is appended, so the shared
            // list only ever holds populated entries.
            if (indexCategory < 0)
            {
                // New
                category.SetWithCam3D(Cam3d);
                import.BradavanCategories.Add(category);
                return category;
            }
            return import.BradavanCategories[indexCategory];
        }

        /// <summary>
        /// Same two-pass pattern, filling _employeeImports and import.BradavanEmployees from each
        /// project's Employees collection.
        /// </summary>
        private void LaunchImportEmployees()
        {
            import.ReportProgress(0);
            AddLogMessage(Traduction.TradWord("Import of employees") + "..." + Environment.NewLine);
            List<ValvoNia.Cad.Cam3D.Cam3D> bradavanCam3D = _link.Cam3D;
            if (bradavanCam3D == null) return;
            if (bradavanCam3D.Count <= 0) return;
            int employeeCount = 0;
            int employeePlus = 0;
            int employeeCalcul = 0;
            foreach (ValvoNia.Cad.Cam3D.Cam3D element in bradavanCam3D)
            {
                employeeCount += element.BaseData.Employees.Count;
            }
            for (int i = 0; i < bradavanCam3D.Count; i++)
            {
                foreach (ValvoNia.Cad.Cam3D.BaseData.Employee item in bradavanCam3D[i].BaseData.Employees)
                {
                    employeePlus++;
                    int employeeProgress = (int)Math.Round((double)employeePlus / (double)employeeCount * 100);
                    if (employeeCalcul != employeeProgress)
                    {
                        employeeCalcul = employeeProgress;
                        import.ReportProgress(employeeCalcul);
                    }

                    Employee_Import employee = GetEmployeeImport(item);
                    if (!_employeeImports.ContainsKey(i))
                    {
                        _employeeImports.Add(i, new Dictionary<int, Employee_Import>());
                    }
                    // A repeated employee Id within one project throws here, after the shared list
                    // may already have gained the new object.
                    _employeeImports[i].Add(item.Id, employee);
                }
            }
        }
        /// <summary>
        /// Employees are matched on EmpRegNum, after FormatStringName(64, true) and Trim, so two
        /// employees with the same value share one import object.
        /// </summary>
        private Employee_Import GetEmployeeImport(ValvoNia.Cad.Cam3D.BaseData.Employee Cam3d)
        {
            if (Cam3d == null) throw new ArgumentNullException("Cam3d");

            // Reference
            Employee_Import employee = new Employee_Import(Cam3d.EmpRegNum.FormatStringName(64, true).Trim());

            // Create or not create ?
            int indexEmployee = import.BradavanEmployees.IndexOf(employee);
            if (indexEmployee < 0)
            {
                // New
                employee.SetWithCam3D(Cam3d);
                import.BradavanEmployees.Add(employee);
                return employee;
            }
            // An existing match is returned unchanged, and the Cam3D data of the later employee is
            // not applied to it.
            return import.BradavanEmployees[indexEmployee];
        }
        #endregion
    }
}
