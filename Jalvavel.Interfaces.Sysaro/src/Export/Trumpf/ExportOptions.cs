/*
 * Holds the settings for a link export: switches for CAM, DXF and XML output, a nested
 * AutocadExportOptions object, and a list of material correspondences that XmlSerializer writes as
 * MaterialCorrespondance items inside a MaterialCorrespondances element. GetMaterialCode walks
 * that list in order and returns the Code of the first element whose CorrespondTo accepts the
 * given profile and material names. Clone goes through the copy constructor, which copies the
 * switches but hands over the same AutocadExportOptions and list objects.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Autocad.Export;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    public class ExportOptions : LinkOptions
    {
        private AutocadExportOptions autocadExportOptions;

        public AutocadExportOptions AutocadExportOptions
        {
            get
            {
                return autocadExportOptions;
            }
            set
            {
                autocadExportOptions = value;
            }
        }

        /// <summary>
        /// CAM and DXF start enabled and XML starts disabled, so a default-built or
        /// XML-deserialized instance exports CAM and DXF unless told otherwise.
        /// </summary>
        private bool expCam = true;

        public bool ExportCam
        {
            get
            {
                return expCam;
            }
            set
            {
                expCam = value;
            }
        }

        private bool expDxf = true;

        public bool ExportDxf
        {
            get
            {
                return expDxf;
            }
            set
            {
                expDxf = value;
            }
        }

        private bool expXml;

        public bool ExportXml
        {
            get
            {
                return expXml;
            }
            set
            {
                expXml = value;
            }
        }

        private List<CorrespondanceOptionsElement> correspondanceOptions;

        [XmlArray("MaterialCorrespondances"),XmlArrayItem("MaterialCorrespondance")]
        public List<CorrespondanceOptionsElement> MaterialCorrespondance
        {
            get
            {
                return correspondanceOptions;
            }
            set
            {
                correspondanceOptions = value;
            }
        }

        /// <summary>
        /// Creates an empty list and a fresh AutocadExportOptions, so GetMaterialCode can scan the
        /// list right after default construction without a null check.
        /// </summary>
        public ExportOptions() : base()
        {
            autocadExportOptions = new AutocadExportOptions();
            correspondanceOptions = new List<CorrespondanceOptionsElement>();
        }

        /// <summary>
        /// The three switches are copied by value, but the list and AutocadExportOptions are
        /// assigned by reference, so adding a correspondence to the clone also changes the source.
        /// </summary>
        public ExportOptions(ExportOptions clone) : this()
        {
            this.AutocadExportOptions = clone.autocadExportOptions;
            this.expCam = clone.expCam;
            this.expXml = clone.expXml;
            this.expDxf = clone.expDxf;
            this.correspondanceOptions = clone.correspondanceOptions;
        }

        public override object Clone()
        {
            return new ExportOptions(this);
        }

        /// <summary>
        /// With duplicate entries the earliest matching element wins; when nothing matches the
        /// result is an empty string, not null.
        /// </summary>
        public string GetMaterialCode(string prf, string mat)
        {
            var cko = correspondanceOptions.FirstOrDefault(o => o.CorrespondTo(prf, mat));
            if (cko == null)
            {
                return "";
            }
            else
            {
                return cko.Code;
            }
        }
    }

    [Serializable]
    public class CorrespondanceOptionsElement
    {
        private string code;
        private string prf;
        private string mat;

        public string Code { get { return code; } set { code = value; } }
        public string Prf_Nam { get { return prf; } set { prf = value; } }
        public string Mat_Nam { get { return mat; } set { mat = value; } }

        public CorrespondanceOptionsElement()
        {
            Code = "";
            Prf_Nam = "";
            Mat_Nam = "";
        }

        /// <summary>
        /// Normalizes in place: Code is trimmed and upper-cased with the current culture, and both
        /// names go through ToTrimNullable. It returns false if any of the three is null or empty
        /// afterwards, and the normalized values stay set even then.
        /// </summary>
        public bool CkeckValues()
        {
            Code = Code.Trim().ToUpper();

            Prf_Nam = Prf_Nam.ToTrimNullable();
            Mat_Nam = Mat_Nam.ToTrimNullable();
            if (string.IsNullOrEmpty(Code)) return false;

            if (string.IsNullOrEmpty(Prf_Nam)) return false;
            if (string.IsNullOrEmpty(Mat_Nam)) return false;

            return true;
        }

        /// <summary>
        /// Both arguments must be non-empty and equal the stored names under ordinal,
        /// case-sensitive comparison. A null or empty argument never matches, not even an element
        /// whose own name is empty.
        /// </summary>
        public bool CorrespondTo(string prf, string mat)
        {
            if (!string.IsNullOrEmpty(prf) && prf == this.Prf_Nam)
            {

            }
            else
            {
                return false;
            }

            if (!string.IsNullOrEmpty(mat) && mat == this.Mat_Nam)
            {

            }
            else
            {
                return false;
            }

            return true;
        }
    }
}
