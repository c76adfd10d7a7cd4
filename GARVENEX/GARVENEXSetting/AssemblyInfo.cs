using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GARVENEX.Tests")]
