using Xunit;

// Mono's Windows Forms is not safe for windows made on several threads at once (the preview control beside the drafter
// inputs' panels): the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
