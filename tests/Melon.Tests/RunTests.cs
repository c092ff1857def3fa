using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FENLETEC.Melon;
using Microsoft.Win32;
using Xunit;

namespace Melon.Tests
{
    public class RunTests : MenuTest
    {
        private const string LawDb = "<button><text>Baza</text><run>http://www.lawdb.example</run></button>";
        private const string ClientKey = "SOFTWARE\\GALRINOR\\Legalis2\\";

        private readonly string work = Path.Combine(Path.GetTempPath(), "melon-test-" + Guid.NewGuid().ToString("N"));

        public RunTests()
        {
            Directory.CreateDirectory(work);
        }

        /// <summary>Writes an executable script that appends a line to the mark file.</summary>
        private static void WriteScript(string path, string mark)
        {
            File.WriteAllText(path, "#!/bin/sh\necho started >> '" + mark + "'\n");
            Process.Start(new ProcessStartInfo("chmod", "+x " + path) { UseShellExecute = false }).WaitForExit();
        }

        [Fact]
        public void ButtonToolbarAndPlikEntryStartTheScript()
        {
            string script = Path.Combine(work, "run.sh");
            string mark = Path.Combine(work, "mark");
            WriteScript(script, mark);
            MelonForm form = Open("<button><text>Skrypt</text><run>" + script + "</run></button>");

            ((Button)form.Controls["button_0"]).PerformClick();
            Assert.Single(WaitForLines(mark, 1));
            Field<ToolStrip>(form, "melonToolStrip").Items["TSButton_0"].PerformClick();
            Assert.Equal(2, WaitForLines(mark, 2).Length);
            PlikItems(form)[0].PerformClick();
            Assert.Equal(3, WaitForLines(mark, 3).Length);
        }

        [Fact]
        public void RelativeRunStartsTheFileUnderTheStartupFolder()
        {
            string mark = Path.Combine(work, "mark");
            MelonForm form = Open("<button><run>../menu/run.sh</run></button>");
            WriteScript(Path.Combine(MenuFolder, "run.sh"), mark);

            ((Button)form.Controls["button_0"]).PerformClick();
            Assert.Single(WaitForLines(mark, 1));
        }

        [Fact]
        public void LawDatabaseAddressStartsTheInstalledClient()
        {
            string log = Path.Combine(work, "clients.log");
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/legalis"));
            Environment.SetEnvironmentVariable("LEGALIS_STUB_LOG", log);
            MelonForm form = Open(LawDb);
            Button button = (Button)form.Controls["button_0"];

            Registry.LocalMachine.CreateSubKey(ClientKey + "Local\\System").SetValue("Bin folder", stubs);
            button.PerformClick();
            Assert.Equal(new[] { "Legalis.exe " }, WaitForLines(log, 1));

            Registry.LocalMachine.DeleteSubKeyTree(ClientKey + "Local");
            Registry.LocalMachine.CreateSubKey(ClientKey + "NetClient\\System").SetValue("Bin folder", stubs);
            button.PerformClick();
            Assert.Equal("LegalisNC.exe ", WaitForLines(log, 2)[1]);

            // A key whose folder lacks the client starts nothing.
            Registry.LocalMachine.CreateSubKey(ClientKey + "NetClient\\System").SetValue("Bin folder", work);
            button.PerformClick();
            Thread.Sleep(1000);
            Assert.Equal(2, File.ReadAllLines(log).Length);
        }

        public override void Dispose()
        {
            base.Dispose();
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\GALRINOR", false);
            Directory.Delete(work, true);
        }
    }
}
