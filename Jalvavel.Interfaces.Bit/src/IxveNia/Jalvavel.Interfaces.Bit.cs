/*
 * Imports stock orders and deliveries from an ODBC source into the backend API, and then refreshes
 * certificate data. ImportData builds the SQL and calls Import_Stock, which loads every row into
 * memory and walks it in runs of consecutive rows that share an order number and delivery number.
 * Each run becomes one OrderMaterialEnquiry and one DeliveryStockMaterial; profile and material
 * rows that cannot be found are created on the way. Outside inventory mode the run is sent to the
 * API and its source rows are then flagged 'S', after which Update_Certificate runs. The options
 * field, the Cancel flag and NbTotal are shared by all these steps, so options must be set before
 * ImportData is called.
 */
namespace Jalvavel.Interfaces.Bit.IxveNia
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Data.Odbc;
    using System.Data;
    using System.Data.Common;
    using System.Diagnostics;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Exceptions;
    using ValvoNia.Base.Enums;
    using NormeLin;
    using NormeLin.Base;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
    using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.Processes.Api.Model.Interfaces;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Base.BackendApi;
    using ZalneBex.Exceptions;

    /// <summary>
    /// Application process that takes ImportArgs. Its options come either from the constructor or
    /// from OnRun, and OnRun always replaces any value the constructor set.
    /// </summary>
    internal class ImportObject : ApplicationProcess<ImportArgs, Object>
    {
        /// <summary>
        /// Read by every import step for the DSN, the library (schema) name and the report
        /// directory. It must not be null when ImportData runs.
        /// </summary>
        private ImportStockOptions options;

        public override string Text
        {
            get
            {
                return "Import des données de galileo";
            }
        }

        public override string Name
        {
            get
            {
                return "Import Galileo";
            }
        }

        /// <summary>
        /// Leaves options null; OnRun fills it from the run arguments before any import work
        /// starts.
        /// </summary>
        public ImportObject()
        {

        }

        public ImportObject(ImportStockOptions options)
        {
            this.options = options;
        }

        /// <summary>
        /// Only param itself is checked for null; Args and Options are used as given. Inventory
        /// mode is chosen when LastRun still holds DateTime.MinValue. In that mode rows with status
        /// 'T' are only reported to a file and nothing is sent or updated.
        /// </summary>
        protected override void OnRun(Jalvavel.Processes.RunParam<ImportArgs, Object> param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("Param null");
            }

            this.options = param.Args.Options;

            this.ImportData(this.options.LastRun == DateTime.MinValue);
        }

        /// <summary>
        /// Precondition: cmd must return every column read below, and rows of the same order,
        /// delivery and line must be adjacent, because grouping looks only at consecutive rows. If
        /// a key shows up again later in the result, it starts a new group and produces a second
        /// order and delivery. Any exception that is not caught per group lands in the outer catch,
        /// which logs it and skips all remaining rows.
        /// </summary>
        private void Import_Stock(string cmd, bool inventory = false)
        {
            OdbcConnection conn;
            OdbcCommand cmdQuery;
            DataTable datatable;

            SP_Database db;
            NormeLin.Base.Profile.Profile_Table prf;
            NormeLin.Base.Material.Material_Table mat;
            // newEntrepot holds the parsed MRALIB of a group's first row and currentEntrepot that
            // of its last row. Both feed the status UPDATE once the group has been handled.
            int currentlig = new int(), newEntrepot, currentEntrepot;
            string filePath = "";
            StreamWriter sw = null;
            // Starts as "NONE" so that an error raised before the first row is read still writes a
            // readable reference to the log file.
            string currentORDNUMBER = "NONE";
            string currentORDNUMBER1 = "NONE";
            // Counts groups (order/delivery pairs), not rows, even though the final log message
            // calls them lines.
            int nbBonCurrent = 0;
            OrderMaterialEnquiry order = null;
            DeliveryStockMaterial delivrery = null;
            Jalvavel.Processes.Base.BackendApi.BackendApiCallerImportData plmApi;

            // The report file goes into options.Directory with a timestamped name and is
            // overwritten rather than appended to. It stays open for the whole run and is closed
            // at the end of the method.
            if (inventory)
            {
                filePath = Path.Combine(this.options.Directory, string.Format("{0} {1:yyyyMMdd HHmmss}.txt", Traduction.TradWord("Report of import stock for inventory"), DateTime.Now));
                sw = new StreamWriter(filePath, false);
                sw.WriteLine("Date " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString() + "\r\n");
                sw.WriteLine("");
                sw.WriteLine("Order number ; ddd");
            }

            ValvoNia.Base.Log.WriteLog(LogEventType.Plm, "Import Galileo", "", "");

            try
            {
                // The API caller is built once for the Deliveries role and reused for every group.
                var context = new ContextBase();
                WebApiHelper.UpdateServiceUserInfo(context);
                plmApi = new Jalvavel.Processes.Base.BackendApi.BackendApiCallerImportData(context, ContributorRole.Deliveries);

                conn = new OdbcConnection("DSN=" + options.Odbc + ";Uid=<user>;Pwd=<password>;");

                conn.Open();

                cmdQuery = conn.CreateCommand();
                // A CommandTimeout of 0 lets the query run without a time limit, which suits large
                // result sets.
                cmdQuery.CommandTimeout = 0;
                cmdQuery.CommandText = cmd;

                datatable = new DataTable();
                OdbcDataAdapter da = new OdbcDataAdapter(cmdQuery);

                // The whole result set is loaded into memory before processing starts, so the row
                // count for progress is known up front.
                da.Fill(datatable);

                db = new SP_Database();

                ValvoNia.Base.Log.WriteLog(LogEventType.Plm, string.Format("Connection {0}, Nb lignes {1}", this.options.Odbc, datatable.Rows.Count), "", "");

                // All profiles and materials are loaded and registered with db, and db.Save is
                // called after each creation or weight correction below. New rows are also added
                // to prf and mat, so later rows in the same run find them instead of creating them
                // again.
                prf = NormeLin.Base.Profile.Profile_Factory.GetAll();
                db.Add(prf);

                mat = NormeLin.Base.Material.Material_Factory.GetAll();
                db.Add(mat);

                NbTotal = datatable.Rows.Count;

                // The loop has no increment of its own. i moves forward only inside the innermost
                // loop, and each pass of this loop handles one order/delivery group.
                for (int i = 0; i < datatable.Rows.Count;)
                {
                    // Cancellation is checked only between groups, so a group that has started is
                    // always finished. A break still reaches conn.Close.
                    if (this.Cancel)
                    {
                        break;
                    }

                    currentORDNUMBER = datatable.Rows[i]["LGNNEL"].ToString();

                    ValvoNia.Base.Log.WriteLog(LogEventType.Technical, "Order number="+currentORDNUMBER, "", "");

                    // The delivery-number column is chosen from the group's first row: LGDDLC,
                    // unless its value is "0", in which case LGDDLF is used. The same column then
                    // drives the grouping tests and the "A" prefix applied after the group.
                    string customeDelivrynumberField = "LGDDLC";

                    if (datatable.Rows[i][customeDelivrynumberField].ToString() == "0")
                    {
                        customeDelivrynumberField = "LGDDLF";
                    }

                    currentORDNUMBER1 = datatable.Rows[i][customeDelivrynumberField].ToString();

                    // The order is built from the group's first row; order date and delivery date
                    // both come from ARLSAIAUJ as text.
                    order = new OrderMaterialEnquiry();
                    order.Company = CurrentCompany.ID.ToString();
                    order.Number = currentORDNUMBER1;
                    order.Supplier = datatable.Rows[i]["LGNTRS"].ToString();
                    order.SupplierCode = datatable.Rows[i]["ARTTRS"].ToString();
                    order.OrderDate = datatable.Rows[i]["ARLSAIAUJ"].ToString();
                    order.CreateIfNotExists = true;
                    order.DeliveryDate = datatable.Rows[i]["ARLSAIAUJ"].ToString();
                    order.Partial = true;

                    // Entête bon de livraison
                    delivrery = new DeliveryStockMaterial();
                    delivrery.Company = ValvoNia.Base.CurrentCompany.ID.ToString();
                    delivrery.OrderNumber = currentORDNUMBER1;
                    // The current time is appended to the order number, so each run sends a new
                    // delivery number even for the same source order.
                    delivrery.DeliveryNumber = currentORDNUMBER + "-" + DateTime.Now.ToString();
                    delivrery.DeliveryDate = datatable.Rows[i]["ARLSAIAUJ"].ToString();
                    delivrery.DeliveryDateTime = datatable.Rows[i]["ARLSAIAUJ"].ToString() + "00:00";
                    delivrery.DeliveryComment = datatable.Rows[i]["LGDDLF"].ToString();
                    delivrery.ActionType = "C";

                    // In inventory mode the warehouse value stays 0. Otherwise a value that fails
                    // to parse also gives 0.
                    newEntrepot = 0;

                    if (!inventory)
                    {
                        int.TryParse(datatable.Rows[i]["MRALIB"].ToString(), out newEntrepot);
                    }

                    currentEntrepot = newEntrepot;

                    // Each pass handles one order line: the profile, material, dimensions and
                    // quantity come from the first row of that line's run.
                    while (i < datatable.Rows.Count &&
                           currentORDNUMBER == datatable.Rows[i]["LGNNEL"].ToString() &&
                           currentORDNUMBER1 == datatable.Rows[i][customeDelivrynumberField].ToString())
                    {
                        // A trailing "DECOUPE" marker is cut from the material name, so "S235
                        // DECOUPE" becomes "S235".
                        string prfnam = datatable.Rows[i]["MRAALHSLU"].ToString().Trim();
                        string matnam = datatable.Rows[i]["MRASDUB"].ToString().Trim();

                        if (matnam.LastIndexOf("DECOUPE") > -1)
                        {
                            matnam = matnam.Substring(0, matnam.LastIndexOf("DECOUPE")).Trim();
                        }


                        // Each dimension defaults to 0 when the column is DBNull or does not
                        // parse; double.TryParse follows the current culture.
                        double b = 0;

                        if (datatable.Rows[i]["MRALN"] != DBNull.Value)
                        {
                            double.TryParse(datatable.Rows[i]["MRALN"].ToString(), out b);
                        }

                        double ap = 0;
                        if (datatable.Rows[i]["LGHAIN"] != DBNull.Value)
                        {
                            double.TryParse(datatable.Rows[i]["LGHAIN"].ToString(), out ap);
                        }

                        double e = 0;
                        if (datatable.Rows[i]["MRAFRU"] != DBNull.Value)
                        {
                            double.TryParse(datatable.Rows[i]["MRAFRU"].ToString(), out e);
                        }

                        double l = 0;
                        if (datatable.Rows[i]["LGEAU"] != DBNull.Value)
                        {
                            double.TryParse(datatable.Rows[i]["LGEAU"].ToString(), out l);
                        }

                        // Default category: "3" when both b and ap are positive, "4" when only b
                        // is, and "2" when b is 0 or negative. A known name prefix below overrides
                        // this value.
                        string categ = (b > 0 ? (ap > 0 ? "3" : "4") : "2");

                        double x;

                        double.TryParse(datatable.Rows[i]["MRAAUTHP"].ToString(), out x);

                        // The cast truncates toward zero, so 12.7 gives a quantity of 12.
                        long quantity = (int)x;

                        // The profile name is cut at the first occurrence of the material name. An
                        // empty material name is found at index 0, which leaves an empty profile
                        // name. The accented "DÉCOUPÉ" marker is cut only when the material name
                        // does not occur in the profile name.
                        if (prfnam.IndexOf(matnam) > -1)
                        {
                            prfnam = prfnam.Substring(0, prfnam.IndexOf(matnam));
                        }
                        else
                        if (prfnam.LastIndexOf("DÉCOUPÉ") > -1)
                        {
                            prfnam = prfnam.Substring(0, prfnam.LastIndexOf("DÉCOUPÉ")).Trim();
                        }

                        // Normalises the notation: "X" becomes "*" and "," becomes ".", so
                        // "200X100,5" turns into "200*100.5".
                        prfnam = prfnam.Replace("ECO.", "");
                        prfnam = prfnam.Replace('X', '*');
                        prfnam = prfnam.Replace(',', '.');

                        // The prefix tests run in this order, and the first match wins. For
                        // IPN/UPN, e and ap are swapped; equal values yield a name built from ap
                        // and l, otherwise "IPN 200" becomes "IPE" plus "200". Each Substring
                        // needs the name to be at least as long as its start index; a shorter name
                        // throws, and the exception ends the whole import through the outer catch.
                        if (prfnam.StartsWith("IPN") || prfnam.StartsWith("UPN"))
                        {
                            double tmp = e;
                            e = ap;
                            ap = tmp;

                            if (e == ap)
                            {
                                prfnam = string.Format("L{0}*{1}", ap, l);
                            }
                            else
                            {
                                prfnam = "IPE" + prfnam.Substring(4);

                            }

                            categ = "5";
                        }
                        else if (prfnam.StartsWith("HEA"))
                        {
                            prfnam = "HEA" + prfnam.Substring(7);
                            categ = "8";
                        }
                        else if (prfnam.StartsWith("HEB"))
                        {
                            // The text after index 6 must contain a "*", or tmp[1] throws. For
                            // "300*12", e becomes 300 and l becomes 12.
                            string[] tmp = prfnam.Substring(6).Split('*');

                            double.TryParse(tmp[0], out e);
                            double.TryParse(tmp[1], out l);

                            prfnam = "HEB" + prfnam.Substring(6);
                            categ = "6";
                        }
                        else if (prfnam.StartsWith("HEM"))
                        {
                            prfnam = "HEM" + prfnam.Substring(6);
                            categ = "7";
                        }
                        else if (prfnam.StartsWith("TUBE CAREE"))
                        {
                            prfnam = "SHS" + prfnam.Substring(10);
                            categ = "9";
                        }
                        else if (prfnam.StartsWith("TUBE RECT"))
                        {
                            prfnam = "RHS" + prfnam.Substring(8);
                            categ = "9";
                        }
                        else if (prfnam.StartsWith("TUBE ROND"))
                        {
                            // The same split as for HEB, applied to the text after "TUBE ROND":
                            // the first part goes to e and the second to l.
                            string[] tmp = prfnam.Substring(9).Split('*');

                            double.TryParse(tmp[0], out e);
                            double.TryParse(tmp[1], out l);

                            prfnam = "CHS" + prfnam.Substring(9);
                            categ = "10";
                        }
                        else if (prfnam.StartsWith("UAA"))
                        {
                            prfnam = "UAA" + prfnam.Substring(3);
                            categ = "11";
                        }
                        else if (prfnam.StartsWith("UPE"))
                        {
                            prfnam = "UPE" + prfnam.Substring(3);
                            categ = "12";
                        }
                        else if (prfnam.StartsWith("HARAILCO"))
                        {
                            categ = "13";
                        }


                        // Chercher le profil if not found , créer le profil 

                        NormeLin.Base.Profile.Profile_Row pr = prf.FirstOrDefault(p => p.PRF_NAM.ToString().Trim() == prfnam);

                        // A new profile takes the category derived above. Height and width are 0
                        // for category "2" and otherwise e and ap, with l as A. The weight starts
                        // at 1 and is then computed. A result of 0 is raised to 0.01, so the
                        // weight calculation further down never multiplies by zero.
                        if (pr == null)
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Technical, "Profile not found , create = " + prfnam, "", "");

                            pr = new Profile_Row(prf.GetTable());

                            pr.PRF_NAM = prfnam;
                            pr.PRF_DES = "Profilé créé de Galileo";
                            pr.PRF_CAT = categ;
                            pr.PRF_PDS = 1;

                            pr.PRF_H = categ == "2" ? 0 : e;
                            pr.PRF_B = categ == "2" ? 0 : ap;
                            pr.PRF_A = l;

                            Profile_Row.ComputeProfileWeight(pr);

                            // Correction param si le poids = 0
                            if (pr.PRF_PDS.ToDouble() == 0)
                                pr.PRF_PDS = 0.01;

                            prf.NewRow(pr);

                            db.Save();
                        }
                        else if (pr.PRF_PDS.ToDouble() == 0) // Correction , si le poids = 0
                        {
                            Profile_Row.ComputeProfileWeight(pr);

                            // Correction param si le poids = 0
                            if (pr.PRF_PDS.ToDouble() == 0)
                                pr.PRF_PDS = 0.01;

                            db.Save();
                        }

                        // Chercher le matériau , si pas le créer
                        // Si matériau non trouvé on cré avec matériauDésignation
                        NormeLin.Base.Material.Material_Row mr = mat.FirstOrDefault(p => p.MAT_NAM.ToString().Trim() == matnam);

                        if (mr == null)
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Technical, "Material not found , create = " + matnam, "", "");

                            mr = new Material_Row(mat.GetTable());

                            mr.MAT_NAM = matnam;
                            mr.MAT_DENS = 7.85;

                            mat.NewRow(mr);

                            db.Save();
                        }

                        // The weight uses the profile's weight per unit and b: for b=6000 and
                        // PRF_PDS 22.4, 6000*22.4/1000 = 134.4. Category "2" uses
                        // b*ap*PRF_PDS/1000000 instead.
                        double quantityTot = b * pr.PRF_PDS.ToDouble() / 1000;

                        if (categ == "2")
                        {
                            quantityTot = (b * ap * pr.PRF_PDS.ToDouble() / 1000000);
                        }

                        string cmdLigNam = "MRAACOMU";

                        if (datatable.Rows[i][cmdLigNam].ToString() == "0")
                        {
                            cmdLigNam = "MRAIDLE";
                        }

                        int.TryParse(datatable.Rows[i][cmdLigNam].ToString(), out currentlig);

                        // Consumes every row of the current order, delivery and line. The order
                        // line is added only once per line number, while each row adds to or
                        // merges into the delivery.
                        while (i < datatable.Rows.Count &&
                               currentORDNUMBER == datatable.Rows[i]["LGNNEL"].ToString() &&
                               currentORDNUMBER1 == datatable.Rows[i][customeDelivrynumberField].ToString() &&
                               currentlig == datatable.Rows[i][cmdLigNam].ToString().ToInt32(0))
                        {
                            if (order.Items.Where(match => match.OrderLine == currentlig).FirstOrDefault() == null)
                            {
                                OrderMaterialEnquiryData orderLine = new OrderMaterialEnquiryData();
                                orderLine.OrderLine = currentlig;
                                orderLine.ProductItem.Profile = prfnam;
                                orderLine.ProductItem.Material = matnam;
                                orderLine.ProductItem.Length = b;
                                // Width is sent only when the stored profile's category is "4".
                                // That is the category of the found or created row, not the local
                                // categ value.
                                orderLine.ProductItem.Width = pr.PRF_CAT.ToString()=="4" ? ap:0;
                                orderLine.ProductItem.Weight = quantityTot;
                                orderLine.ProductItem.Quantity = quantity;
                                orderLine.ProductItem.Code = datatable.Rows[i]["ARTTRS"].ToString();
                                orderLine.IgnoreIfExist = true;

                                order.Items.Add(orderLine);
                            }

                            DeliveryStockMaterialElement deliveryStockMaterialElement = new DeliveryStockMaterialElement();

                            // The delivered quantity is read from the column whose name the
                            // resource lookup returns, truncated like the ordered quantity. It
                            // reuses x.
                            double.TryParse(datatable.Rows[i][ResourceStrings.Lookup(37477)].ToString(), out x);

                            long deliveredQuantity = (int)x;

                            deliveryStockMaterialElement.OrderLine = currentlig;
                            deliveryStockMaterialElement.OrderQuantity = deliveredQuantity;

                            deliveryStockMaterialElement.InputItem.Company = ValvoNia.Base.CurrentCompany.ID.ToString();

                            // In inventory mode the action is always "C". Otherwise MRA01 "S" and
                            // "ATTENTE" are kept, and any other value, including empty, becomes
                            // "C".
                            string action = inventory ? "C" : datatable.Rows[i]["MRA01"].ToString();

                            if (action == "S")
                            {
                                deliveryStockMaterialElement.InputItem.ActionType = "S";
                            }
                            else if (action == "ATTENTE")
                            {
                                deliveryStockMaterialElement.InputItem.ActionType = "ATTENTE";
                            }
                            else
                                deliveryStockMaterialElement.InputItem.ActionType = "C";

                            deliveryStockMaterialElement.InputItem.Supplier = datatable.Rows[i]["LGNTRS"].ToString();
                            deliveryStockMaterialElement.InputItem.ProductItem.Profile = prfnam;
                            deliveryStockMaterialElement.InputItem.ProductItem.Material = matnam;
                            deliveryStockMaterialElement.InputItem.ProductItem.Length = b;
                            deliveryStockMaterialElement.InputItem.ProductItem.Width = pr.PRF_CAT.ToString()== "4" ? ap : 0;
                            deliveryStockMaterialElement.InputItem.ProductItem.Weight = quantityTot;
                            deliveryStockMaterialElement.InputItem.ProductItem.Quantity = deliveredQuantity;
                            deliveryStockMaterialElement.InputItem.ProductItem.Code = datatable.Rows[i]["ARTTRS"].ToString();

                            deliveryStockMaterialElement.InputItem.IDTraceability = datatable.Rows[i]["MRABON"].ToString();
                            deliveryStockMaterialElement.InputItem.InputDate = datatable.Rows[i]["ARLSAIAUJ"].ToString();

                            // Elements with the same order line and traceability ID are merged. An
                            // "S" row subtracts its quantity, a row with the same action adds it,
                            // and a row with any other action is dropped. Example: an existing C 5
                            // plus C 3 gives 8, and a following S 2 gives 6.
                            var line = delivrery.Items.FirstOrDefault(match => match.OrderLine == deliveryStockMaterialElement.OrderLine && match.InputItem.IDTraceability == deliveryStockMaterialElement.InputItem.IDTraceability);
                            if (line == null)
                            {
                                delivrery.Items.Add(deliveryStockMaterialElement);
                            }
                            else
                            {
                                if (deliveryStockMaterialElement.InputItem.ActionType=="S")
                                {
                                    line.InputItem.ProductItem.Quantity -= deliveryStockMaterialElement.InputItem.ProductItem.Quantity;
                                }
                                else
                                    if (line.InputItem.ActionType == deliveryStockMaterialElement.InputItem.ActionType)
                                        {
                                            line.InputItem.ProductItem.Quantity += deliveryStockMaterialElement.InputItem.ProductItem.Quantity;
                                        }

                            }

                            // currentEntrepot is overwritten on every row, so after the group it
                            // holds the last row's MRALIB. In inventory mode each row is written
                            // to the report instead.
                            if (!inventory)
                            {
                                int.TryParse(datatable.Rows[i]["MRALIB"].ToString(), out currentEntrepot);
                            }
                            else
                            {
                                sw.WriteLine(deliveryStockMaterialElement.InputItem.ProductItem.Profile + " " + deliveryStockMaterialElement.InputItem.ProductItem.Material + " / " +
                               string.Format("L{0} x W{1}", deliveryStockMaterialElement.InputItem.ProductItem.Length.Value,
                               deliveryStockMaterialElement.InputItem.ProductItem.Width.Value) +
                               datatable.Rows[i]["MRABON"].ToString().Trim() + " " + datatable.Rows[i]["MRADEC"].ToString().Trim() + " " +
         datatable.Rows[i]["MRAEMP"].ToString().Trim() + " " + string.Format("Quantity {0} Quantity {1} Supplier {2}",
         deliveryStockMaterialElement.InputItem.ProductItem.Quantity, deliveryStockMaterialElement.InputItem.ProductItem.Quantity,
         deliveryStockMaterialElement.InputItem.Supplier));
                            }

                            i++;

                            // Integer percentage: row 37 of 200 reports 18. NbTotal is at least 1
                            // here because a row has just been read.
                            OnForceProgressChanged(i * 100 / NbTotal, currentORDNUMBER, null);
                        }
                    }

                    // Groups keyed on LGDDLF get an "A" prefix on both the order and the delivery,
                    // so "1234" becomes "A1234". The prefix is added only after all lines are
                    // built, so the grouping tests compare unprefixed values.
                    if (customeDelivrynumberField == "LGDDLF")
                    {
                        delivrery.OrderNumber = order.Number = "A" + order.Number.Trim();
                    }

                    // An order line whose quantity is 0 takes the sum of its delivery elements.
                    // Example: a line ordered with 0 and delivered as 4 and 6 gets 10.
                    foreach (OrderMaterialEnquiryData orderMaterialEnquiryData in order.Items)
                    {
                        if (orderMaterialEnquiryData.ProductItem.Quantity == 0)
                        {
                            foreach (DeliveryStockMaterialElement line in delivrery.Items)
                            {
                                if (line.OrderLine == orderMaterialEnquiryData.OrderLine)
                                {
                                    orderMaterialEnquiryData.ProductItem.Quantity += line.InputItem.ProductItem.Quantity;
                                }
                            }
                        }
                    }

                    // msg records which call was running when an error occurred. Orders are sent
                    // before deliveries, so a failed order import skips that group's delivery.
                    // Inventory mode sends nothing.
                    var msg = "Creation";

                    try
                    {
                        if (!inventory)
                        {
                            plmApi.ImportStockOrders(new List<OrderMaterialEnquiry> { order });
                            msg = "Deliveries";
                            plmApi.ImportStockDeliveries(new List<DeliveryStockMaterial> { delivrery }, false);
                        }
                    }
                    catch (ApiException<ZalneBex.Exceptions.ErrorResponse> ex)
                    {
                        using (var sw1 = new StreamWriter(ValvoNia.Base.Param.sBaseFolder + ValvoNia.Base.CurrentCompany.ID + "LOG", true))
                        {
                            ValvoNia.Base.Log.WriteLog(ex, "");
                            sw1.WriteLine(System.DateTime.Now.ToString() + " " + msg + " " + order.Number + " " + currentORDNUMBER + " " + ex.Message);

                            if (!string.IsNullOrEmpty(ex.Response))
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.CadApp, "Reference " + currentORDNUMBER + " " + ex.Response.ToString(), "", "");
                                sw1.WriteLine(ex.Response.ToString());
                            }

                            if (!string.IsNullOrEmpty(ex.Result.DetailedMessage))
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.CadApp, "Reference " + currentORDNUMBER + " " + ex.Result.Message + " " + ex.Result.DetailedMessage, "", "");
                                sw1.WriteLine(ex.Result.DetailedMessage);
                            }

                            sw1.WriteLine("---------------------------");
                        }
                    }
                    catch (NormeLin.SP_SQLDatabaseException ex)
                    {
                        ValvoNia.Base.Log.WriteLog(ex, "");

                        ValvoNia.Base.Log.WriteLog(LogEventType.CadApp, "Reference " + currentORDNUMBER + " " + ex.MessageDetail, "", "");

                        using (var sw1 = new StreamWriter(ValvoNia.Base.Param.sBaseFolder + ValvoNia.Base.CurrentCompany.ID + "LOG", true))
                        {
                            sw1.WriteLine(System.DateTime.Now.ToString() + " Reference " + currentORDNUMBER + " " + ex.MessageDetail);
                        }
                    }
                    catch (Exception ex)
                    {
                        ValvoNia.Base.Log.WriteLog(ex, "");

                        using (var sw1 = new StreamWriter(ValvoNia.Base.Param.sBaseFolder + ValvoNia.Base.CurrentCompany.ID + "LOG", true))
                        {
                            sw1.WriteLine(System.DateTime.Now.ToString() + " Reference " + currentORDNUMBER + " " + ex.Message);
                        }
                    }

                    // This runs whether or not the API calls succeeded. Rows with MRALIB equal to
                    // the first row's value and ID+IDLE equal to the last row's value get status
                    // 'S'. The import query selects only empty or 'ATTENTE' status, so marked rows
                    // are not picked up by the next run.
                    try
                    {
                        if (!inventory)
                        {
                            cmdQuery = conn.CreateCommand();
                            cmdQuery.CommandTimeout = 0;

                            cmdQuery.CommandText = string.Format("UPDATE {0}.RCRA SET MRA01 = 'S'  WHERE MRALIB = {1} AND ID+IDLE= {2}", this.options.Library, newEntrepot, currentEntrepot);

                            ValvoNia.Base.Log.WriteLog(LogEventType.Technical, cmdQuery.CommandText, "", "");

                            try
                            {
                                // An OverflowException from the update is ignored; any other
                                // exception is logged by the outer catch and the loop goes on.
                                cmdQuery.ExecuteNonQuery();
                            }
                            catch (System.OverflowException)
                            { }
                        }
                    }
                    catch (Exception ex)
                    {
                        ValvoNia.Base.Log.WriteLog(ex, "");
                    }

                    nbBonCurrent++;
                }

                conn.Close();
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "");

                using (var sw1 = new StreamWriter(ValvoNia.Base.Param.sBaseFolder + ValvoNia.Base.CurrentCompany.ID + "LOG", true))
                {
                    sw1.WriteLine(System.DateTime.Now.ToString() + " Reference " + currentORDNUMBER + " " + ex.Message);
                }
            }

            // This is logged even after an error or a cancel, with the number of groups reached.
            ValvoNia.Base.Log.WriteLog(LogEventType.Plm, string.Format("Imported {0} lines", nbBonCurrent), "", "");

            // The report is closed so it is flushed to disk, then opened in Notepad for the user.
            if (inventory)
            {
                sw.Close();
                Process.Start("notepad.exe", "\"" + filePath + "\"");
            }
        }

        /// <summary>
        /// For each delivery the stored procedure returns for the current company, source rows with
        /// status other than 'T' or 'S' are read, a profile ID is looked up, and the certificate
        /// update procedure is called. Afterwards certificate rows are inserted for source records
        /// dated today or later. Any exception ends the whole step and is logged.
        /// </summary>
        private void Update_Certificate()
        {

            ValvoNia.Base.Log.WriteLog(LogEventType.Plm, "Update certificate", "", "");

            int nbNonTrouve = 0;

            try
            {
                OdbcConnection conn = new OdbcConnection("DSN=" + options.Odbc + ";Uid=<user>;Pwd=<password>;");

                conn.Open();

                var cmdQuery = conn.CreateCommand();

                cmdQuery.CommandTimeout = 0;

                OdbcDataReader odbcDataReader = null;
                DbCommand cmdSP = ConnexionManager.Default.GetCommand("PELNONOR_GALILIO_CERTIFICATE_GETALL");

                ConnexionManager.Default.AddIntParameter(cmdSP, "@COMPANY", CurrentCompany.ID);
                SP_DataTable datatable = null;
                // The datatable is filled through the ref argument.
                ConnexionManager.Default.GetSPTableEtDataAdapter(cmdSP, ref datatable);

                NbTotal = datatable.Rows.Count;

                int j = 0;

                foreach (System.Data.DataRow row in datatable.Rows)
                {
                    if (this.Cancel)
                    {
                        break;
                    }

                    // Division in double avoids integer truncation before the multiply: item 3 of
                    // 8 reports 37.
                    OnForceProgressChanged((int)(((double)(++j) / (double)NbTotal) * 100), row["MAGG_DELIVERY_NUMBER"].ToString(), null);

                    //UPDATE DELIVERY CERTIFICATE WITH THE SUCCESSOR POSITION

                    cmdQuery.CommandText = string.Format("SELECT * FROM {0}.RCRA INNER JOIN {1}.QTPRD ON QTPRD.PRDDATLOT{0}.RCRA.MRABARREND01 = QTPRD.MARQUE WHERE ID+IDLE = ? and MRA01 NOT IN ('T','S')",
                                                         this.options.Library, 
                                                         this.options.Library);
                    cmdQuery.Parameters.Clear();
                    cmdQuery.Parameters.AddWithValue("@deliveryNumber", row["MAGG_DELIVERY_NUMBER"].ToString());

                    // The reader is closed at the end of each delivery before the command runs
                    // again on the same connection.
                    odbcDataReader = cmdQuery.ExecuteReader();

                    while (odbcDataReader.Read())
                    {
                        // A row is handled only when MRAALHSLU, MRASDUB and MRAFYE1 are all
                        // non-empty. cab falls back to MRASDUB when MRAALHSLU is only whitespace.
                        if (!string.IsNullOrEmpty(odbcDataReader["MRAALHSLU"].ToString()) &&
                           (!string.IsNullOrEmpty(odbcDataReader["MRASDUB"].ToString()) && !string.IsNullOrEmpty(odbcDataReader["MRAFYE1"].ToString())))
                        {

                            var cab = odbcDataReader["MRAALHSLU"].ToString().Trim();

                            if (cab == "") cab = odbcDataReader["MRASDUB"].ToString().Trim();

                            DbCommand cmdProfil = ConnexionManager.Default.GetCommand(@"SELECT PRF_ID FROM PROFILE WHERE MAT_ID IN (SELECT mat_id 
                                                                            from MATERIAL WHERE MAT_NAM LIKE '%'+@MAT_NAM+'%') AND PRF_NAM = @PRF_NAM");

                            ConnexionManager.Default.AddParameter(cmdProfil, "@proNam", cab);
                            ConnexionManager.Default.AddParameter(cmdProfil, "@cablight", odbcDataReader["MRASDUB"].ToString().Trim());

                            var result = cmdProfil.ExecuteNonQuery();

                            var profId = cmdProfil.ExecuteScalar();

                            // ExecuteScalar returns null when no row matches. The lookup is then
                            // repeated with the delivery comment from the stored-procedure row,
                            // and profId can still be null when it reaches the update.
                            if (profId == null)
                            {
                                cmdProfil = ConnexionManager.Default.GetCommand(@"SELECT PRF_ID FROM PROFILE WHERE MAT_ID IN (SELECT mat_id 
                                                                            from MATERIAL WHERE MAT_NAM LIKE '%'+@MAT_NAM+'%') AND PRF_NAM = @PRF_NAM");

                                ConnexionManager.Default.AddParameter(cmdProfil, "@proNam", cab);
                                ConnexionManager.Default.AddParameter(cmdProfil, "@cablight", row["MAGG_DELIVERY_COMMENT"].ToString());

                                profId = cmdProfil.ExecuteScalar();
                            }

                            cmdSP = ConnexionManager.Default.GetCommand("PELNONOR_GALILIO_CERTIFICATE_UPDATE");

                            ConnexionManager.Default.AddParameter(cmdSP, "@PRF_ID", profId);
                            ConnexionManager.Default.AddParameter(cmdSP, "@MCT_DES", odbcDataReader["MRABON"].ToString().Trim());
                            ConnexionManager.Default.AddParameter(cmdSP, "@MCT_L", odbcDataReader["MRASDUB"].ToString().Trim());
                           
                            ConnexionManager.Default.AddParameter(cmdSP, "@MCT_W", odbcDataReader["MRAAUTHP"].ToString().Trim());
                            ConnexionManager.Default.AddParameter(cmdSP, "@MCT_E", odbcDataReader["LGHAIN"].ToString().Trim());
                            ConnexionManager.Default.AddParameter(cmdSP, "@MAGG_ID", row["MAGG_ID"]);

                            cmdSP.ExecuteNonQuery();

                            // Counts rows sent to the update procedure; the final log reports it
                            // as the number of certificates updated.
                            nbNonTrouve++;
                        }

                    }

                    odbcDataReader.Close();
                }


                int count = 0;

                // Builds today's date as a yyyyMMdd number: month 3, day 7 adds 307 to year*10000.
                // It is compared numerically with MERDATBLO in the query.
                var date = (DateTime.Today.Year * 10000) + (DateTime.Today.Month * 100) + DateTime.Today.Day;

                string jour = date.ToString();

                cmdQuery.CommandText = string.Format(@"SELECT * FROM {0}.Rcra INNER JOIN {0}.QTMSEANAX ON QTMSEANAX.MERCONLIE02 = RCRA.ID+{0}.RCRA.IDLE WHERE QTMSEANAX.MERDATBLO >= " + jour, this.options.Library);
                cmdQuery.Parameters.Clear();

                odbcDataReader = cmdQuery.ExecuteReader();

                while (odbcDataReader.Read())
                {
                    // One certificate row is inserted for each source row returned.
                    cmdSP = ConnexionManager.Default.GetCommand("INSERT INTO [DALDENOR].[dbo].[DALDENOR_CERTIFICATE]([MCT_CREATION_DATE],[MCT_DES],[MCT_L],[MCT_W],[MCT_E],[PRF_ID]) " +
                                                                "VALUES(@dat, @certificat, @MCT_L, @MCT_W, @MCT_E, @PRF_ID)");

                    ConnexionManager.Default.AddParameter(cmdSP, "@dat", odbcDataReader["date"].ToString());
                    ConnexionManager.Default.AddParameter(cmdSP, "@proNam", odbcDataReader["MRAALHSLU"].ToString().Trim());
                    ConnexionManager.Default.AddParameter(cmdSP, "@MCT_L", odbcDataReader["MRASDUB"].ToString().Trim());
                    ConnexionManager.Default.AddParameter(cmdSP, "@MCT_W", odbcDataReader["MRAAUTHP"].ToString().Trim());
                    ConnexionManager.Default.AddParameter(cmdSP, "@MCT_E", odbcDataReader["LGHAIN"].ToString().Trim());

                    cmdSP.ExecuteNonQuery();

                    count++;
                }

                odbcDataReader.Close();

                // The insert count is logged only when it is not zero.
                if (count > 0)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Plm, string.Format("{1} Certificates insered from date {0}", jour, count), "", "");
                }

                conn.Close();
            }
            catch (Exception ex)
            {
                // Errors go to the application log and are appended to the company "LOG" file; the
                // count below is still logged.
                ValvoNia.Base.Log.WriteLog(ex, "");

                using (var sw1 = new StreamWriter(ValvoNia.Base.Param.sBaseFolder + ValvoNia.Base.CurrentCompany.ID + "LOG", true))
                {
                    sw1.WriteLine(System.DateTime.Now.ToString() + " Certificate error " + ex.Message);
                }
            }

            ValvoNia.Base.Log.WriteLog(LogEventType.Plm, string.Format("Updating {0} certificates ", nbNonTrouve), "", "");
        }

        /// <summary>
        /// Builds the source query for the mode and runs the stock import, then the certificate
        /// step when not in inventory mode and not cancelled. It returns true on every path that
        /// reaches the end; failures show up only in the logs.
        /// </summary>
        public bool ImportData(bool inventory)
        {
            var cmd = "";

            if (!inventory)
            {
                // Only rows whose status is empty or 'ATTENTE' are imported; rows marked 'S' after
                // import are left out.
                cmd = "SELECT * FROM " + options.Library + ".RCRA INNER JOIN " + options.Library + ".RCRF ON RCRF.ID_FOU = RCRA.ID WHERE (MRA01='' OR MRA01 = 'ATTENTE') ";

                // The sort groups rows by MRALIB first. The CASE uses the first non-zero of
                // ARLSDCE or ARLSDCF as it is; for G to J the value is subtracted from 10000, so
                // ARLSDCG 250 sorts as 9750, and a row with all zeros sorts as 10000. Grouping in
                // Import_Stock depends on this order.
                cmd += @" ORDER BY RCRA.MRALIB, 
                case	when ARLSDCE<>0 then ARLSDCE 
		                when ARLSDCF<>0 then ARLSDCF 
		                when ARLSDCG<>0 then (10000-ARLSDCG) 
		                when ARLSDCH<>0 then (10000-ARLSDCH) 
		                when ARLSDCI<>0 then (10000-ARLSDCI) 
		                else (10000-ARLSDCJ) 
	                end, RCRA.MRABON, RCRA.LGNNEL";
            }
            else
            {
                // Inventory mode reads rows with status 'T', with no ORDER BY.
                cmd = "SELECT * FROM " + options.Library + ".RCRA INNER JOIN " + options.Library + ".RCRF ON RCRF.ID_FOU = RCRA.ID WHERE (MRA01='T')";
            }

            Import_Stock(cmd, inventory);

            if (!this.Cancel)
            {
                if (!inventory)
                {
                    Update_Certificate();
                }
            }

            return true;
        }
    }
}
