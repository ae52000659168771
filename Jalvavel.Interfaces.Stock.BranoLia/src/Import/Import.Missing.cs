using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NormeLin.Plm.Neststk;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    // Missing pieces of the stock import: the pieces of several builds name these fields and the classes of their dialog
    // steps, and no piece declares them. Each is written from what its callers read and write.
    public partial class Import
    {
        // Whether the product key carries the material (jy) and the treatment (jz): the stock read and the export set them
        // from the nesting type and the material and treatment parameters, and keylot builds the key from them.
        private bool jy;
        private bool jz;
        // Treatment made before cutting (Param.MebTreatmentBeforeCut): a treated part also takes untreated stock.
        private bool ka;
        // The export's date (yyyyMMdd), written as the stock rows' DATE_IMB.
        private string imbSourceCode;
        // Set when the export deleted a nesting's bars from the stock tables; it shows the warning at the end.
        private bool exportBar;
        // The guid the offcut table of one export is written under, and removed by at its end.
        private string kl;
        // Whether the deleted bars of the nesting gave stock movements.
        private bool kj;
        // The job's project and contract tables, loaded once (GetDistinctPrjContractForFabjob, GetStructForFabjob).
        private DataTable kh;
        private DataTable ki;
        // Whether a product key with an execution class takes one separator before the class, not two; no option sets it
        // (chosen: false, the two separators).
        private bool _alllight;

        // The correspondence screen for the product keys the stock database has no product for, on the UI thread; its answer
        // decides whether the stock read goes on.
        private sealed class s
        {
            public Import lq;
            public NestDorrevikImpImportParameters parametersImport;
            public bool onlyNestingAppro;
            public List<string> bradavanProject;
            public DialogResult result;

            public void lr()
            {
                using (var form = new FormCorrespoManager(lq._correspoTable, lq.profileTable, lq.materialTable, lq.treatmentTable, lq.options.ExecutionClass == 1, CorrespoMode.Import))
                {
                    form.Load();
                    result = form.ShowDialog();
                }
            }
        }

        // The choice of the supply orders whose stock the nesting may take (FormSelectApproManager), on the UI thread.
        private sealed class u
        {
            public s ls;
            public DataTable dtNestingAppro;

            public void lt()
            {
                using (var form = new FormSelectApproManager(dtNestingAppro, ls.lq.options.ApproContract))
                {
                    form.Load();
                    ls.result = form.ShowDialog();
                    if (ls.result == DialogResult.OK)
                    {
                        ls.parametersImport.BradavanNestingAppro = form.BradavanSelect;
                        ls.onlyNestingAppro = form.OnlyAppro;
                    }
                }
            }
        }

        // The choice of the other projects whose reserved stock the nesting may take (FormSelectReservManager), on the UI
        // thread: the chosen projects are kept on the parameters and widen the project scope of the stock read.
        private sealed class v
        {
            public s lu;
            public List<string> bradavanOtherProject;

            public void lv()
            {
                using (var form = new FormSelectReservManager(bradavanOtherProject))
                {
                    form.Load();
                    lu.result = form.ShowDialog();
                    if (lu.result == DialogResult.OK)
                    {
                        lu.parametersImport.BradavanReservedProject = form.SelectProject;
                        foreach (string project in form.SelectProject)
                        {
                            if (lu.bradavanProject.IndexOf(project) < 0)
                                lu.bradavanProject.Add(project);
                        }
                    }
                }
            }
        }

        // The stock read's error, shown on the UI thread.
        private sealed class w
        {
            public Exception ex;

            public void lw()
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        // The pick of one product among the several the correspondences give a product key (the correspondence screen in
        // selection mode), on the UI thread.
        private sealed class y
        {
            public Import ly;
            public MultiProduit multiProduit;
            public string cleProduits;

            public void lz()
            {
                using (var form = new FormCorrespoManager(ly._correspoTable, ly.profileTable, ly.materialTable, ly.treatmentTable, ly.options.ExecutionClass == 1, CorrespoMode.Selection) { CleProdSp = multiProduit.CleProdSp })
                {
                    form.Load();
                    if (form.ShowDialog() == DialogResult.OK)
                        cleProduits = form.CleProduits;
                }
            }
        }

        // The update of a remote nesting's stock row: nothing shows what it does.
        private sealed class z
        {
            public UpdateNestDorrevikRow updatenest;
            public Neststk_Row nestDorrevikRow;

            public void mb()
            {
                throw new NotSupportedException("Import: the update of a remote nesting's stock row did not come with the commit");
            }
        }
    }

    // Kinds of the stock rows the export queues for an update (UpdateNestDorrevikRow.NestingType); values chosen.
    internal enum Nesting_TypeEnum
    {
        NSTK_UPDATE_FREE = 1,
        Deporte = 2
    }

    // The nesting status whose bars the export keeps in stock under drawing-status management (chosen: 30, the one nesting
    // status the part's pieces name).
    internal enum Fab_Nest_Status
    {
        Generation_Doc = 30
    }

    // The parameter and columns the export reads under another version's names.
    internal static class CST
    {
        // The parameter that lets the export read the partly produced bars: the stock read gates the same read with the same
        // parameter, whose name is a hidden string (ae).
        public static string nestlot => ae.qa(86346);
        // The product column of the correspondence rows (Correspo_Row.CLEPRODUITS).
        public const string cleProduits = LiaisonStock_Factory.fieldCodeStock;
        // The code of a lot (LiaisonStock_Factory.GetLots; chosen: its document number).
        public const string nstCode = "DOC_NUMBER";
    }

    // The inventory export's messages: a hidden-string piece that no part holds. It decodes nothing: each member hands the
    // id its name carries on to the ResourceStrings runtime linked into this project.
    internal static class X0
    {
        public static string Y107 => ResourceStrings.Get(107);
        public static string Y108 => ResourceStrings.Get(108);
        public static string Y109 => ResourceStrings.Get(109);
    }
}
