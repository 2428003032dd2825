// Stand-in for the Windows Script Host's WScript.Shell COM object, which Mono lacks: only the shortcut
// that Setup.Register creates. Save writes TargetPath, WorkingDirectory and Description, one a line, to
// the link file. The build compiles this file only where it is not on Windows.
using System.IO; using System.Runtime.InteropServices;
[ProgId("WScript.Shell")] public class WScriptShell { public WScriptShortcut CreateShortcut(string path){return new WScriptShortcut{Path=path};} }
public class WScriptShortcut { public string Path, TargetPath, WorkingDirectory, Description; public void Save(){File.WriteAllText(Path,TargetPath+"\n"+WorkingDirectory+"\n"+Description+"\n");} }
