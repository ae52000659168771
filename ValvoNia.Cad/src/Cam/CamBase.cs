/*
 * CamBase holds an Encoder, exposed through a settable property, and declares Scanf and Printf as
 * empty virtual hooks that subclasses override to read from or write into a string buffer. CamBNiv
 * adds one Niveau value, default(Niveau) unless passed to its constructor.
 */
using ValvoNia.Base;


using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam
{
    #region CamBase class

    public class CamBase
    {
        protected Encoder encoder;

        public Encoder Encoder
        {
            get { return encoder; }
            set { encoder = value; }
        }

        public CamBase()
        {
            // The encoder is created only when Param.CodePage is not -1; otherwise it stays null
            // until assigned through Encoder.
            if ((int)Param.CodePage != -1)
            {
                this.encoder = new InternalEncoder();
            }
        }

        public virtual void Scanf(string buffer)
        {
        }

        public virtual void Printf(ref string buffer)
        {
        }
    }

    #endregion


    #region CamBNiv class

    public class CamBNiv : CamBase, ICamBNiv
    {
        private Niveau niveau = default(Niveau);
        public Niveau niv
        {
            get { return niveau; }
            set { niveau = value; }
        }

        public CamBNiv()
        {
        }

        public CamBNiv(Niveau niv)
            : this()
        {
            this.niv = niv;
        }
    }

    #endregion

}
