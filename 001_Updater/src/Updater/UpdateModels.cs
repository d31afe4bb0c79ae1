/*
 * Property-only classes describing an update: the project, its version and base URL, and lists of
 * files and dependencies, each with a name and size.
 */
using System.Collections.Generic;

public class AppUpdateInfo
{
    /// <summary>
    /// Nullable, unlike the other strings, which default to empty, so an absent minimum version
    /// stays distinguishable.
    /// </summary>
    public string? MinVersion { get; set; }

    public string Project { get; set; } = "";

    public string Version { get; set; } = "";

    public string BaseUrl { get; set; } = "";
}

public class UpdateFile
{
    public long Size { get; set; }

    public string Name { get; set; } = "";
}

public class UpdateDependency
{
    public long Size { get; set; }

    public string Name { get; set; } = "";

    public string File { get; set; } = "";

    public string Arguments { get; set; } = "";
}

public class UpdaterInfo
{
    /// <summary>
    /// Lists start empty, so callers can iterate them without null checks.
    /// </summary>
    public List<UpdateFile> Files { get; set; } = new List<UpdateFile>();

    public List<UpdateDependency> Dependencies { get; set; } = new List<UpdateDependency>();
}
