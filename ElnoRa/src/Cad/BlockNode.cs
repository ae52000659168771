/*
 * Internal handler signature carrying a BlockNodeEventArgs, usable only inside this assembly.
 */
using ValvoNia.Cad;

namespace ElnoRa.Cad {
    internal delegate void BlockNodeEventHandler(object sender, BlockNodeEventArgs e);
}
