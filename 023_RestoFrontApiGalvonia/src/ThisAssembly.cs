#pragma warning disable
#nullable disable
namespace Resto.Front.Api.Galvonia
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides access to the version information of this assembly as compile-time constants.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.6.133.12845")]
    [ExcludeFromCodeCoverage]
    internal static class ThisAssembly
    {
        /// <summary>
        /// The file version of the assembly as determined by
        /// the Nerdbank.GitVersioning library when the assembly was built.
        /// </summary>
        internal const string AssemblyFileVersion = "1.0.1.30769";

        /// <summary>
        /// The semantic version of the assembly as determined by
        /// the Nerdbank.GitVersioning library when the assembly was built.
        /// </summary>
        internal const string AssemblyInformationalVersion = "1.0.1+78317d48c2";

        /// <summary>
        /// The name of the assembly.
        /// </summary>
        internal const string AssemblyName = "Resto.Front.Api.Galvonia";

        /// <summary>
        /// The version of the assembly as determined by
        /// the Nerdbank.GitVersioning library when the assembly was built.
        /// </summary>
        internal const string AssemblyVersion = "1.0.1.30769";

        /// <summary>
        /// The git commit ID for the source code as determined by
        /// the Nerdbank.GitVersioning library when the assembly was built.
        /// </summary>
        internal const string GitCommitId = "78317d48c25430bba047358b54af4135dafd5873";

        /// <summary>
        /// The date of the git commit for the source code as determined by
        /// the Nerdbank.GitVersioning library when the assembly was built.
        /// </summary>
        internal static readonly DateTime GitCommitDate = new DateTime(638399610390000000L, DateTimeKind.Utc);

        /// <summary>
        /// A value indicating whether the version of the assembly as determined by
        /// the Nerdbank.GitVersioning library came from a 'pre-release' branch.
        /// </summary>
        internal const bool IsPrerelease = false;

        /// <summary>
        /// A value indicating whether the version of the assembly as determined by
        /// the Nerdbank.GitVersioning library came from a 'public release' branch.
        /// </summary>
        internal const bool IsPublicRelease = true;

        /// <summary>
        /// The configuration used to produce the build.
        /// </summary>
        internal const string AssemblyConfiguration = "Release";

        /// <summary>
        /// The title of the assembly.
        /// </summary>
        internal const string AssemblyTitle = "Resto.Front.Api.Galvonia";

        /// <summary>
        /// The root namespace of the project.
        /// </summary>
        internal const string RootNamespace = "Resto.Front.Api.Galvonia";
    }
}
#pragma warning restore
