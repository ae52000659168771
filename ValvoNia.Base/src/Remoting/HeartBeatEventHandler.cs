using System;

namespace ValvoNia.Base.Remoting
{
    public delegate void HeartBeatEventHandler(object sender, HeartBeatEventArgs e);
}
