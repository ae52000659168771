/*
 * Connects SysaroController to the host's link framework. SysaroWebApi exposes the controller
 * type, reports a licence feature, keeps its WebApiOptions in serializable form and maps the route
 * that reaches ExportStatus. StatusData, ElementData and ElementDataFeedback form the nested shape
 * the controller serializes: a company holds elements, and each element holds feedback lines.
 * CompanyList turns a company name, or a "*"-prefixed fragment, into CompanyListElement rows taken
 * from the company table. It escapes the text for a DataTable filter expression. ProjectDataClass
 * only holds two name/id pairs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Extensions;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System.Windows.Forms;
using NormeLin;
using System.Xml.Serialization;
using Newtonsoft.Json;
using NormeLin.Base.Company;
using Convert = System.Convert;

namespace Jalvavel.Interfaces.Sysaro.WebApi
{
    public class SysaroWebApi : ILinkWebApi, ILinkObject
    {
        /// <summary>
        /// Feature entry for Features.CustomInterface, looked up once in the constructor and only
        /// when Manager is already initialized.
        /// </summary>
        private FeatureInfo softProtect = null;

        /// <summary>
        /// Tells the host which ApiController class serves this link.
        /// </summary>
        public Type ControlerType
        {
            get { return typeof(SysaroController); }
        }

        private WebApiOptions options = null;

        private Data.Base.Link.Link_Row linkRow = null;

        public Data.Base.Link.Link_Row LinkRow
        {
            get { return linkRow; }
            set { linkRow = value; }
        }
        /// <summary>
        /// No configurable options are offered, so ShowDialogOptions returns OK without showing any
        /// dialog.
        /// </summary>
        public bool HasOptions
        {
            get { return false; }
        }
        public string Name
        {
            get { return Settings.Default.SysaroLinkWebApi_name; }
        }


        public SysaroWebApi()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

            options = new WebApiOptions();
        }
        public Boolean CheckLicense()
        {
            return softProtect.IsValid;
        }
        public void DeserializeOptions(string xml)
        {
            // Deserialize can yield null. Falling back to defaults keeps the options field
            // non-null, as the constructor and SetOptions also do, so GetOptions and
            // SerializeOptions always have an object to work with.
            options = LinkDllLoader.Deserialize<WebApiOptions>(xml);
            if (options == null)
                options = new WebApiOptions();
        }
        public Stream GetDocStream()
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(Settings.Default.SysaroLinkIE_doc_fileName);
        }
        public LinkOptions GetOptions()
        {
            return options;
        }
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }
        /// <summary>
        /// A null argument is ignored and the current options are kept. Any non-null options that
        /// are not WebApiOptions throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                WebApiOptions defOptions = options as WebApiOptions;
                if (defOptions == null)
                    throw new ArgumentOutOfRangeException();
                this.options = defOptions;
            }
        }
        public DialogResult ShowDialogOptions()
        {
            return DialogResult.OK;
        }

        /// <summary>
        /// The collection arrives as object; anything that is not an HttpRouteCollection is
        /// ignored, and no route or log entry is written.
        /// </summary>
        public void MapRoutes(object routeCollection)
        {
            var rc = routeCollection as HttpRouteCollection;
            if (rc != null)
            {
                Log.WriteLog(LogEventType.Information, Settings.Default.SysaroLinkWebApi_state, "", "");
                rc.MapHttpRoute(Settings.Default.SysaroController_name,
                    "{controller}/{action}/{cpyNam}/{project}/{status}",
                    new { action = "ExportStatus", controller = Settings.Default.SysaroController_name, status = RouteParameter.Optional });
            }
        }
    }

    
    /// <summary>
    /// One feedback line of an element. Json.NET writes the public properties, so the underscored
    /// property names become the JSON keys.
    /// </summary>
    [Serializable]
    public class ElementDataFeedback
    {

        private string feedbackType = string.Empty;
        private double previsionalTime = 0;
        private double partsProduced = 0;
        private double weightProduced = 0;
        private double producedTime = 0;


        public string Feedback_Type
        {
            get { return feedbackType; }
            set { feedbackType = value; }
        }
        public double Previsional_Time
        {
            get { return previsionalTime; }
            set { previsionalTime = value; }
        }
        public double Parts_Produced
        {
            get { return partsProduced; }
            set { partsProduced = value; }
        }
        public double Weight_Produced
        {
            get { return weightProduced; }
            set { weightProduced = value; }
        }
        public double Produced_Time
        {
            get { return producedTime; }
            set { producedTime = value; }
        }

    }

    [Serializable]
    public class ElementData
    {
        /// <summary>
        /// These public id fields are marked JsonIgnore, so the serialized element carries only the
        /// named properties.
        /// </summary>
        [JsonIgnore]
        public int cntId = 0;
        [JsonIgnore]
        public int dwgId = 0;
        [JsonIgnore]
        public int comId = 0;
        private string project = string.Empty;
        private string contract = string.Empty;
        private string drawing = string.Empty;
        private string status = string.Empty;
        private double weight = 0;
        private double paintingSurface = 0;
        private int partsCount = 0;
        /// <summary>
        /// Starts as an empty list, so an element with no feedback serializes as [] unless the
        /// setter assigns null.
        /// </summary>
        private List<ElementDataFeedback> feedback = new List<ElementDataFeedback>();


        public string Project
        {
            get { return project; }
            set { project = value; }
        }
        public string Contract
        {
            get { return contract; }            
            set { contract = value; }
        }
        public string Drawing
        {
            get { return drawing; }
            set { drawing = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        public double Painting_Surface
        {
            get { return paintingSurface; }
            set { paintingSurface = value; }
        }
        public int Parts_count
        {
            get { return partsCount; }
            set { partsCount = value; }
        }
        public List<ElementDataFeedback> Feedback
        {
            get { return feedback; }
            set { feedback = value; }
        }
    }

    [Serializable]
    public class StatusData
    {
        private string _company = string.Empty;
        private string _cmp_cod = string.Empty;
        /// <summary>
        /// Starts empty, so a company with no elements serializes with an empty Elements array.
        /// </summary>
        private List<ElementData> _elements = new List<ElementData>();


        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }
        public string Company_Code
        {
            get { return _cmp_cod; }
            set { _cmp_cod = value; }
        }
        public List<ElementData> Elements
        {
            get { return _elements; }
            set { _elements = value; }
        }
    }

    /// <summary>
    /// One matched company row, filled by CompanyList.BuildList from the company's code, name and
    /// ID columns.
    /// </summary>
    public class CompanyListElement
    {
        public int cpyId = 0;
        public string cpyNam = string.Empty;
        public string cpyCod = string.Empty;
    }

    public class CompanyList
    {
        private List<CompanyListElement> bradavanCpyData;

        public List<CompanyListElement> CompanyListElements
        {
            get { return bradavanCpyData; }
        }

        public CompanyList()
        {
            bradavanCpyData = new List<CompanyListElement>();
        }

        /// <summary>
        /// Clears earlier results first, so a repeated call never accumulates rows. It returns
        /// false for null or empty input, an empty or missing company table, or no matching rows.
        /// It returns true once at least one company is added.
        /// </summary>
        public bool BuildList(string cpy)
        {
            bradavanCpyData.Clear();
            if (string.IsNullOrEmpty(cpy))
                return false;
        
            var dtBradavan = NormeLin.Base.Company.Company_Factory.GetAll();
            if(dtBradavan != null && dtBradavan.Count>0)
            {
                string select = string.Empty;
                // Single quotes are doubled before either branch, so the value stays inside the
                // filter's string literal. For example, A'B becomes CPY_NAM = 'A''B'. The leading
                // "*" is not a quote, so Substring(1) on the escaped text still drops exactly that
                // marker.
                string escapedCpy = cpy.Replace("'", "''");
                if (cpy.Left(1) == "*")
                    select = string.Format("{0} Like '%{1}%'", Company_Constants.CPY_NAM, EscapeLikeValue(escapedCpy.Substring(1)));
                else
                    select = string.Format("{0} = '{1}'", Company_Constants.CPY_NAM, escapedCpy);

                Company_Row[] tmpRows = dtBradavan.Select(select);
                if(tmpRows != null && tmpRows.Length>0)
                {
                    foreach(var r in tmpRows)
                    {
                        CompanyListElement cpyData = new CompanyListElement();
                        cpyData.cpyCod = r.CPY_COD.ToString();
                        cpyData.cpyNam = r.CPY_NAM.ToString();
                        cpyData.cpyId = r.CPY_ID.ToInt32(0);
                        bradavanCpyData.Add(cpyData);
                    }
                }
            }

            if (bradavanCpyData.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Wraps *, %, [ and ] in brackets, which a DataColumn LIKE expression reads as literal
        /// characters. For example, "50%" becomes "50[%]" and the pattern matches names containing
        /// "50%".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Holds two name/id pairs; ComNam and ComId read and write the fields cmpNam and cmpId.
    /// </summary>
    public class ProjectDataClass
    {
        private string cntNam = string.Empty;
        private string cmpNam = string.Empty;
        private int cntId = 0;
        private int cmpId = 0;

        public string CntNam
        {
            get { return cntNam; }
            set { cntNam = value; }
        }
        public string ComNam
        {
            get { return cmpNam; }
            set { cmpNam = value; }
        }
        public int CntId
        {
            get { return cntId; }
            set { cntId = value; }
        }
        public int ComId
        {
            get { return cmpId; }
            set { cmpId = value; }
        }
    }
}
