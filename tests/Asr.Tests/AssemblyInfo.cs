using Xunit;

// The libraries keep their settings in static state and shared files.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
