using global::System;

/// <summary>
/// Provides assembly-level metadata from the build process.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Nerdbank.GitVersioning.Tasks", "3.6.141.978")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    /// <summary>
    /// Gets the git commit ID for the build, if known.
    /// </summary>
    internal const string GitCommitId = "c400bd61cb0ef9a2a19ec3d893e22fdd15c55dd0";

    /// <summary>
    /// Gets the UTC date of the commit.
    /// </summary>
    internal static readonly DateTime GitCommitDate = new DateTime(638851417150000000, DateTimeKind.Utc);

    /// <summary>
    /// Gets a value indicating whether this build represents a public release.
    /// </summary>
    internal const bool IsPublicRelease = true;

    /// <summary>
    /// Gets a value indicating whether this build represents a prerelease.
    /// </summary>
    internal const bool IsPrerelease = false;

    /// <summary>
    /// Gets the assembly configuration.
    /// </summary>
    internal const string AssemblyConfiguration = "Release";

    /// <summary>
    /// Gets the assembly AssemblyVersion.
    /// </summary>
    internal const string AssemblyVersion = "1.0.69.50176";

    /// <summary>
    /// Gets the assembly AssemblyFileVersion.
    /// </summary>
    internal const string AssemblyFileVersion = "1.0.69.50176";

    /// <summary>
    /// Gets the assembly AssemblyInformationalVersion.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.0.69+c400bd61cb";

    /// <summary>
    /// Gets the assembly AssemblyTitle.
    /// </summary>
    internal const string AssemblyTitle = "Resto.Front.Api.QuateRo";

    /// <summary>
    /// Gets the root namespace of the assembly.
    /// </summary>
    internal const string RootNamespace = "Resto.Front.Api.QuateRo";

    /// <summary>
    /// Gets the assembly name.
    /// </summary>
    internal const string AssemblyName = "Resto.Front.Api.QuateRo";
}
