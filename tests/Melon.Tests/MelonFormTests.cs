using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Melon;
using Xunit;

namespace Melon.Tests
{
    public class MelonFormTests : MenuTest
    {
        private const string TwoButtons =
            "<windowText>Tytuł okna</windowText><text1>Informacja</text1>" +
            "<button><text>Pierwszy</text><buttonTipText>Podpowiedź 1</buttonTipText></button>" +
            "<button><text>Drugi</text><buttonTipText>Podpowiedź 2</buttonTipText></button>";

        [Fact]
        public void MenuFileSetsTitleInfoAndButtons()
        {
            MelonForm form = Open(TwoButtons);

            Assert.Equal("Tytuł okna", form.Text);
            Assert.Equal("Informacja", form.Controls.Find("label1", true)[0].Text);
            ToolStrip toolStrip = Field<ToolStrip>(form, "melonToolStrip");
            ToolTip toolTip = Field<ToolTip>(form, "melonToolTip");
            Assert.Equal(2, toolStrip.Items.Count);
            Assert.Equal(2, PlikItems(form).Count);
            string[] texts = { "Pierwszy", "Drugi" };
            for (int i = 0; i < 2; i++)
            {
                Button button = (Button)form.Controls["button_" + i];
                Assert.Equal(texts[i], button.Text);
                Assert.Equal("Podpowiedź " + (i + 1), toolTip.GetToolTip(button));
                Assert.Equal("Podpowiedź " + (i + 1), toolStrip.Items["TSButton_" + i].ToolTipText);
                Assert.Equal(texts[i], PlikItems(form)[i].Text);
            }
        }

        [Fact]
        public void FoldsIntoTheTopBarAndBack()
        {
            MelonForm form = Open(TwoButtons);
            form.Location = new Point(40, 50);
            ToolStrip toolStrip = Field<ToolStrip>(form, "melonToolStrip");

            Call(form, "MelonForm_DoubleClick", form, System.EventArgs.Empty);
            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            Assert.Equal(new Point(0, 0), form.Location);
            Assert.Equal(toolStrip.Height, form.Height);
            Assert.True(toolStrip.Visible);
            Assert.False(form.MainMenuStrip.Visible);

            // The pointer rests below the bar, so leaving it closes the bar.
            Call(form, "MelonForm_MouseLeave", form, System.EventArgs.Empty);
            // The 1 px strip; Mono keeps a window at least 2 px high.
            Assert.InRange(form.Height, 1, 2);
            Call(form, "MelonForm_MouseEnter", form, System.EventArgs.Empty);
            Assert.Equal(toolStrip.Height, form.Height);

            Call(form, "MelonForm_DoubleClick", form, System.EventArgs.Empty);
            Assert.Equal(FormBorderStyle.Fixed3D, form.FormBorderStyle);
            Assert.Equal(new Size(800, 600), form.Size);
            Assert.Equal(new Point(40, 50), form.Location);
            Assert.False(toolStrip.Visible);
            Assert.True(form.MainMenuStrip.Visible);
        }

        [Fact]
        public void TrayHidesShowsAndCloses()
        {
            MelonForm form = Open(TwoButtons);
            ToolStripMenuItem hide = Field<ToolStripMenuItem>(form, "ukryjToolStripMenuItem");

            hide.PerformClick();
            Assert.False(form.Visible);
            Assert.Equal("Pokaż", hide.Text);
            hide.PerformClick();
            Assert.True(form.Visible);
            Assert.Equal("Ukryj", hide.Text);

            // A right click on the tray icon leaves the window; a left click hides it.
            Call(form, "MelonNotifyIcon_MouseClick", form, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.True(form.Visible);
            Call(form, "MelonNotifyIcon_MouseClick", form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.False(form.Visible);

            Field<ToolStripMenuItem>(form, "zamknijToolStripMenuItem").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AboutOpensOwnedByTheWindow()
        {
            MelonForm form = Open(TwoButtons);
            Form about = null;
            bool modal = false;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is melonAbout)
                    {
                        about = open;
                        modal = open.Modal;
                        timer.Stop();
                        open.Close();
                        return;
                    }
                }
            };
            timer.Start();

            ((ToolStripMenuItem)form.MainMenuStrip.Items["pomocTSMenuItem"]).DropDownItems["oProgramieTSMenuItem"].PerformClick();

            Assert.NotNull(about);
            Assert.Same(form, about.Owner);
            Assert.True(modal);
        }
    }
}
