// Stand-in of the XNA 3.1 API: lets the tests set Guide's trial state, which nothing else may change.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]
