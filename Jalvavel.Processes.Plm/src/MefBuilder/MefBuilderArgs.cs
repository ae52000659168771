/*
 * The default constructor sets a UsinageInfos with every option off and assemblage 0; the other
 * constructor chains to it, then replaces that value with its argument.
 */
using NormeLin.Plm.MefBuilder;

namespace Jalvavel.Processes.Plm.MefBuilder
{
    public abstract class MefBuilderArgs
    {
        public UsinageInfos UsinageInfos { get; protected set; }

        public MefBuilderArgs()
        {
            this.UsinageInfos = new UsinageInfos(false, false, false, 0);
        }

        public MefBuilderArgs(UsinageInfos usinageInfos) : this()
        {
            this.UsinageInfos = usinageInfos;
        }
    }
}
