/*
 * Interface combining a settable FermetureSurAutreSaisie flag and a read-only HaveTools flag with
 * methods that take a Function or return a title string or a FormRetour.
 */
using ValvoNia.Base;


namespace ElnoRa.Data
{
    public interface SOLVEVAN_SPForms 
    {

        bool FermetureSurAutreSaisie { get; set; }

        bool HaveTools { get; }
        string GetTitre();
        bool bGetActiveKey2();
        void SetUseToolsMenu(bool bValue);
        void SetDroits(ValvoNia.Base.Function function);
        FormRetour FormRetour();
    }
}
