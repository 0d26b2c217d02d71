using Xunit;

// The token cache, the factory and the host session are process-wide, as in the front end.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
