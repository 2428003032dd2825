/*
 * Installs a bundled desktop app for the current Windows user, checks its integrity, registers it,
 * and removes it on request. Main chooses the mode from its arguments. With --verify-package it
 * only checks the embedded resources. With --uninstall it removes the app. Otherwise, after the
 * user confirms, Install copies the verified resources into a release folder under local app data,
 * and Register adds a Start menu shortcut and a per-user uninstall entry. Payload drives the
 * package check, the copy and the installed-folder check, so each listed name must exist as a
 * manifest resource with that SHA-256.
 */
using System; using System.Diagnostics; using System.IO; using System.Reflection; using System.Security.Cryptography; using System.Text; using System.Windows.Forms; using Microsoft.Win32; internal static class Setup { private const string AppName = "Eltario Grok Bot"; private const string AppSlug = "grok-bot"; private const string StartUrl = "https://vendor.example/downloads/grok-bot?run=1&client=windows"; private const string Release = "1.0.0-bca7d263906a"; private const string AppExecutable = "Eltario.App.exe"; private const string RegistryPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Eltario-grok-bot";
/// <summary>
/// Each entry pairs a manifest resource name, which is also the installed file name, with a
/// lowercase hex SHA-256 that must match Hash's output format exactly.
/// </summary>
static readonly string[][] Payload=new[]{new[]{AppExecutable,"9337477f4ba99f81fe878afcb484a4e9621546e45281a593711fc861b260ce5c"},new[]{"Microsoft.Web.WebView2.Core.dll","88a3b62f45225a811cdb85df6dfd95c2bff9a0e43e3b04f813b125eaca56cc9f"},new[]{"Microsoft.Web.WebView2.WinForms.dll","29fc954c3fde1749817d158f3dd5ebe9efd3b3ce9708d86092fb1e9f023a1cb0"},new[]{"WebView2Loader.dll","462b36fd1be6ca9f7563466a89e57c41ef4a4def3e0a84fa885d203aea4a3aaf"},new[]{"LICENSE.txt","0af8f1b807512aae39c2ac1aa4d0cae65cabecb6fd554b8439a5162a0d6eca55"},new[]{"NOTICE.txt","106423785c5b7eba0a8e61d1837f2132e9c828e20ad530f565d981c1df60dd90"}};
/// <summary>
/// Root contains every release folder, and Uninstall deletes Root whole, so all installed releases
/// are removed together.
/// </summary>
static string Root { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Eltario", "DesktopApps", AppSlug); } } static string Shortcut { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "Eltario Grok Bot.lnk"); } }
/// <summary>
/// BitConverter yields dash-separated uppercase pairs, so stripping the dashes and lowercasing
/// gives the 64-character form stored in Payload.
/// </summary>
static string Hash(Stream stream){using(SHA256 sha=SHA256.Create()) return BitConverter.ToString(sha.ComputeHash(stream)).Replace("-","").ToLowerInvariant();}
/// <summary>
/// A missing resource throws an IOException, and Main shows its message to the user.
/// </summary>
static Stream Resource(string name){Stream s=Assembly.GetExecutingAssembly().GetManifestResourceStream(name); if(s==null) throw new IOException("The setup file is incomplete."); return s;}
/// <summary>
/// Each part of StartUrl is compared exactly, so changing the constant also means changing these
/// checks. The first resource whose hash differs throws.
/// </summary>
static void VerifyPackage(){Uri link=new Uri(StartUrl); if(link.Scheme!="https"||link.Host!="vendor.example"||!link.IsDefaultPort||link.UserInfo.Length!=0||link.AbsolutePath!="/downloads/grok-bot"||link.Query!="?run=1&client=windows") throw new IOException("The app destination is invalid."); foreach(var item in Payload) using(Stream s=Resource(item[0])) if(Hash(s)!=item[1]) throw new IOException("Setup file verification failed.");}
/// <summary>
/// Returns false instead of throwing, so Install treats a partial or altered folder as absent. The
/// app.info file must equal the name, a newline, the URL and a newline exactly.
/// </summary>
static bool VerifyInstalled(string directory){if(!File.Exists(Path.Combine(directory,"app.info"))||File.ReadAllText(Path.Combine(directory,"app.info"))!="Eltario Grok Bot\n"+StartUrl+"\n") return false; foreach(var item in Payload){string f=Path.Combine(directory,item[0]); if(!File.Exists(f)) return false; using(Stream s=File.OpenRead(f)) if(Hash(s)!=item[1]) return false;} return true;}
/// <summary>
/// InstallLocation records Root, which is the folder Uninstall deletes, and UninstallString runs
/// the Uninstall.exe copy that Install writes.
/// </summary>
static void Register(string directory){string executable=Path.Combine(directory,AppExecutable); dynamic shell=Microsoft.VisualBasic.Interaction.CreateObject("WScript.Shell"); dynamic shortcut=shell.CreateShortcut(Shortcut); shortcut.TargetPath=executable; shortcut.WorkingDirectory=directory; shortcut.Description=AppName; shortcut.Save(); using(RegistryKey key=Registry.CurrentUser.CreateSubKey(RegistryPath)){key.SetValue("DisplayName",AppName);key.SetValue("DisplayVersion","1.0.0");key.SetValue("Publisher","Eltario");key.SetValue("InstallLocation",Root);key.SetValue("DisplayIcon",executable);key.SetValue("UninstallString","\""+Path.Combine(directory,"Uninstall.exe")+"\" --uninstall");key.SetValue("NoModify",1);key.SetValue("NoRepair",1);}}
/// <summary>
/// Files are written to a temporary folder and then moved into place in one Directory.Move, so the
/// destination is never half-written. An existing but unverified destination gets a GUID-suffixed
/// name instead. The finally block deletes the temporary folder only if the move did not happen. A
/// verified folder is reused and only registered again.
/// </summary>
static string Install(){VerifyPackage(); Directory.CreateDirectory(Root); string destination=Path.Combine(Root,Release); if(!VerifyInstalled(destination)){ if(Directory.Exists(destination)) destination=Path.Combine(Root,Release+"-"+Guid.NewGuid().ToString("N")); string temporary=Path.Combine(Root,"setup-"+Guid.NewGuid().ToString("N")); Directory.CreateDirectory(temporary); try{foreach(var item in Payload) using(Stream source=Resource(item[0]),target=File.Create(Path.Combine(temporary,item[0]))) source.CopyTo(target); File.WriteAllText(Path.Combine(temporary,"app.info"),"Eltario Grok Bot\n"+StartUrl+"\n"); File.Copy(Application.ExecutablePath,Path.Combine(temporary,"Uninstall.exe")); Directory.Move(temporary,destination);}finally{if(Directory.Exists(temporary)) Directory.Delete(temporary,true);}} Register(destination); return Path.Combine(destination,AppExecutable);}
/// <summary>
/// PowerShell waits two seconds before deleting Root, so this process, which runs from inside Root,
/// can exit and release its file. Doubling single quotes keeps the path a literal string, and
/// -EncodedCommand expects UTF-16 Base64.
/// </summary>
static void Uninstall(){if(MessageBox.Show("Remove Eltario Grok Bot from this Windows account?",AppName,MessageBoxButtons.YesNo)!=DialogResult.Yes)return; File.Delete(Shortcut); Registry.CurrentUser.DeleteSubKeyTree(RegistryPath,false); string command="Start-Sleep -Seconds 2; Remove-Item -LiteralPath '"+Root.Replace("'","''")+"' -Recurse -Force"; ProcessStartInfo p=new ProcessStartInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System),"WindowsPowerShell","v1.0","powershell.exe"),"-NoProfile -NonInteractive -EncodedCommand "+Convert.ToBase64String(Encoding.Unicode.GetBytes(command))); p.UseShellExecute=false; p.CreateNoWindow=true; p.WindowStyle=ProcessWindowStyle.Hidden; Process.Start(p);}
/// <summary>
/// Package verification runs without any UI and reports only through exit code 0 or 1. In the other
/// modes, any exception is shown in a message box and returns 1.
/// </summary>
[STAThread] static int Main(string[] args){ if(Array.IndexOf(args,"--verify-package")>=0){try{VerifyPackage();return 0;}catch{return 1;}} Application.EnableVisualStyles(); try{ if(Array.IndexOf(args,"--uninstall")>=0){Uninstall();return 0;} if(MessageBox.Show("Install Eltario Grok Bot for this Windows account?","Eltario Grok Bot Setup",MessageBoxButtons.OKCancel)!=DialogResult.OK)return 0; string app=Install(); if(MessageBox.Show(AppName+" is installed. Open it now?","Eltario Grok Bot Setup",MessageBoxButtons.YesNo)==DialogResult.Yes){ProcessStartInfo p=new ProcessStartInfo(app);p.UseShellExecute=true;Process.Start(p);} return 0;}catch(Exception exception){MessageBox.Show(exception.Message,"Eltario Grok Bot Setup",MessageBoxButtons.OK,MessageBoxIcon.Error);return 1;}}}
