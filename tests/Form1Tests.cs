/*
 * Drives Form1 from xUnit tests through reflection: each test sets three environment variables,
 * then builds and shows the form, clicks button1 and checks the text richTextBox1 holds
 * afterwards. The theory clicks a second time to check that a failing step does not block the next
 * click.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

public class Form1Tests
{
    // Creates Form1 as Program does, clicks button1 and returns what richTextBox1 shows.
    static string ClickButton1(string tokens, string pin, string atr)
    {
        // Environment variables are process-wide, so each call overwrites what an earlier test
        // set; passing null removes the variable.
        Environment.SetEnvironmentVariable("ET199_TOKENS", tokens);
        Environment.SetEnvironmentVariable("ET199_PIN", pin);
        Environment.SetEnvironmentVariable("ET199_ATR", atr);
        using (var form = new Form1())
        {
            // The form is shown first because PerformClick raises Click only when the button can
            // be selected, which needs it visible.
            form.Show();
            ((Button)Control(form, "button1")).PerformClick();
            return ((RichTextBox)Control(form, "richTextBox1")).Text;
        }
    }

    static object Control(Form1 form, string name)
    {
        // If no private instance field has this name, GetField returns null and GetValue throws.
        return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void PlaceholderKeyFailsEncryptionBeforeTheTokenLines()
    {
        string text = ClickButton1("1", "YOUR_PIN", null);
        Assert.StartsWith("pubkey encrypt fail:", text);
        Assert.Contains("ATR sucess:", text);
    }

    [Fact]
    public void ClickShowsOnlyTheAtrBytesTheTokenSent()
    {
        string text = ClickButton1("2", "YOUR_PIN", "3B8F8001804F0CA00000030603");
        // TrimEnd drops trailing line breaks, so EndsWith checks that the ATR line is the last
        // text shown.
        Assert.EndsWith("ATR sucess:3B8F8001804F0CA00000030603", text.TrimEnd());
    }

    [Theory]
    [InlineData("1", "WRONGPIN", "ETVerifyPin:")]
    [InlineData("0", "YOUR_PIN", "ETEnum 1 fail:")]
    public void FailingTokenStepPrintsItsLineAndNoAtr(string tokens, string pin, string line)
    {
        string text = ClickButton1(tokens, pin, null);
        Assert.Contains(line, text);
        Assert.DoesNotContain("ATR sucess:", text);
        // The failed step must not leave the token held for the next click.
        Assert.Contains("ATR sucess:", ClickButton1("1", "YOUR_PIN", null));
    }
}
