/*
 * Holds the import settings, serialized as XML with the DSTV importer's options nested under their
 * own element. The four comment strings select which parts get patched, and the four diameters
 * give the default hole size per face. Unit starts from the application's current unit.
 */
using System;
using System.Xml.Serialization;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Interfaces.Plm.Dstv.Import;

namespace Jalvavel.Interfaces.Lorsaza.Import
{
    [Serializable]
    [XmlRoot(ElementName="LorsazaImportOptions", Namespace="Jalvavel.Interfaces.Lorsaza.Import")]
    public class ImportOptions : LinkImportFilesOptions
    {
        private ValvoNia.Base.Enums.Unite unit = Param.Unite;

    	private Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions dstv;
        [XmlElement(ElementName = "DstvImportOptions", Namespace = "Jalvavel.Interfaces.Dstv.Import")]
        public Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions Dstv 
        {
			get { return dstv; }
			set { dstv = value; }
		}
       
        public ImportOptions()
        {
			dstv = new Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions();
			comment1 = string.Empty;
			comment2 = string.Empty;
			comment3 = string.Empty;
			// Unlike the first three, the fourth comment starts from a resource string rather than
			// empty.
			comment4 = ResourceStrings.GetString(34649);
			// Defaults are 1 for web and back-web holes and 2 for top and bottom flange holes; a
			// value of 0 turns filling off for that face in Import.
			diameterFW = 1;
			diameterTF = 2;
			diameterBF = 2;
			diameterBW = 1;
        }

		public override bool CanDeleteImportedFiles {
			get { return false; }
        }
        
        public ValvoNia.Base.Enums.Unite Unit{get{return unit;}set{unit = value;}}

    	private string comment1;
		public string Comment1 {
			get { return comment1; }
			set { comment1 = value; }
		}

		private string comment2;
		public string Comment2 {
			get { return comment2; }
			set { comment2 = value; }
		}

		private string comment3;
		public string Comment3 {
			get { return comment3; }
			set { comment3 = value; }
		}

		private string comment4;
		public string Comment4 {
			get { return comment4; }
			set { comment4 = value; }
		}

		private double diameterFW;
		public double DiameterFW {
			get { return diameterFW; }
			set { diameterFW = value; }
		}

		private double diameterTF;
		public double DiameterTF {
			get { return diameterTF; }
			set { diameterTF = value; }
		}

		private double diameterBF;
		public double DiameterBF {
			get { return diameterBF; }
			set { diameterBF = value; }
		}

		private double diameterBW;
		public double DiameterBW {
			get { return diameterBW; }
			set { diameterBW = value; }
		}
    }
}
