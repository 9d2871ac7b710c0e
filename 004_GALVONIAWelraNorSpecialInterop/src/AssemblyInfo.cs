using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ZenraTor")]
