using Xunit;

// WinForms under Mono draws text through native font code that isn't safe to run from
// several test classes at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
