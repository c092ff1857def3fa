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
    }
}
