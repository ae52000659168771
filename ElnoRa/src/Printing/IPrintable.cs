/*
 * Returns a WPF DocumentPaginator, given four double values for top, bottom, left and right.
 */
using System.Windows.Documents;

namespace ElnoRa.Printing {
    public interface IPrintable {
        DocumentPaginator GetDocumentPaginator(double margesTop, double margesBottom, double margesLeft, double margesRight);

    }

}
