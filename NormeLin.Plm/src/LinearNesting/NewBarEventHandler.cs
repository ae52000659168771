/*
 * Declares NewNestBarRowEventHandler, which receives the sender and NewNestBarRowEventArgs and
 * returns nothing.
 */
namespace NormeLin.Plm.LinearNesting
{
    public delegate void NewNestBarRowEventHandler(object sender, NewNestBarRowEventArgs e);
}
