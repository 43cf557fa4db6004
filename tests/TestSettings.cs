using Xunit;

// The windows and the global QingBiao data are shared by the parts: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
