using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FENLETEC.Melon;
using Xunit;

// Windows Forms under Mono wants one window at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melon.Tests
{
    /// <summary>
    /// Opens the real window on a menu.ini of the test's own. Under dotnet test the startup folder
    /// is the test host's, so the file goes to its menu folder, which is removed afterwards.
    /// </summary>
    public abstract class MenuTest : IDisposable
    {
        protected static readonly string MenuFolder = Path.Combine(Application.StartupPath, "menu");
        private readonly List<Form> forms = new List<Form>();

        protected MelonForm Open(string settings)
        {
            Directory.CreateDirectory(MenuFolder);
            File.WriteAllText(Path.Combine(MenuFolder, "menu.ini"), "<ustawienia>" + settings + "</ustawienia>");
            MelonForm form = new MelonForm();
            forms.Add(form);
            form.Show();
            return form;
        }

        protected static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        protected static void Call(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        protected static ToolStripItemCollection PlikItems(Form form)
        {
            return ((ToolStripMenuItem)form.MainMenuStrip.Items["plikTSMenuItem"]).DropDownItems;
        }

        /// <summary>Waits up to ten seconds for a started program to write its lines.</summary>
        protected static string[] WaitForLines(string file, int count)
        {
            for (int i = 0; i < 100 && (!File.Exists(file) || File.ReadAllLines(file).Length < count); i++)
            {
                Thread.Sleep(100);
            }
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        public virtual void Dispose()
        {
            forms.ForEach(form => form.Dispose());
            if (Directory.Exists(MenuFolder))
            {
                Directory.Delete(MenuFolder, true);
            }
        }
    }
}
