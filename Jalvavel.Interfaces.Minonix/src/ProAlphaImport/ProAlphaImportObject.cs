/*
 * Reads order rows from t_Export_GDF_Commande for three fixed client codes dated after
 * options.LastDate, and groups consecutive rows that share a Commande value into one
 * OrderMaterialEnquiry. Each enquiry that has items is sent to the backend through
 * ImportStockOrders, one order per call. Project, contract, profile and material names are looked
 * up in tables loaded once per run, and names not found get new rows before Save is called on the
 * session database. ConvertProfile normalises profile labels and AddLine turns one text line into
 * an order line. OnRun must supply options before ImportData runs, and LastDate moves forward with
 * every row read.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using ZalneBex.Exceptions;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.BackendApi;

namespace Jalvavel.Interfaces.Minonix.ProAlphaImport
{
    /// <summary>
    /// Runs as an application process taking ProAlphaImportArgs; OnRun produces no result value, so
    /// the object result type carries nothing.
    /// </summary>
    class ProAlphaImportObject : ApplicationProcess<ProAlphaImportArgs, object>
    {
        /// <summary>
        /// Supplies LastDate for the query and is written back row by row, so the caller's options
        /// object ends up holding the date of the last row read.
        /// </summary>
        ProAlphaImportOptions options;
        public override string Text { get { return "ProAlphaImport"; } }
        public override string Name { get { return "ProAlphaImport"; } }
        /// <summary>
        /// Leaves options null, so a run needs OnRun, or a later assignment, before ImportData
        /// builds its query.
        /// </summary>
        public ProAlphaImportObject()
        {
        }
        public ProAlphaImportObject(ProAlphaImportOptions options)
        {
            this.options = options;
        }
        protected override void OnRun(RunParam<ProAlphaImportArgs, object> param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("Import data");
            }
            // Options from the arguments replace any given to the constructor. The bool from
            // ImportData is dropped here, so a failed run shows only in the log.
            this.options = param.Args.Options;
            this.ImportData();
        }

        /// <summary>
        /// These fields are valid only while ImportData runs; database points at the using-scoped
        /// session, which is cleared in the finally block.
        /// </summary>
        private SP_Database database = null;
        private NormeLin.Base.Contract.Contract_Table contractTable;
        private NormeLin.Base.Project.Project_Table projectTable;
        private NormeLin.Base.Profile.Profile_Table profileTable;
        private NormeLin.Base.Material.Material_Table materialTable;

        /// <summary>
        /// Returns true once every row has been read, and false when an exception reaches the outer
        /// catch. API errors for one order are caught inside the loop and do not stop the run.
        /// </summary>
        public bool ImportData()
        {
            using (SP_Database sessionDatabase = new SP_Database())
            {
                this.database = sessionDatabase;
                // Each table is loaded whole once; every name lookup below is a FirstOrDefault
                // over these loaded rows rather than a query per row.
                this.contractTable = Contract_Factory.GetAll();
                this.projectTable = Project_Factory.GetAll();
                this.profileTable = Profile_Factory.GetAll();
                this.materialTable = Material_Factory.GetAll();


                this.database.Add(contractTable);
                this.database.Add(projectTable);
                this.database.Add(profileTable);
                this.database.Add(materialTable);

                DbCommand cmd = null;
                DbDataReader reader = null;
                try
                {
                    var contributorRole = ContributorRole.COMPANY;

                    var apiContext = new ContextBase();
                    WebApiHelper.UpdateServiceUserInfo(apiContext);

                    var apiAppInfo = new BackendApiCallerImportData(apiContext, contributorRole);
                    // Quotes in LastDate are doubled so the value stays inside the SQL literal,
                    // and a null LastDate becomes an empty string. LastDate is written back as
                    // yyyyMMdd, so the next run compares against that format.
                    cmd = ConnexionManager.Default.GetCommand(
                        "select * from t_Export_GDF_Commande where 1=1 and CodeClient IN ('U130170','U130040','U130100') and  DateCommande > '" + (this.options.LastDate ?? "").Replace("'", "''") + "'");
                    reader = ConnexionManager.Default.GetReader(cmd);
                    OrderMaterialEnquiry orderMaterialEnquiry = null;

                    // enReaderRead is shared by the outer and inner loops. The inner loop advances
                    // the reader, and the first row of the next order stays current for the next
                    // outer pass, which starts a new enquiry from it.
                    bool enReaderRead = reader.Read();
                    while (enReaderRead)
                    {
                        // Set by NumRepere "4" rows and appended to every item's material once the
                        // whole order has been read.
                        string addToMaterial = "";
                        // Header fields come from the first row of the group. A date read as
                        // DateTime is written as dd/MM/yyyy; any other value keeps its text with
                        // hyphens removed, so "yyyy-MM-dd" becomes yyyyMMdd.
                        orderMaterialEnquiry = new OrderMaterialEnquiry() {
                            Company = CurrentCompany.ID.ToString(),
                            Number =   reader["Commande"].ToString(),
                            Supplier = reader["Client"].ToString().Trim().ToUpper(),
                            SupplierCode = reader["CodeClient"].ToString(),
                            OrderDate = (reader["DateCommande"] is DateTime) ? ((DateTime)reader["DateCommande"]).ToString("dd/MM/yyyy") : reader["DateCommande"].ToString().Replace("-", ""),
                            DeliveryDate = (reader["DateLivraison"] is DateTime) ? ((DateTime)reader["DateLivraison"]).ToString("dd/MM/yyyy") : reader["DateLivraison"].ToString().Replace("-", ""),
                            Referency = reader["Affaire"].ToString(),
                            CreateIfNotExists=true

                        };

                        string[] _commentaire = reader["CommentaireCde"].ToString().Split(';');
                        //Projet;Client;Comment;DateArrivage
                        string []_projet = reader["Affaire2Cde"].ToString().Split(';');
                        // The first field of Affaire2Cde is the project code; an empty value, "-"
                        // or "0" means the order has no project.
                        _projet[0] = _projet[0].Trim();
                        if (_projet[0] != "" && _projet[0] != "-" && _projet[0] != "0")
                        {
                            orderMaterialEnquiry.Project = _projet[0].Trim().ToUpper();
                            // Names are matched after trimming the stored value against the
                            // upper-cased code. The comparison is case-sensitive, so a name stored
                            // in lower case is not found.
                            Contract_Row _contract_Row = this.contractTable.FirstOrDefault(x => x.CNT_NAM.ToString().Trim() == orderMaterialEnquiry.Project);
                            if (_contract_Row == null)
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Création du client :" + orderMaterialEnquiry.Project);
                                // The new contract gets only a name. Save runs before the project
                                // row below reads _contract_Row.CNT_ID.
                                _contract_Row = new Contract_Row(contractTable.GetTable()) { CNT_NAM = orderMaterialEnquiry.Project };
                                this.contractTable.NewRow(_contract_Row);
                                this.database.Save();
                            }
                            // A missing project is created with the current company, the contract
                            // found or just created, and COM_ORI 9.
                            Project_Row _project_Row = this.projectTable.FirstOrDefault(x => x.COM_NAM.ToString().Trim() == orderMaterialEnquiry.Project);
                            if (_project_Row == null)
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Création du projet :" + orderMaterialEnquiry.Project);
                                _project_Row = new Project_Row(projectTable.GetTable()) { CPY_ID= CurrentCompany.ID.ToString(),CNT_ID=_contract_Row.CNT_ID, COM_NAM = orderMaterialEnquiry.Project,COM_ORI=9 };
                                this.projectTable.NewRow(_project_Row);
                                this.database.Save();
                            }

                        }

                        if (_commentaire.Length > 2 && _commentaire[2] != "" && _projet.Length > 2)
                        {
                            // The comment is the third part of the project field
                            // (Projet;Client;Comment;DateArrivage); a shorter field sets none.
                            orderMaterialEnquiry.Comment = _projet[2].Trim();
                        }


                        // Stops at the end of the data or at the first row whose Commande text
                        // differs, which ends the current order.
                        while (enReaderRead && orderMaterialEnquiry.Number == reader["Commande"].ToString())
                        {
                            //affaire
                            string affaire = reader["Affaire"].ToString();
                            //repere
                            if (reader["NumRepere"].ToString() == "4")
                            {
                                // NumRepere "4" rows add no line; they only set the material
                                // suffix. For example, Affaire "ABCDEF" gives "ABC". Affaire "COL"
                                // or a value shorter than three characters leaves the suffix
                                // unchanged, and a later such row overwrites an earlier one.
                                if (affaire != "COL" && affaire.Length >= 3)
                                    addToMaterial = affaire.Substring(0, 3);
                            }
                            else
                            {
                                // m becomes the profile name and l the material text, which is
                                // passed to AddLine as epaisseur.
                                string m = "";
                                string l = "";
                                string profile = reader["Libelle"].ToString();
                                // profile
                                string[] material = reader["Numerotation"].ToString().Split(';');

                                // BOULON
                                if (profile == "BOULON" || profile=="UPN")
                                {
                                    // BOULON and UPN rows take their profile from the first
                                    // Numerotation field.
                                    m = ConvertProfile(material[0]);

                                }
                                else if (profile.StartsWith("SABOT"))
                                {
                                    // SABOT rows use the first field when it contains "SABOT" or
                                    // when there are fewer than three fields, and the third field
                                    // otherwise.
                                    m = ConvertProfile((material[0].Contains("SABOT") || (material.Length < 3) ? material[0] : material[2]));
                                }
                                else if (!profile.StartsWith("CORNIERE"))
                                {
                                    // Every other label is converted directly; CORNIERE labels
                                    // leave m empty here and get their name in the block below.
                                    m = ConvertProfile(profile);
                                }

                                // The material is the first piece of the second field split on ','
                                // or '/'; for example, "A,B" gives "A". With no second field, l
                                // stays empty.
                                string[] n = null;
                                // n° du profil 
                                if (material.Length > 1)
                                    n = material[1].Split(new[] { ',', '/' });
                                if (n != null)
                                    if (n.Length != 0)
                                        l = n[0].Trim();
                                // Angle profiles (CORNIERE) take their name from the text after
                                // "L" in the second or third field, skipping six characters after
                                // the "L"; the third field wins when both hold one. Fields that
                                // are missing are skipped.
                                if (material[0].Contains ("CORNIERE")) {
                                    string l2 = ""; 
                                    if(material.Length > 1 && material[1].Contains("L")) 
                                    {
                                        l2 = material[1].Substring(material[1].IndexOf("L") + 6 ).Replace(" ", "").Replace("'","");
                                    }
                                    if (material.Length > 2 && material[2].Contains("L"))
                                    {
                                        l2 = material[2].Substring(material[2].IndexOf("L") + 6).Replace(" ", "").Replace("'", "");
                                    }
                                    // Built directly rather than through ConvertProfile, so no
                                    // profile row is looked up or created for this name. For
                                    // example, l2 "60*6MM" gives "CAE 60*6".
                                    m = "CAE " + l2.Replace("MM", "");

                                    // The material becomes the second comma piece of the third
                                    // field, or that field whole when it has no comma. With no
                                    // third field, the l found above is kept.
                                    string [] l2s = material.Length > 2 ? material[2].Split(',') : new[] { l };
                                    l = l2s.Length > 1 ? l2s[1].Trim() : l2s[0].Trim();

                                }
                                m = m.ToUpper();
                                l = l.ToUpper();
                                double _ef, _la;
                                int _qt;
                                // A failed parse leaves 0. Largeur feeds the quantity derivation
                                // in AddLine, and QteBesoin chooses which derivation applies.
                                double.TryParse(reader["Longueur"].ToString(), out _ef);
                                double.TryParse(reader["Largeur"].ToString(), out _la);
                                int.TryParse(reader["QteBesoin"].ToString(), out _qt);
                                // Only materials starting with 'P' have "PNI" replaced by "NT".
                                if (l.Length > 0)
                                    if (l[0] == 'P')
                                        l = l.Replace("PNI", "NT");

                                // "AMP" is cut only when it does not open the text, while "LTE" is
                                // cut wherever it appears, even at index 0; for example, "S235AMP"
                                // becomes "S235".
                                if (l.IndexOf("AMP") > 0) l = l.Substring(0, l.IndexOf("AMP"));
                                if (l.IndexOf("LTE") >= 0) l = l.Substring(0, l.IndexOf("LTE"));
                                l = l.Replace("MM", "");


                                // The third Numerotation field is tried as a line unless Affaire
                                // contains "MM".
                                if (material.Length > 2)
                                {
                                    if (!affaire.Contains("MM"))
                                    {
                                        AddLine(orderMaterialEnquiry, material[2], m, l, _la, _qt, _ef);
                                    }
                                }

                                if (reader["CheminBDC"].ToString().StartsWith("{"))
                                {
                                    // Values starting with "{" are treated as RTF; a RichTextBox
                                    // converts them to plain text, and each text line becomes a
                                    // candidate line.
                                    using (System.Windows.Forms.RichTextBox i = new System.Windows.Forms.RichTextBox())
                                    {
                                        i.Rtf = reader["CheminBDC"].ToString();
                                        material = i.Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                                    }
                                }
                                else
                                {
                                    // Without RTF, each comma-separated piece of Affaire, with
                                    // "MM" removed, becomes a candidate; empty pieces are dropped,
                                    // so "a,,b" gives two candidates.
                                    material = affaire.Replace("MM", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                }
                                // plan 
                                for (int i = 0; i < material.Length; i++)
                                {
                                    // AddLine keeps only candidates that yield a positive integer
                                    // quantity and a length over 1000 mm, so most candidates can
                                    // add nothing.
                                    AddLine(orderMaterialEnquiry, material[i], m, l, _la, _qt, _ef);
                                }

                            }

                            // The cast needs DateCommande to be a DateTime; any other value throws
                            // here and the outer catch ends the run with false.
                            options.LastDate = ((DateTime)reader["DateCommande"]).ToString("yyyyMMdd");
                            enReaderRead = reader.Read();
                        }

                        try
                        {
                            // An order with no items is not saved, counted or sent.
                            if (orderMaterialEnquiry.Items.Count > 0)
                            {
                                foreach (var orderMaterialEnquiryData in orderMaterialEnquiry.Items)
                                {
                                    // The suffix is joined with "MM"; for example, material "S235"
                                    // with suffix "ABC" becomes "S235MMABC".
                                    if(addToMaterial!="")
                                        orderMaterialEnquiryData.ProductItem.Material = orderMaterialEnquiryData.ProductItem.Material + "MM" + addToMaterial;

                                    // Materials not found are created with description "acier" and
                                    // density 7.85.
                                    var material_Row = this.materialTable.FirstOrDefault(x => x.MAT_NAM.ToString().Trim() == orderMaterialEnquiryData.ProductItem.Material);
                                    if (material_Row == null)
                                    {
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Création du matériaux :" + orderMaterialEnquiryData.ProductItem.Material);
                                        material_Row = new Material_Row(materialTable.GetTable()) { MAT_NAM = orderMaterialEnquiryData.ProductItem.Material, MAT_DES = "acier", MAT_DENS = 7.85 };
                                        this.materialTable.NewRow(material_Row);
                                    }

                                }


                                // NbTotal counts orders sent and serves as the progress value.
                                // Save runs before the API call, so rows created for this order
                                // are saved even when the call then fails.
                                this.NbTotal++;
                                this.OnProgressChanged(this.NbTotal, "Import commande " + orderMaterialEnquiry.Number);
                                this.database.Save();

                                // Sending one order per call means an API error affects only this
                                // order.
                                apiAppInfo.ImportStockOrders(new List<OrderMaterialEnquiry>() { orderMaterialEnquiry });

                            }


                        }
                        catch (ApiException<ErrorResponse> api)
                        {
                            // The error is logged and appended to importError.log in the base
                            // folder, and the loop then moves on to the next order.
                            using (StreamWriter w = new StreamWriter(ValvoNia.Base.Param.sBaseFolder + "importError.log", true))
                            {
                                ValvoNia.Base.Log.WriteLog(api, "", "", false);
                                w.WriteLine(DateTime.Now.ToString() + ";" + orderMaterialEnquiry.Number + " " + api.Message);
                                if (!string.IsNullOrEmpty(api.Response))
                                {
                                    ValvoNia.Base.Log.WriteLog(LogEventType.Error, api.Response.ToString());
                                    w.WriteLine(api.Response.ToString());
                                }
                                if (!string.IsNullOrEmpty(api.Result.DetailedMessage))
                                {
                                    ValvoNia.Base.Log.WriteLog(LogEventType.Error, api.Result.Message + ";" + api.Result.DetailedMessage);
                                    w.WriteLine(api.Result.DetailedMessage);
                                }
                                w.WriteLine("################################");
                            }
                        }




                    }

                    // A final progress report of 100 marks the end of the loop.
                    OnProgressChanged(100, "");

                    return true;
                }
                catch (Exception ex)
                {
                    // Any other exception ends the whole run. Orders sent before it are not
                    // undone, and LastDate already holds the date of the last row read.
                    ValvoNia.Base.Log.WriteLog(ex);
                    return false;
                }
                finally
                {
                    // The session database, which holds the loaded tables, is cleared here
                    // along with the reader and command.
                    sessionDatabase.Clear();
                    if (reader != null) reader.Dispose();
                    if (cmd != null) cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Normalises a profile label: "/" and "X" become "*" outside known prefixes, commas become decimal points, and
        /// known prefixes are rewritten. A name not found in the profile table is added only when a
        /// prefix set a category. Example: "PLAT ACIER 10*10*200" gives parts "10","10","200" and
        /// is shortened to "PLA10X200", the first three characters, then the shared dimension.
        /// </summary>
        private string ConvertProfile(string p)
        {
            string type = "";
            string prf = p;

            // A fixed fragment is removed before the text is upper-cased.
            prf = prf.Replace("MM Ã  22/10", "").ToUpper();

            // Every '/' becomes '*', and then the "C/B " and "FERU30/" prefixes are restored so
            // the prefix checks below still match them.
            prf = prf.Replace('/', '*').Replace("C*B ", "C/B ").Replace("FERU30*", "FERU30/");

            // 'X' becomes '*' as well, and "INO*3" is put back to "INOX3". For example, "PLAT
            // ACIER 10X10X200" becomes "PLAT ACIER 10*10*200".
            prf = prf.Replace('X', '*').Replace("INO*3", "INOX3");

            // Decimal commas become points so dimensions use one separator.
            prf = prf.Replace(',', '.');

            // Only the first matching prefix applies. Each branch sets type, which is the category
            // given to a profile row if one is created below.
            if (prf.StartsWith("D INOX3"))
            {
                prf = "D " + prf.Substring(4);
                type = "UPN";
            }
            else if (prf.StartsWith("TUTB INOX3"))
            {
                prf = "TUB " + prf.Substring(4);
                type = "UPN";
            }
            else if (prf.StartsWith("TUTRONÃ.INOX3"))
            {
                prf = "TUB T" + prf.Substring(8);
                type = "UPN";
            }
            else if (prf.StartsWith("C/B INOX3"))
            {
                // Only the first '*' piece after the prefix is kept in the name.
                string[] c = prf.Substring(7).Split('*');
                prf = "C/B " + prf.Substring(7);
                if (c.Length != 0)
                {
                    prf = "C/B " + c[0];
                }
                type = "SABOT";
            }
            else if (prf.StartsWith("BOULON INOX3"))
            {
                prf = "BOULON " + prf.Substring(7);
                type = "BOULON";
            }
            else if (prf.StartsWith("PLAT ACIER") || prf.StartsWith("PLAT INOX3"))
            {
                type = "PLAT";
                // "PLAT ACIER" and "PLAT INOX3" are both ten characters long, so the dimensions
                // start after index 10. The name is shortened only for three parts whose first two
                // are equal.
                string[] a = prf.Substring(10).Trim().Split('*');
                if (a.Length == 3 && a[0] == a[1])
                {
                    prf = prf.Substring(0, 3) + a[0] + "X" + a[2];
                }

            }
            else if (prf.StartsWith("FERU30/"))
            {
                type = "SABOT";
            }
            else if (prf.StartsWith("FERRURE ACIER"))
            {
                type = "BOUCHON";
            }
            else if (prf.StartsWith("CERCLE INOX3"))
            {
                type = "BOULON";
                prf = "CERCLE" + prf.Substring(6);
            }
            else if (prf.StartsWith("CORNIERE INOX3 ") || prf.StartsWith("CORNIERE INOX3"))
            {
                // Like PLAT, three parts whose first two are equal are joined as first "X" third.
                string[] material = prf.Substring(6).Split('*');
                prf = "CAE " + prf.Substring(6);
                type = "UPN";
                if (material.Length == 3 && material[0] == material[1])
                {
                    prf = "CAE " + material[0] + "X" + material[2];
                }
            }
            else if (prf.StartsWith("I.P.E .ACIER"))
            {
                type = "IPE";
                // "I.P.E .ACIER" is twelve characters long, so whatever follows it is appended to
                // "IPE".
                prf = "IPE" + prf.Substring(12);
            }
            else if (prf.StartsWith("I.P.E.INOX3"))
            {
                type = "IPE";
            }
            else if (prf.StartsWith("L "))
            {
                prf = "CAE" + prf.Substring(2);
                type = "UPN";
            }
            else if (prf.StartsWith("CORNIERE ACIER"))
            {
                // "CORNIERE ACIER" is fourteen characters long, so it is replaced by "CAE" and the
                // rest is kept.
                prf = "CAE" + prf.Substring(14);
                type = "UPN";
            }

            // The three-letter suffix is removed whole.
            if (prf.EndsWith("AMP") || prf.EndsWith("LTE")) prf= prf.Substring(0,prf.Length-3);

            // The lookup matches the whole normalised name against trimmed PRF_NAM values.
            Profile_Row profile_Row = this.profileTable.FirstOrDefault(x => x.PRF_NAM.ToString().Trim() == prf);
            if (profile_Row == null)
            {
                // An unknown name with no category is still returned but is not added to the
                // table.
                if (type != "")
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Création du profil :" + prf);
                    profile_Row = new Profile_Row(profileTable.GetTable()) { PRF_NAM = prf, PRF_DES = "Acier", PRF_CAT = type, PRF_PDS = 1 };
                    // The weight is computed from the new row; a result of 0 is replaced by 0.01
                    // so no created profile has zero weight.
                    NormeLin.Base.Profile.Profile_Row.ComputeProfileWeight(profile_Row);
                    if (profile_Row.PRF_PDS.ToDouble() == 0) profile_Row.PRF_PDS = 0.01;

                    this.profileTable.NewRow(profile_Row);
                }
            }
            else
            {
                // Existing profiles with zero weight are recomputed using the same 0.01 fallback.
                if (profile_Row.PRF_PDS.ToDouble() == 0)
                {
                    NormeLin.Base.Profile.Profile_Row.ComputeProfileWeight(profile_Row);
                    if (profile_Row.PRF_PDS.ToDouble() == 0) profile_Row.PRF_PDS = 0.01;
                }
            }
            // The normalised name is returned whether or not a profile row exists.
            return prf;
        }

        /// <summary>
        /// Parses s into a quantity m, a length r and a width l. The epaisseur argument becomes the
        /// item's material, and largeur can supply the quantity; longueur is not read.
        /// </summary>
        private void AddLine(OrderMaterialEnquiry p, string s, string profile, string epaisseur, double largeur, int qt, double longueur)
        {
            string r = "";
            string l = "";
            string m = "";
            try
            {
                // For example, "largeur = 2500mm" sets r to "2500", which is used as the length.
                if (s.Contains("largeur ="))
                {
                    int lIndex = s.IndexOf("largeur =");
                    // The text after "largeur =" starts with the value.
                    r = s.Substring(lIndex + "largeur =".Length).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0].Replace("mm", "");
                }
                // "L =" is checked after "largeur =", so when both appear its value wins.
                if (s.Contains("L ="))
                {
                    int lIndex = s.IndexOf("L =");
                    r = s.Substring(lIndex + 3).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0].Replace("mm", "");
                }
                // Any of these words makes the first token the quantity; the larg/long scan below
                // can then replace it.
                if (s.IndexOf("Long", StringComparison.OrdinalIgnoreCase) >= 0 || s.IndexOf("Lgth", StringComparison.OrdinalIgnoreCase) >= 0 || s.IndexOf("Lgc", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    m = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0];
                }

                // Whole words containing "larg" or "long" take the token before them as quantity;
                // the first "mm" token's successor is the width, the second one's the length. At
                // index 0 or at the end these positions are skipped.
                if (s.IndexOf("larg", StringComparison.OrdinalIgnoreCase) >= 0 || s.IndexOf("long", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string[] t = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    m = t[0];
                    // For example, in "x 3 longueur" the second token, "3", is taken as the
                    // quantity.
                    if (t.Length > 2 && (t[2].StartsWith("larg", StringComparison.OrdinalIgnoreCase) || t[2].StartsWith("long", StringComparison.OrdinalIgnoreCase)))
                    {
                        m = t[1];
                    }
                    int i2 = 0;
                    int _l = 0;
                    for (i2 = 0; i2 < t.Length; i2++)
                    {
                        if (i2 > 0 && ((t[i2].IndexOf("larg", StringComparison.OrdinalIgnoreCase) >= 0) || (t[i2].IndexOf("long", StringComparison.OrdinalIgnoreCase) >= 0)))
                        {
                            m = t[i2 - 1];
                        }

                        if (t[i2] == "mm" && i2 + 1 < t.Length)
                        {
                            if (_l == 0) l = t[i2 + 1].Replace("mm", "");
                            if (_l == 1) r = t[i2 + 1].Replace("mm", "");
                            _l++;
                        }
                    }
                }
            }
            catch { }

            // The length comes from r and the width from l; text that does not parse gives 0.
            double.TryParse(r, out double l1);
            double.TryParse(l, out double e1);

            // Without a quantity in the text, QteBesoin 2 or 20 derives one from largeur divided
            // by the length in metres; for example, largeur 6000 and length 2000 give 3. Any other
            // non-zero QteBesoin leaves m empty, so no line is added, and QteBesoin 0 uses largeur
            // itself.
            if (m == "")
            {
                if (qt != 0)
                {
                    switch (qt)
                    {
                        case 2:
                        case 20:
                            if (l1 > 0)
                                m = (largeur / (l1 / 1000)).ToString();
                            break;
                    }

                }
                else
                {
                    m = largeur.ToString();
                }
            }

            // The quantity must parse as an integer, so a derived "2.5" gives 0 and no line is
            // added.
            int.TryParse(m, out int i);
            if (i > 0 && l1 > 1000)
            {
                OrderMaterialEnquiryData tmp = new OrderMaterialEnquiryData();
                tmp.ProductItem.Profile = profile;
                // Order line numbers are 1-based and follow the order in which items are added to
                // the enquiry.
                tmp.OrderLine = p.Items.Count + 1;
                tmp.ProductItem.Length = new Measurement(UOM.mm, l1);
                tmp.ProductItem.Width = new Measurement(UOM.mm, e1);
                tmp.ProductItem.Material = epaisseur;
                tmp.ProductItem.Quantity = i;
                p.Items.Add(tmp);
            }
        }
    }
}
