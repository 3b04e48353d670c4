/*
 * Tests of the password dialog FrmPwd. They check whether its answer is Yes or No, whether the
 * soft keyboard is on while it shows and off afterwards, and where it sits on the screen depending
 * on the LCID in the registry.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EasyTouch.SettingsDialogs;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;
using Xunit;

public class FrmPwdTests
{
    /// <summary>Shows the dialog, types the text and clicks Ok.</summary>
    static DialogResult Answer(string pwd, string typed, InputPanel inputPanel, out bool enabledOnLoad)
    {
        FrmPwd dialog = new FrmPwd(pwd, inputPanel);
        bool enabled = false;
        // On Shown, records the InputPanel state, types into the only TextBox of the only Panel
        // and clicks pbxYes, which closes the dialog and ends ShowDialog.
        dialog.Shown += (s, e) =>
        {
            enabled = inputPanel.Enabled;
            dialog.Controls.OfType<Panel>().Single().Controls.OfType<TextBox>().Single().Text = typed;
            dialog.pbxYes.PerformClick();
        };
        DialogResult result = dialog.ShowDialog();
        enabledOnLoad = enabled;
        return result;
    }

    [Fact]
    public void OnlyThePasswordGivesYes_AndTheKeyboardIsOffAfterClosing()
    {
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\nls\overrides", "LCID", 0x0409);
        InputPanel inputPanel = new InputPanel();
        bool enabledOnLoad;
        Assert.Equal(DialogResult.Yes, Answer("4711", "4711", inputPanel, out enabledOnLoad));
        Assert.True(enabledOnLoad);
        Assert.False(inputPanel.Enabled);
        // The same InputPanel is reused, and an entry that differs by one digit gives No.
        Assert.Equal(DialogResult.No, Answer("4711", "4712", inputPanel, out enabledOnLoad));
    }

    static Rectangle ShownBounds()
    {
        FrmPwd dialog = new FrmPwd("", new InputPanel());
        Rectangle bounds = Rectangle.Empty;
        // Bounds are read once the dialog is placed on screen, and closing it ends ShowDialog.
        dialog.Shown += (s, e) => { bounds = dialog.Bounds; dialog.Close(); };
        dialog.ShowDialog();
        return bounds;
    }

    [Fact]
    public void DialogSitsAtTheBottomOnlyAtLcid4105()
    {
        Rectangle screen = Screen.PrimaryScreen.WorkingArea;
        // At LCID 4105 the bottom edge meets the working area's height. Any other value, including
        // a text value, centres the dialog.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\nls\overrides", "LCID", 4105);
        Rectangle bounds = ShownBounds();
        Assert.Equal(screen.Height, bounds.Bottom);
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\nls\overrides", "LCID", 0x0409);
        bounds = ShownBounds();
        Assert.Equal((screen.Height - bounds.Height) / 2, bounds.Y);
        Assert.Equal((screen.Width - bounds.Width) / 2, bounds.X);

        // An LCID stored as text is not 4105.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\nls\overrides", "LCID", "en-CA");
        Assert.Equal((screen.Height - bounds.Height) / 2, ShownBounds().Y);
    }
}
