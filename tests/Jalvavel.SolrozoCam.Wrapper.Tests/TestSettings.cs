using Xunit;

// The tests register the CAM engine's install in the registry and point the program folder at the tests: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
