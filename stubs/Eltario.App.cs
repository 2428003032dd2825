// Stand-in for the desktop app that the setup installs, which is not part of this source: a window
// captioned with the name on the first line of the app.info beside it, showing the start URL from its
// second line. Built once with `mcs -target:winexe -r:System.Windows.Forms Eltario.App.cs`; the setup
// embeds the committed Eltario.App.exe, whose SHA-256 stands in Payload.
using System.IO; using System.Windows.Forms;
static class App { static void Main(){ string[] info=File.ReadAllText(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),"app.info")).Split('\n'); Form form=new Form{Text=info[0],Width=480,Height=120}; form.Controls.Add(new Label{Text=info[1],UseMnemonic=false,Dock=DockStyle.Fill}); Application.Run(form);} }
