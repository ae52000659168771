using Xunit;

// The tests register the CAM install in the registry and point the program folder at it: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
