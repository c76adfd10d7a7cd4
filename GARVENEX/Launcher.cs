/*
 * Entry point that installs the embedded assembly resolver before GARVENEX.Program.Main runs.
 */
using System;

class Launcher
{
    /// <summary>
    /// The static constructor also calls Initialize before Main's body runs.
    /// </summary>
    static Launcher()
    {
        Bootstrap.EmbeddedAssemblyResolver.Initialize();
    }

    [STAThread]
    static void Main()
    {
        Bootstrap.EmbeddedAssemblyResolver.Initialize();
        GARVENEX.Program.Main();
    }
};
