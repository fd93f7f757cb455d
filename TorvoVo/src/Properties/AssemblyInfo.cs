using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TorvoVo.Tests")]
