using Xunit;

// Mono's Windows Forms is not safe for windows made on several threads at once (the grid's form beside the other
// controls' tests once hung the run): the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
