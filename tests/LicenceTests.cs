/*
 * Drives the licensing paths of the main window: the Buy now chain of prompt and key-entry
 * windows, answered by handlers chained on one Ui, and the licence label of the About window.
 */
using System.Windows.Forms;
using Xunit;

/// <summary>The main window's Buy now, Activate and About, on the licensing library that always refuses.</summary>
public class LicenceTests
{
    [Fact]
    public void KeyGivenThroughBuyNowIsRefusedAndTheFreeEditionStays()
    {
        using (MainForm form = new MainForm())
        using (Ui ui = new Ui())
        {
            form.Show();
            // On returns the Ui, so handlers chain; the prompt's Activate button leads on to the
            // key-entry window.
            ui.On<ActivationPromptForm>(prompt => Ui.Get<Button>(prompt, "activateButton").PerformClick())
              .On<KeyEntryForm>(keyEntry =>
              {
                  Ui.Get<TextBox>(keyEntry, "keyTextBox").Text = "AAAA-BBBB-CCCC-DDDD";
                  Ui.Get<Button>(keyEntry, "okButton").PerformClick();
              });
            ToolStrip toolStrip = Ui.Get<ToolStrip>(form, "mainToolStrip");
            toolStrip.Items["buyNowButton"].PerformClick();
            Assert.False(ui.TimedOut);
            Assert.Equal(new[] { "The licence key was not accepted." }, ui.Messages);
            // After the refusal Buy now and Activate stay visible and the title keeps the
            // free-edition value, which is compared without decoding.
            Assert.True(toolStrip.Items["buyNowButton"].Visible);
            Assert.True(toolStrip.Items["activateButton"].Visible);
            Assert.Equal(StringDecoder.GetString(-704589700), form.Text);
        }
    }

    [Fact]
    public void AboutShowsTheLicenceState()
    {
        using (MainForm form = new MainForm())
        using (Ui ui = new Ui())
        {
            form.Show();
            string licence = null;
            ui.On<AboutForm>(about =>
            {
                // Read inside the handler, before the window closes, because the click returns
                // only afterwards.
                licence = Ui.Get<Label>(about, "lblLicense").Text;
                about.Close();
            });
            Ui.Get<ToolStripMenuItem>(form, "aboutMenuItem").PerformClick();
            Assert.Equal("Free License", licence);
        }
    }
}
