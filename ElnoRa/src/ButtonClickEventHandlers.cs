/*
 * Three separate delegate types with the same (object, EventArgs) shape; any method of that shape
 * can bind to each of them.
 */
using System;

namespace ElnoRa {
    public delegate void BtnFindClickEventHandler(object sender, EventArgs e);

    public delegate void BtnNewClickEventHandler(object sender, EventArgs e);

    public delegate void BtnNewInDataBaseClickEventHandler(object sender, EventArgs e);
}
