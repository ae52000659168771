namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
    using System.Windows.Forms;
    using ElnoRa.Graphics;
    using ValvoNia.Cad.Autocad;

    // Written from its callers (StartModeler runs it on its own thread; the rest of the manager reads _modeler, _selector
    // and _draft, which no piece of this version sets): the routine is in no piece.
    public sealed partial class FormImportAutocadManager
    {
        /// <summary>
        /// Builds the graphics of the file (partIndex -1: all its parts, else that part) on the calling thread, then on the
        /// screen's thread hands them to the viewport (SetGraphics, through _handleDraw) and takes the viewport's 2D modeler,
        /// selector and draft.
        /// </summary>
        private void CreateModeler(DxfFile file, int partIndex)
        {
            var graphics = file.GetGraphics(partIndex);

            _multiThreading.InvokeMethod(new MethodInvoker(() =>
            {
                _handleDraw(graphics);

                var viewport = Form.vptAutocad.GetViewport(ViewportType.Autocad2DViewport);
                _modeler = viewport as IGraphicAutocad2DModeler;
                _selector = viewport as IGraphicSelector;
                _draft = viewport as IGraphicDraft;
            }));
        }
    }
}
