/*
 * A form contract that exposes its control collection and a settable TradListControl.
 */
namespace ElnoRa {
    public interface SOLVEVAN_TradForm {
        System.Windows.Forms.Control.ControlCollection Controls { get; }

        TradListControl TradListControl { get; set; }
    }
}
