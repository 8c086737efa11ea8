// The parts share one settings store (AlbeVioBase) and WinForms under Mono: the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
