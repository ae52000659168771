using Xunit;

// The screens' translation pass (SP_Traduction) works through statics, and Mono's Windows Forms is
// not safe for windows made on several threads at once: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
