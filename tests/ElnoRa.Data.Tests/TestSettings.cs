using Xunit;

// Mono's Windows Forms is not safe for windows made on several threads at once (the edit form's dialog and the
// tab strip hung or failed side by side): the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
