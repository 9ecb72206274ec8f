/*
 * Tests the pattern-checked text box by sending it window messages as a key press would, and by
 * reading its shown error from its private error provider through reflection. It covers refusing
 * keys as they are typed, refusing a Text set in code, keeping focus on leave when checking waits
 * until then, and a decimal pattern built from the current culture's separator.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using UIControls;

public class RegTextBoxTests
{
    /// <summary>
    /// Windows message for a typed character; the character goes in wParam.
    /// </summary>
    private const int WM_CHAR = 0x0102;

    /// <summary>
    /// Delivers each character as the window message a key press sends to the box.
    /// </summary>
    private static void type(RegTextBox box, string keys)
    {
        // WndProc is protected, so it is taken from Control by reflection and invoked on the box.
        MethodInfo wndProc = typeof(Control).GetMethod("WndProc",
            BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (char key in keys)
        {
            object[] args = { Message.Create(box.Handle, WM_CHAR, (IntPtr)key, IntPtr.Zero) };
            wndProc.Invoke(box, args);
        }
    }

    private static string shownError(RegTextBox box)
    {
        // Reads the private field m_errorProvider by name, so renaming that field breaks this
        // helper.
        ErrorProvider provider = (ErrorProvider)typeof(RegTextBox).GetField("m_errorProvider",
            BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        return provider.GetError(box);
    }

    [Fact]
    public void checksAsYouType()
    {
        using (Form form = new Form())
        {
            RegTextBox box = new RegTextBox();
            box.ErrorMessage = "Digits only";
            RegTextBox negativeBox = new RegTextBox(RegTextBox.INTEGER_NEGATIVE_PATTERN);
            negativeBox.Top = 40;
            form.Controls.Add(box);
            form.Controls.Add(negativeBox);
            form.Show();

            // The a is refused, so Text stays 1 and the error shows; the next valid key clears it.
            type(box, "1a");
            Assert.Equal("1", box.Text);
            Assert.Equal("Digits only", shownError(box));
            type(box, "2");
            Assert.Equal("12", box.Text);
            Assert.Equal(string.Empty, shownError(box));

            // Text set in code is checked too: 1x is refused and 12 stays.
            box.Text = "1x";
            Assert.Equal("12", box.Text);

            // The negative-integer pattern accepts a leading minus.
            type(negativeBox, "-5");
            Assert.Equal("-5", negativeBox.Text);
        }
    }

    [Fact]
    public void checksOnLeaveWhenNotCheckingAsYouType()
    {
        using (Form form = new Form())
        {
            RegTextBox box = new RegTextBox();
            box.CheckAsYouType = false;
            box.ErrorMessage = "Digits only";
            TextBox other = new TextBox();
            other.Top = 40;
            form.Controls.Add(box);
            form.Controls.Add(other);
            form.Show();
            box.Focus();

            box.Text = "1x";
            // With checking deferred, 1x stays in the box and focus cannot leave until the text
            // matches, so Focus returns false.
            Assert.False(other.Focus());
            Assert.True(box.Focused);
            Assert.Equal("Digits only", shownError(box));

            box.Text = "15";
            Assert.True(other.Focus());
            Assert.Equal(string.Empty, shownError(box));
        }
    }

    [Fact]
    public void decimalPatternUsesTheCulturesSeparator()
    {
        // The culture belongs to the thread and would carry into later tests, so it is restored in
        // finally.
        CultureInfo saved = Thread.CurrentThread.CurrentCulture;
        try
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // The separator is escaped for the invariant culture because a bare dot matches any
            // character in a regex; 2 gives the {0,2} digit count.
            Assert.Equal(@"^([0-9]*(\.[0-9]{0,2})?)$", RegTextBox.getDecimalPattern(2));
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal("^([0-9]*(,[0-9]{0,2})?)$", RegTextBox.getDecimalPattern(2));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = saved;
        }
    }
}
