/*
 * Internal handler signature carrying a LayerNodeEventArgs, usable only inside this assembly.
 */
using ValvoNia.Cad;

namespace ElnoRa.Cad {
    internal delegate void LayerNodeEventHandler(object sender, LayerNodeEventArgs e);
}
