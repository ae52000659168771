/*
 * Gathers the paintings, treatments, addresses and products of every linked Cam3D project into the
 * shared Bradavan lists on import, merging items whose formatted names are equal. The four Import
 * methods follow one pattern: report 0, log a message, count the items of that kind across all
 * projects, then walk the projects in order. For every item they call the matching Get method and
 * store the returned entry under the project index and item Id. The per-kind dictionaries let
 * later steps turn a project-local Id into the shared entry, so a Get method's result may be an
 * entry first created for another project.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        #region Cam3D

        #region Private Methods

        /// <summary>
        /// Maps every painting of every imported project into BradavanPainting and records, per project
        /// index and painting Id, which import entry it now uses in _paintingImports.
        /// </summary>
        private void ImportCam3DPaintings()
        {
            // Progress starts at 0, matching the ReportProgress(0) call below, so a first rounded
            // percent of 0 is not reported twice.
            int total = 0;
            int done = 0;
            int progress = 0;
            int percent;

            import.ReportProgress(0);
            AddLogMessage(Traduction.TradWord(abc.lch(165208)) + abc.lch(165215) + Environment.NewLine);
            var cam3DList = _link.Cam3D;

            // With no linked projects, only 0 and 100 are reported and no dictionary entry is
            // created.
            if (cam3DList != null && cam3DList.Count > 0)
            {
                foreach (var item in cam3DList)
                {
                    // The total spans all projects, so the percentage tracks the whole run rather
                    // than one project.
                    total += item.BaseData.Paintings.Count;
                }

                // The loop index, not a project property, is the outer key, so keys follow the
                // order of _link.Cam3D.
                for (int index = 0; index < cam3DList.Count; index++)
                {
                    foreach (Painting itemPainting in cam3DList[index].BaseData.Paintings)
                    {
                        done++;
                        // This runs only inside the loop, so total is at least 1 here and the
                        // division cannot be by zero. Math.Round rounds halves to even: with total
                        // 8, done 1 gives 12.5, reported as 12.
                        percent = (int)Math.Round(((double)done / total) * 100);
                        // Reporting only on change caps the calls at about one per percent,
                        // however many paintings there are.
                        if (progress != percent)
                        {
                            progress = percent;
                            import.ReportProgress(progress);
                        }

                        Painting_Import paintingImport = GetPaintingImport(itemPainting);
                        if (_paintingImports.ContainsKey(index) == false)
                        {
                            // The inner dictionary is created on first use, so a project with no
                            // paintings gets no entry in _paintingImports.
                            _paintingImports.Add(index, new Dictionary<int, Painting_Import>());
                        }

                        // Dictionary.Add throws ArgumentException if two paintings in the same
                        // project share an Id, or if this index already holds that Id.
                        _paintingImports[index].Add(itemPainting.Id, paintingImport);
                    }
                }
            }

            import.ReportProgress(100);
        }

        /// <summary>
        /// Returns the shared import entry for a painting and adds a new one to BradavanPainting only
        /// when no equal entry exists yet. Throws ArgumentNullException when painting is null.
        /// </summary>
        private Painting_Import GetPaintingImport(Painting painting)
        {
            Painting_Import paintingImport;
            int index;

            if (painting == null)
            {
                // Checked before painting.Name is read, so a null painting fails here with an
                // argument error and not later with a null reference.
                throw new ArgumentNullException(abc.lch(165163));
            }

            // Two paintings whose names match after FormatStringName(31, true) and Trim become one
            // entry in BradavanPainting. This relies on Painting_Import equality, which IndexOf uses to
            // find the match.
            paintingImport = new Painting_Import(painting.Name.FormatStringName(31, true).Trim());
            // The candidate is built only to search with; when a match is found, it is dropped.
            index = import.BradavanPainting.IndexOf(paintingImport);
            if (index < 0)
            {
                // Only the first painting with a given formatted name fills the entry from Cam3D
                // data. Later paintings with that name leave the stored data unchanged.
                paintingImport.SetWithCam3D(painting);
                import.BradavanPainting.Add(paintingImport);
                return paintingImport;
            }

            // The stored instance is returned, so several projects and Ids can point at one shared
            // object.
            return import.BradavanPainting[index];
        }

        /// <summary>
        /// Same process as ImportCam3DPaintings, applied to treatments, BradavanTreatment and _treatmentImports.
        /// </summary>
        private void ImportCam3DTreatments()
        {
            int total = 0;
            int done = 0;
            int progress = 0;
            int percent;

            import.ReportProgress(0);
            AddLogMessage(Traduction.TradWord(abc.lch(165113)) + abc.lch(165104) + Environment.NewLine);
            var cam3DList = _link.Cam3D;

            if (cam3DList != null && cam3DList.Count > 0)
            {
                foreach (var item in cam3DList)
                {
                    total += item.BaseData.Treatments.Count;
                }

                for (int index = 0; index < cam3DList.Count; index++)
                {
                    foreach (Treatment itemTreatment in cam3DList[index].BaseData.Treatments)
                    {
                        done++;
                        // The same rounding and zero-total guard as for paintings apply: with
                        // total 3, the reports are 33, 67 and 100.
                        percent = (int)Math.Round(((double)done / total) * 100);
                        if (progress != percent)
                        {
                            progress = percent;
                            import.ReportProgress(progress);
                        }

                        Treatment_Import treatmentImport = GetTreatmentImport(itemTreatment);
                        if (_treatmentImports.ContainsKey(index) == false)
                        {
                            _treatmentImports.Add(index, new Dictionary<int, Treatment_Import>());
                        }

                        // A duplicate treatment Id within one project makes Add throw.
                        _treatmentImports[index].Add(itemTreatment.Id, treatmentImport);
                    }
                }
            }

            import.ReportProgress(100);
        }

        /// <summary>
        /// Returns the treatment entry whose name equals this treatment's formatted and trimmed
        /// name, creating and adding it to BradavanTreatment when missing. A null treatment throws
        /// ArgumentNullException.
        /// </summary>
        private Treatment_Import GetTreatmentImport(Treatment treatment)
        {
            Treatment_Import treatmentImport;
            int index;

            if (treatment == null)
            {
                throw new ArgumentNullException(abc.lch(164998));
            }

            treatmentImport = new Treatment_Import(treatment.Name.FormatStringName(31, true).Trim());
            index = import.BradavanTreatment.IndexOf(treatmentImport);
            if (index < 0)
            {
                // Only a newly added entry is filled from the treatment; a match keeps the data of
                // the treatment that created it.
                treatmentImport.SetWithCam3D(treatment);
                import.BradavanTreatment.Add(treatmentImport);
                return treatmentImport;
            }

            return import.BradavanTreatment[index];
        }

        /// <summary>
        /// Same process as ImportCam3DPaintings, applied to addresses, BradavanAddresses and _addressImports.
        /// </summary>
        private void ImportCam3DAddresses()
        {
            int total = 0;
            int done = 0;
            int progress = 0;
            int percent;

            import.ReportProgress(0);
            AddLogMessage(Traduction.TradWord(abc.lch(164874)) + abc.lch(164865) + Environment.NewLine);
            var cam3DList = _link.Cam3D;

            if (cam3DList != null && cam3DList.Count > 0)
            {
                foreach (var item in cam3DList)
                {
                    total += item.BaseData.Addresses.Count;
                }

                for (int index = 0; index < cam3DList.Count; index++)
                {
                    foreach (Address itemAddress in cam3DList[index].BaseData.Addresses)
                    {
                        done++;
                        percent = (int)Math.Round(((double)done / total) * 100);
                        if (progress != percent)
                        {
                            progress = percent;
                            import.ReportProgress(progress);
                        }

                        Address_Import addressImport = GetAddressImport(itemAddress);
                        if (_addressImports.ContainsKey(index) == false)
                        {
                            _addressImports.Add(index, new Dictionary<int, Address_Import>());
                        }

                        // A duplicate address Id within one project makes Add throw.
                        _addressImports[index].Add(itemAddress.Id, addressImport);
                    }
                }
            }

            import.ReportProgress(100);
        }

        /// <summary>
        /// Builds the address key from the label and, when the owning project has customers, the
        /// first customer's name, then reuses or adds the matching entry in BradavanAddresses.
        /// </summary>
        private Address_Import GetAddressImport(Address address)
        {
            string name;
            Address_Import addressImport;
            int index;

            if (address == null)
            {
                throw new ArgumentNullException(abc.lch(171001));
            }

            // address.ItemCam3D and its BaseData are dereferenced below without a null check, so
            // an address needs a project with BaseData.
            name = address.Label.FormatStringName(31, true).Trim();
            // Only the first customer counts. The same label under two different first customers
            // gives two entries, while projects with no customers share entries by label alone.
            if (address.ItemCam3D.BaseData.Customers != null && address.ItemCam3D.BaseData.Customers.Count > 0)
            {
                // The customer part allows 64 for the first argument, against 31 for the label,
                // and two fixed strings wrap the label. The combined name is the key that IndexOf
                // compares.
                name = address.ItemCam3D.BaseData.Customers[0].Name.FormatStringName(64, true).Trim() + abc.lch(170889) + name + abc.lch(170892);
            }

            addressImport = new Address_Import(name);
            index = import.BradavanAddresses.IndexOf(addressImport);
            if (index < 0)
            {
                // The address data is copied only on first creation of this combined name.
                addressImport.SetWithCam3D(address);
                import.BradavanAddresses.Add(addressImport);
                return addressImport;
            }

            return import.BradavanAddresses[index];
        }

        /// <summary>
        /// Same process as ImportCam3DPaintings, applied to products, BradavanProduct and _productImports.
        /// </summary>
        private void ImportCam3DProducts()
        {
            int total = 0;
            int done = 0;
            int progress = 0;
            int percent;

            import.ReportProgress(0);
            AddLogMessage(Traduction.TradWord(abc.lch(170934)) + abc.lch(170690) + Environment.NewLine);
            var cam3DList = _link.Cam3D;

            if (cam3DList != null && cam3DList.Count > 0)
            {
                foreach (var item in cam3DList)
                {
                    total += item.BaseData.Products.Count;
                }

                for (int index = 0; index < cam3DList.Count; index++)
                {
                    foreach (Product itemProduct in cam3DList[index].BaseData.Products)
                    {
                        done++;
                        // The percentage again covers the products of all projects together, not
                        // per project.
                        percent = (int)Math.Round(((double)done / total) * 100);
                        if (progress != percent)
                        {
                            progress = percent;
                            import.ReportProgress(progress);
                        }

                        Product_Import productImport = GetProductImport(itemProduct);
                        if (_productImports.ContainsKey(index) == false)
                        {
                            _productImports.Add(index, new Dictionary<int, Product_Import>());
                        }

                        // A duplicate product Id within one project makes Add throw.
                        _productImports[index].Add(itemProduct.Id, productImport);
                    }
                }
            }

            import.ReportProgress(100);
        }

        /// <summary>
        /// Reuses or adds the BradavanProduct entry matched by the product's formatted and trimmed
        /// name. A null product throws ArgumentNullException.
        /// </summary>
        private Product_Import GetProductImport(Product product)
        {
            Product_Import productImport;
            int index;

            if (product == null)
            {
                throw new ArgumentNullException(abc.lch(170636));
            }

            // The other three kinds pass true as the second argument to FormatStringName; products
            // pass false. Two products match only if their names give equal results under this
            // call.
            productImport = new Product_Import(product.Name.FormatStringName(31, false).Trim());
            index = import.BradavanProduct.IndexOf(productImport);
            if (index < 0)
            {
                // Only a newly added product entry takes its data from the product; later products
                // with the same name reuse it unchanged.
                productImport.SetWithCam3D(product);
                import.BradavanProduct.Add(productImport);
                return productImport;
            }

            return import.BradavanProduct[index];
        }

        #endregion Private Methods

        #endregion Cam3D
    }
}
