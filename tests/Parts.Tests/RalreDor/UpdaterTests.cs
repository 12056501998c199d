using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using Parts.Tests.SurveyLib;
using RalreDor;
using RalreDor.Controls;
using RalreDor.Controls.Component;
using RalreDor.DataStruct;
using RalreDor.Function;
using RalreDor.Properties;
using Xunit;

namespace Parts.Tests.RalreDor
{
    /// <summary>
    /// The updater run from a program folder of its own (Application.StartupPath) that holds a stand-in of the
    /// survey program, against the stand-in update server on a loopback port: start, local and online update.
    /// </summary>
    public class UpdaterTests
    {
        private const string NewPackage = "SounderSurvey_U202501011200.PKG";

        [Fact]
        public void StartShowsTheInstalledProgramAndTheServersNotices()
        {
            using (Installation installed = new Installation())
            {
                installed.ServerFile("UpgradeBuildNotice_EN.xml", "<Root><Informs><IsHeader><IsUpdateTime>2025-01-05</IsUpdateTime></IsHeader><Notice>"
                    + Notice(1, "2025-01-03 09:00:00", "New sounder driver", "Version 2.1.0.6 adds the dual-frequency sounder.")
                    + Notice(2, "2025-01-05 09:00:00", "Maintenance", "The update server is down on Sunday night.")
                    + Notice(3, "2025-01-01 09:00:00", "Service hours", "The support line is open on weekdays.")
                    + "<Notice4><title>No date</title><content>Left out.</content></Notice4></Notice></Informs></Root>");
                installed.Run(nameof(StartScenario));
            }
        }

        internal static void StartScenario()
        {
            RunUpdater(form =>
            {
                Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
                InstalledWare ware = Field<InstalledWare>(form, "installedWare");
                Assert.Same(ware, Field<Panel>(form, "panelMainWork").Controls[0]);
                Assert.Equal("Sounder Survey", Field<Label>(ware, "lbName").Text);
                Assert.Equal("Version: 2.1.0.5", Field<Label>(ware, "lbVersion").Text);
                Assert.Equal("Released: 2024-06-01 08:00", Field<Label>(ware, "lbReleaseTime").Text);
                Assert.Equal("SounderSurvey", UpdateInfoSys.Instance.CurStatus.ProcessName);

                // The newest three notices, newest first; the one without a date is left out.
                InformRichBox newest = Field<InformRichBox>(form, "informRichBox_Development");
                WaitFor(() => newest.Text != "", "the notices");
                Assert.StartsWith("Maintenance", newest.Text);
                Assert.Contains("The update server is down on Sunday night.", newest.Text);
                Assert.StartsWith("New sounder driver", Field<InformRichBox>(form, "informRichBox_Company").Text);
                Assert.StartsWith("Service hours", Field<InformRichBox>(form, "informRichBox_App").Text);
                Assert.Equal(3, UpdateInfoSys.Instance.InformInfos.Count);
            });
        }

        [Fact]
        public void LocalPackageIsUnpackedItsServiceFilesSetAsideAndTheRestCopiedIntoTheProgramFolder()
        {
            using (Installation installed = new Installation())
            {
                installed.Package(NewPackage, "2.1.0.6", ("Data/readme.txt", "new data file"), ("Version.txt", "2.1.0.6"));
                installed.Package("SounderSurvey_U202301010000.PKG", "2.1.0.4", ("Data/readme.txt", "old data file"));
                installed.Package("SounderSurvey-202501011200.PKG", "2.1.0.6", ("Data/readme.txt", "misnamed"));
                installed.Run(nameof(LocalUpdateScenario));
                Assert.Equal("2.1.0.6", FileVersionInfo.GetVersionInfo(Path.Combine(installed.Program, "SounderSurvey.exe")).ProductVersion);
                Assert.Equal("new data file", File.ReadAllText(Path.Combine(installed.Program, "Data", "readme.txt")));
                Assert.Equal("2.1.0.6", File.ReadAllText(Path.Combine(installed.Program, "Cache", "old", "Version.txt")));
                Assert.False(File.Exists(Path.Combine(installed.Program, "Version.txt")));
            }
        }

        internal static void LocalUpdateScenario()
        {
            RunUpdater(form =>
            {
                Field<Button>(Field<InstalledWare>(form, "installedWare"), "btUpdate").PerformClick();
                AutoUpdate update = Field<AutoUpdate>(form, "autoUpdate");
                Assert.Same(update, Field<Panel>(form, "panelMainWork").Controls[0]);
                TextBox package = Field<TextBox>(update, "txtPackage");
                TextBox log = Field<TextBox>(update, "richText");
                Button start = Field<Button>(update, "btUpdate");
                string data = Path.Combine(Application.StartupPath, "Data", "readme.txt");

                package.Text = Packages("SounderSurvey_U202301010000.PKG");
                start.PerformClick();
                Assert.EndsWith(Resources.versionNotNewer + "\r\n", log.Text);
                package.Text = Packages("SounderSurvey-202501011200.PKG");
                start.PerformClick();
                Assert.EndsWith(Resources.nameError + "\r\n", log.Text);
                Assert.False(File.Exists(data));

                package.Text = Packages(NewPackage);
                start.PerformClick();
                Button next = Field<Button>(update, "btOK_Cancel");
                WaitFor(() => next.Tag.ToString() == ButtonType.Restart.ToString(), "the update");
                Assert.Contains(Resources.updateFilesPending, log.Text);
                Assert.Equal(Resources.continues, next.Text);
                Assert.True(UpdateInfoSys.Instance.IsOutStart);
            });
        }

        [Fact]
        public void OnlineUpdatePicksTheNewerPatchDownloadsChecksAndInstallsIt()
        {
            using (Installation installed = new Installation())
            {
                string newer = installed.Package("SounderSurvey_V2.1.0.6.PKG", "2.1.0.6", ("Data/readme.txt", "online data file"));
                string older = installed.Package("SounderSurvey_V2.1.0.4.PKG", "2.1.0.4", ("Data/readme.txt", "old data file"));
                installed.PatchList(Patch(newer, "2.1.0.6", "250101120000", "Adds the dual-frequency sounder."),
                                    Patch(older, "2.1.0.4", "240101120000", "Older fixes."));
                installed.Run(nameof(OnlineUpdateScenario));
                Assert.Equal("2.1.0.6", FileVersionInfo.GetVersionInfo(Path.Combine(installed.Program, "SounderSurvey.exe")).ProductVersion);
                Assert.Equal("online data file", File.ReadAllText(Path.Combine(installed.Program, "Data", "readme.txt")));
            }
        }

        internal static void OnlineUpdateScenario()
        {
            RunUpdater(form =>
            {
                Field<Button>(Field<InstalledWare>(form, "installedWare"), "btUpdateOL").PerformClick();
                AutoUpdateOL online = Field<AutoUpdateOL>(form, "olUpdate");
                Assert.Same(online, Field<Panel>(form, "panelMainWork").Controls[0]);
                TextBox content = Field<TextBox>(online, "TxtUpdateContent");
                WaitFor(() => content.Text != "", "the patch list");
                Assert.Equal(CheckStatus.FindANew, UpdateInfoSys.Instance.CurStatus.CheckResult);
                Assert.Equal("SounderSurvey_V2.1.0.6.PKG", UpdateInfoSys.Instance.PatchInfos.Single().FileName);
                Assert.StartsWith(Resources.arange_currVersion + "2.1.0.5" + Resources.arange_chang_to + "2.1.0.6", content.Text);
                Assert.True(Field<Panel>(online, "PnlContent").Visible);

                Field<Button>(online, "BtnDownload").PerformClick();
                Button next = Field<Button>(online, "BtnOperate");
                WaitFor(() => ButtonType.Restart.Equals(next.Tag), "the update");
                Assert.Equal(CheckStatus.Updated, UpdateInfoSys.Instance.CurStatus.CheckResult);
                Assert.Equal(100, Field<ProgressBar>(online, "PbDownload").Value);
                Assert.False(UpdateInfoSys.Instance.IsOutStart);
            });
        }

        [Fact]
        public void WithoutANewerPatchOrANoticeFileTheProgramIsCurrentAndNoNoticeShows()
        {
            using (Installation installed = new Installation())
            {
                string older = installed.Package("SounderSurvey_V2.1.0.4.PKG", "2.1.0.4", ("Data/readme.txt", "old data file"));
                installed.PatchList(Patch(older, "2.1.0.4", "240101120000", "Older fixes."));
                installed.Run(nameof(CurrentScenario));
                Assert.False(File.Exists(Path.Combine(installed.Program, "Data", "readme.txt")));
            }
        }

        internal static void CurrentScenario()
        {
            RunUpdater(form =>
            {
                InformRichBox newest = Field<InformRichBox>(form, "informRichBox_Development");
                WaitFor(() => newest.Text != "", "the notices");
                Assert.Equal(Resources.LoadingComplete, newest.Text);

                Field<Button>(Field<InstalledWare>(form, "installedWare"), "btUpdateOL").PerformClick();
                AutoUpdateOL online = Field<AutoUpdateOL>(form, "olUpdate");
                Button next = Field<Button>(online, "BtnOperate");
                WaitFor(() => ButtonType.OK.Equals(next.Tag), "the patch list");
                Assert.Equal(CheckStatus.CurIsNew, UpdateInfoSys.Instance.CurStatus.CheckResult);
                Assert.Empty(UpdateInfoSys.Instance.PatchInfos);
                Assert.True(Field<Panel>(online, "PnlHistory").Visible);
                Assert.False(Field<Button>(online, "BtnDownload").Visible);
            });
        }

        [Fact]
        public void AZipPackageUpdatesTheProgramAndIsKept()
        {
            using (Installation installed = new Installation())
            {
                string package = installed.Package("SounderSurvey_U202501011200.zip", "2.1.0.6", ("Data/readme.txt", "new data file"));
                installed.Run(nameof(ZipPackageScenario));
                Assert.Equal("new data file", File.ReadAllText(Path.Combine(installed.Program, "Data", "readme.txt")));
                Assert.True(File.Exists(package));
            }
        }

        internal static void ZipPackageScenario()
        {
            RunUpdater(form =>
            {
                Field<Button>(Field<InstalledWare>(form, "installedWare"), "btUpdate").PerformClick();
                AutoUpdate update = Field<AutoUpdate>(form, "autoUpdate");
                Field<TextBox>(update, "txtPackage").Text = Packages("SounderSurvey_U202501011200.zip");
                Field<Button>(update, "btUpdate").PerformClick();
                Button next = Field<Button>(update, "btOK_Cancel");
                WaitFor(() => next.Tag.ToString() == ButtonType.Restart.ToString(), "the update");
            });
        }

        [Fact]
        public void AMalformedNoticeFileLeavesTheUpdaterRunningWithNoNotices()
        {
            using (Installation installed = new Installation())
            {
                installed.ServerFile("UpgradeBuildNotice_EN.xml", "<Root><Informs><IsHeader>");
                installed.Run(nameof(MalformedNoticeScenario));
            }
        }

        internal static void MalformedNoticeScenario()
        {
            RunUpdater(form =>
            {
                InformRichBox newest = Field<InformRichBox>(form, "informRichBox_Development");
                WaitFor(() => newest.Text != "", "the notices");
                Assert.Equal(Resources.LoadingComplete, newest.Text);
            });
        }

        private static string Notice(int number, string time, string title, string content)
        {
            return "<Notice" + number + "><title UpdateDateTime=\"" + time + "\">" + title + "</title><content>" + content + "</content></Notice" + number + ">";
        }

        /// <summary>
        /// One patch entry of the server's patch list, with the package's size and SHA1 text as the updater
        /// computes them.
        /// </summary>
        private static string Patch(string package, string version, string serial, string note)
        {
            string name = Path.GetFileName(package);
            return "<file" + serial + "><Attachment ReleaseVersion=\"" + version + "\" serialNumber=\"" + serial + "\" FileSize=\"" + new FileInfo(package).Length
                + "\" DownloadPatchUrl=\"" + name + "\" UpdateDateTime=\"2025-01-01 12:00:00\" SHA1=\"" + DataValidation.GetSHA1HashFromFile(package, true)
                + "\">" + name + "</Attachment><Note>" + note + "</Note></file" + serial + ">";
        }

        private static string Packages(string name)
        {
            return Path.Combine(Application.StartupPath, "..", "packages", name);
        }

        /// <summary>
        /// Runs the updater's Main ("-en") and, once its window is up, the steps; then closes the window.
        /// </summary>
        private static void RunUpdater(Action<MainForm> steps)
        {
            MethodInfo main = typeof(MainForm).Assembly.GetType("RalreDor.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Exception failure = null;
            EventHandler onIdle = null;
            onIdle = (sender, e) =>
            {
                Application.Idle -= onIdle;
                MainForm form = Application.OpenForms.OfType<MainForm>().First();
                try
                {
                    steps(form);
                }
                catch (Exception error)
                {
                    failure = error;
                }
                form.Close();
            };
            Application.Idle += onIdle;
            main.Invoke(null, new object[] { new[] { "-en" } });
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static void WaitFor(Func<bool> done, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "Timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A program folder (the tests' assemblies, the updater among them, and a stand-in SounderSurvey.exe
        /// 2.1.0.5 released 2024-06-01 08:00), a packages folder beside it, and the stand-in update server
        /// serving a folder of its own; the host's config points the updater's roots at the server.
        /// </summary>
        private sealed class Installation : IDisposable
        {
            private readonly string root = Path.Combine(Path.GetTempPath(), "ralredor-" + Guid.NewGuid().ToString("N"));
            private readonly UpdateServer.UpdateServer server;

            public Installation()
            {
                Directory.CreateDirectory(Program);
                Directory.CreateDirectory(Path.Combine(Server, "Upgrade"));
                Directory.CreateDirectory(Path.Combine(Server, "UpgradeSounder"));
                Directory.CreateDirectory(Path.Combine(root, "packages"));
                foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                {
                    File.Copy(file, Path.Combine(Program, Path.GetFileName(file)));
                }
                string product = Path.Combine(Program, "SounderSurvey.exe");
                Compile("2.1.0.5", product);
                File.SetLastWriteTime(product, new DateTime(2024, 6, 1, 8, 0, 0));
                server = new UpdateServer.UpdateServer(Server);
                server.Start();
                string url = server.Url + "Upgrade";
                File.WriteAllText(Path.Combine(Program, "ProgramFolderHost.exe.config"), "<configuration><appSettings>"
                    + string.Concat(new[] { "X64", "", "Spare", "Default" }.Select(k => "<add key=\"UpgradeUrlRoot" + k + "\" value=\"" + url + "\" />"))
                    + "</appSettings></configuration>");
            }

            public string Program { get { return Path.Combine(root, "program"); } }

            private string Server { get { return Path.Combine(root, "server"); } }

            public void ServerFile(string name, string text)
            {
                File.WriteAllText(Path.Combine(Server, name), text);
            }

            public void PatchList(params string[] patches)
            {
                ServerFile(Path.Combine("UpgradeSounder", UpdateCommFile.PATCH_FILE_NAME), "<Upgrade><configuration><header><version>1.0</version></header></configuration>"
                    + "<sorftware><guidV1>Sounder Survey</guidV1></sorftware><patchs>" + string.Concat(patches) + "</patchs></Upgrade>");
            }

            /// <summary>
            /// A package (a zip of one folder named as the package) holding SounderSurvey.exe of the version and
            /// the files given; an online patch (.PKG named with V) goes to the server, a local one to packages.
            /// </summary>
            public string Package(string name, string version, params (string Path, string Text)[] files)
            {
                string folder = Path.Combine(root, "build", Path.GetFileNameWithoutExtension(name));
                Directory.CreateDirectory(folder);
                Compile(version, Path.Combine(folder, "SounderSurvey.exe"));
                foreach (var file in files)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file.Path)));
                    File.WriteAllText(Path.Combine(folder, file.Path), file.Text);
                }
                string package = name.Contains("_V") ? Path.Combine(Server, "UpgradeSounder", name) : Path.Combine(root, "packages", name);
                PKGCompressor.GenerateZipFileFromFolder(Path.GetDirectoryName(folder), package);
                Directory.Delete(Path.GetDirectoryName(folder), true);
                return package;
            }

            public void Run(string scenario)
            {
                ProgramFolder.Run(typeof(UpdaterTests).FullName, scenario, Program);
            }

            public void Dispose()
            {
                server.Dispose();
                Directory.Delete(root, true);
            }

            private static void Compile(string version, string path)
            {
                string source = "[assembly: System.Reflection.AssemblyFileVersion(\"" + version + "\")]"
                    + "[assembly: System.Reflection.AssemblyInformationalVersion(\"" + version + "\")] class P { static void Main() { } }";
                CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromSource(
                    new CompilerParameters { GenerateExecutable = true, OutputAssembly = path }, source);
                Assert.Empty(result.Errors);
            }
        }
    }
}
