
/*
 * Handler signature that passes an InitMessageCheckerCollectionEventArgs under the name args.
 */
namespace ElnoRa.Messages {
    public delegate void InitMessageCheckerCollectionEventHandler(object sender, InitMessageCheckerCollectionEventArgs args);
}
