/*
 * Declares the handler delegate for selection changes in a binding entity list.
 */
using ElnoRa.Graphics.Tools;

namespace ElnoRa.Graphics.Tools
{
	public delegate void BindingEntityListSelectionChangedEventHandler(object sender, BindingEntityListSelectionChangedEventArgs e);
}
