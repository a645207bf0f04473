using System.Runtime.CompilerServices;

// the tests reach the program's internal plug-in call status list
[assembly: InternalsVisibleTo("soldeLin.Tests")]
