// The game keeps static state (the Messenger's listeners, the selection, the singletons), so tests
// run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
