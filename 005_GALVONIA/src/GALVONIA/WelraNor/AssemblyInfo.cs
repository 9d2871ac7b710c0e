using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GALVONIA.WelraNor.Tests")]
[assembly: InternalsVisibleTo("Galvonia7Terminal")]
[assembly: InternalsVisibleTo("ZenraTor")]
[assembly: InternalsVisibleTo("SdkExample")]
