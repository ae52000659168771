/*
 * Converts an IFC file, given either as an IfcFile object or as a path, into a Cam3D model of type
 * IfcModelExport, with each public entry point passing the work on to the private Make step. The
 * path overload opens and reads the file itself, while the other overloads take an IfcFile the
 * caller supplies. IfcData is an Ifc4-specific subclass of the shared IfcData base that exposes
 * the converter options given to its constructor.
 */
using Xbim.IO;
using ValvoNia.Cad.Cam3D;
using System;
using System.IO;


namespace ValvoNia.Cad.Ifc.Ifc4
{
    /// <summary>
    /// Classe de conversion depuis Ifc4.
    /// </summary>
    public static class IfcConverter
    {
        #region Functions

        public static ValvoNia.Cad.Cam3D.Cam3D ToCam3D(IfcFile ifc, IfcConverterOptions options = null  )
        {
            if(ifc == null) { throw new ArgumentNullException("File"); }
            Cam3D.Cam3D cam3D = new Cam3D.Cam3D(Cam3DType.IfcModelExport);
            //on extrait les infos
            IfcConverter.Make(ref cam3D, ifc, options);
            return cam3D;
        }

        /// <summary>
        /// Returns null rather than throwing when no file exists at ifcPath; the using block
        /// disposes the file even if reading or conversion throws.
        /// </summary>
        public static ValvoNia.Cad.Cam3D.Cam3D ToCam3D(string ifcPath, IfcConverterOptions options = null)
        {
            if (System.IO.File.Exists(ifcPath))
            {
                using (IfcFile ifc = new IfcFile(ifcPath))
                {
                    ifc.Read();
                    ValvoNia.Cad.Cam3D.Cam3D cam3D = ToCam3D(ifc, options);
                    ifc.Close();
                    return cam3D;
                }
            }
            return null;
        }

        /// <summary>
        /// Fills a caller-supplied model in place; a model whose Type is not IfcModelExport is left
        /// untouched and no error is raised.
        /// </summary>
        public static void ToCam3D(ref ValvoNia.Cad.Cam3D.Cam3D cam3D, IfcFile ifc, IfcConverterOptions options = null)
        {
            if(cam3D == null) { throw new ArgumentNullException("Cam3D"); }
            if(ifc == null) { throw new ArgumentNullException("File"); }
            if (ifc!=null&&cam3D!=null)
            {
                if (cam3D.Type == ValvoNia.Cad.Cam3D.Cam3DType.IfcModelExport)
                {
                    IfcConverter.Make(ref cam3D, ifc, options);
                }
            }
        }

        private static void Make(ref ValvoNia.Cad.Cam3D.Cam3D c, IfcFile file, IfcConverterOptions options = null)
        {
        }
        #endregion
    }

    /// <summary>
    /// classe IfcData
    /// </summary>
    internal class IfcData : ValvoNia.Cad.Ifc.IfcData
    {
        #region Internal Properties

        internal IfcConverterOptions Options
        {
            // options is not declared in this class, so it is the member inherited from the base
            // class, whose constructor also receives the options.
            get { return options; }
        }

        #endregion

        #region Internal Constructors

        internal IfcData(XbimModel model, string fileName, IfcConverterOptions options) : base(model, fileName, options)
        {
        }
        #endregion

        #region Protected Override Methods

        protected override void Initialize()
        {

        }
        protected override void ReadData()
        {
            
        }
        protected override void AnalyzeData()
        {
           
        }
       
        #endregion
    }
}
