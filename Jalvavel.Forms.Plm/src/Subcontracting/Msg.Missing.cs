// Msg: the message another version of the subcontracting screen sends to open each element a search found, written from its caller (FormSubContractingManager.OnSearch); no piece shows the message bus, so building a message throws.
using System;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    public class Msg
    {
        public enum MessageType
        {
            OPEN
        }

        public enum Receivers
        {
            ALL
        }

        public enum SendMode
        {
            SYNCHRONOUS
        }

        public static Msg Build(MessageType type, Element element)
        {
            throw new NotImplementedException("Msg.Build: no piece shows the message bus");
        }

        public void Send(object sender, Receivers receivers, SendMode mode)
        {
            throw new NotImplementedException("Msg.Send: no piece shows the message bus");
        }
    }
}
