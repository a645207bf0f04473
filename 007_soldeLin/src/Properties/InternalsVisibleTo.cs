using System.Runtime.CompilerServices;

// the tests of 007's logic that runs without WPF (tests/soldeLin.Tests)
[assembly: InternalsVisibleTo("soldeLin.Tests")]
