using System;
using System.IO;
using Tekla.Structures.Model;
using Xunit;

// The stand-in's open model is one per process (as the host's is): tests that fill it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuavoRio.Tests
{
    /// <summary>Opens a new empty model in the Tekla Structures stand-in for a test and closes it after.</summary>
    public abstract class TeklaModel : IDisposable
    {
        protected TeklaModel()
        {
            new ModelHandler().CreateNewSingleUserModel("QuavoRioTest", Path.GetTempPath());
        }

        public void Dispose()
        {
            new ModelHandler().Close();
        }
    }
}
