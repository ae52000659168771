/*
 * Loads an Excel bill of materials into a Cam3D model by passing the file path to ExcelConverter.
 * It gates the options dialog on the EXCELImport feature entry taken from Manager. Options are
 * typed as ExcelBomImportOptions, and both the dialog and the conversion cast them to that type.
 * The file filter offered depends on the BomType of the current options, and unit handling matches
 * SetOptions and DeserializeOptions, which override the unit with Param.Unite when
 * Param.UniteDefaut is false.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Import.Nomenclature.Excel;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    [LinkObjectInfo(20)]
    public class ExcelBomImport : Import
    {
        public override string Name => ih.ffq(59145);

        public ExcelBomImport()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.EXCELImport];
            }

            this.options = new ExcelBomImportOptions();
        }

        /// <summary>
        /// Ont and Pco each have their own filter; any other BomType, or null options, falls
        /// through to the general filter below.
        /// </summary>
        public override string GetFileFilter()
        {
            if (this.options != null)
            {
                switch (this.options.BomType)
                {
                    case ValvoNia.Base.Enums.LinkBomType.Ont:
                        return ih.ffq(59176);
                    case ValvoNia.Base.Enums.LinkBomType.Pco:
                        return ih.ffq(59328);
                    default:
                        break;
                }
            }
            return ih.ffq(59338);
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult dr = DialogResult.None;
            // The direct cast would throw InvalidCastException for another options type, but
            // SetOptions, DeserializeOptions and the constructor here only ever store
            // ExcelBomImportOptions.
            using (FormImportExcelOptionsManager f = new FormImportExcelOptionsManager((ExcelBomImportOptions)this.options, readOnly))
            {
                f.Load();
                dr = f.ShowDialog();
            }

            return dr;
        }

        /// <summary>
        /// A null argument keeps the current options; an options object of another type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var os = options as ExcelBomImportOptions;
                if (os == null)
                    throw new ArgumentOutOfRangeException();

                this.options = os;

                if (Param.UniteDefaut == false)
                    this.options.Unit = Param.Unite;
            }
        }

        public override LinkOptions GetOptions()
        {
            return this.options;
        }

        public override void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml,
                    typeof(ExcelBomImportOptions)) as ExcelBomImportOptions;

            // A null result, or one of another type turned into null by the as cast, is replaced
            // with defaults.
            if (options == null)
                options = new ExcelBomImportOptions();

            if (Param.UniteDefaut == false)
                options.Unit = Param.Unite;
        }

        public override bool CheckLicense()
        {
            return (softProtect != null && softProtect.IsValid);
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        protected override Cam3D ComputeBomCam3d(string filePath)
        {
            // The converter is built at call time from the current unit and Excel options, so
            // edits made in the options dialog before the import are applied.
            ExcelConverter convser = new ExcelConverter(options.Unit, (this.options as ExcelBomImportOptions).ExcelOptions);

            return convser.ToCam3D(filePath);
        }
    }
}
