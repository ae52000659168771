/*
 * Handler signature that receives the sender and a LoadingDataAutoEventArgs instance.
 */
using ValvoNia.Base.Enums;

namespace ElnoRa {
    public delegate void LoadingDataAutoEventHandler(object sender, LoadingDataAutoEventArgs e);
}
