using Xunit;

// The engine stand-in is static: tests that run the game never run side by side.
[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }
