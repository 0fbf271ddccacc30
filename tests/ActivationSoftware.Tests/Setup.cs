using Xunit;

// The device stand-in, NumberSession and the service locator are one per process, so the tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
