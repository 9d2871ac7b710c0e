using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GALVONIA.WelraNor.Tests")]
[assembly: InternalsVisibleTo("Galvonia7Terminal")]
[assembly: InternalsVisibleTo("ZenraTor")]
[assembly: InternalsVisibleTo("GALVONIA.WelraNor.Special.Interop")]
[assembly: InternalsVisibleTo("SdkExample")]
