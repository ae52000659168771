/*
 * Handler signature that receives the sender and a BeginLoadDataAutoEventArgs instance.
 */
using ValvoNia.Base.Enums;

namespace ElnoRa {
    public delegate void BeginLoadDataAutoEventHandler(object sender, BeginLoadDataAutoEventArgs e);
}
