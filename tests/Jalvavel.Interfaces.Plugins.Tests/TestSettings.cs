using Xunit;

// The link loader, the log and the options screens are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
