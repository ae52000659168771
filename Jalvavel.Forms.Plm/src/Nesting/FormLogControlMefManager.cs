using System.Text;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// The log of the job (MEF) check that 126's FormControlMef shows from its log button (in no part; written from that caller):
    /// the part's read-only report dialog FormLog with the lines the check has logged so far; OK or Enter closes it and its
    /// export button writes them to a file in the temporary folder.
    /// </summary>
    public class FormLogControlMefManager : FormLogManager
    {
        // The dialog's caption and the exported file's name: in no part (chosen).
        private const string Caption = "Log";
        private const string FileName = "ControlMef.log";

        public FormLogControlMefManager(StringBuilder log)
            : base(log.ToString(), Caption, FileName)
        {
        }
    }
}
