/*
 * Settings for the stock import: a division that defaults to "Bar", a disc flag and SAP connection
 * options. The constructor creates empty connection options, so ConnectionOptions is non-null
 * unless a caller assigns null.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap.StockImport
{
    public class ImportOptions : Jalvavel.Processes.Api.Model.Link.LinkOptions
    {
        private bool includeDiscs;
         public string Division
        {
            get { return division; }
            set { division = value; }
        }
         private string division = "Bar";

        public bool IncludeDiscs
        {
            get { return includeDiscs; }
            set { includeDiscs = value; }
        }


        public ImportOptions()
        {
            ConnectionOptions = new SapConnectionOptions();
        }

        private SapConnectionOptions sapOptions;

        public SapConnectionOptions ConnectionOptions
        {
            get { return sapOptions; }
            set { sapOptions = value; }
        }
    }
}
