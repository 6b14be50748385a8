using Xunit;

// WinForms under Mono: the tests drive forms and controls one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
