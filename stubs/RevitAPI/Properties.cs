// The host and the tests build models through the stand-in's internal setters.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RevitHost")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("JalvoFen.Tests")]
