/*
 * Tests the FS5100 and FS5200 validators together with the modal warning dialog they open.
 * validate runs a validator while a Windows Forms timer finds the open WarningForm, copies its
 * text and presses OK so the blocked call returns; null text means no dialog opened. setValidLines
 * and pairingMessage build settings that pass every range and threshold rule, so each test changes
 * only the values it checks and asserts the exact messages in order.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

using FSC;
using FSC.FS5100;
using FSC.FS5200;
using FSC.FSCValidator;

// Windows Forms controls are made on the test's own thread, one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ValidatorTests
{
    /// <summary>
    /// Runs validate; while its dialog is open, reads the WarningBox and presses OK. Returns the
    /// text, or null when no dialog opened.
    /// </summary>
    private static string validate(BaseValidator validator, AbstractSettings settings, out bool result)
    {
        string shownText = null;
        // This timer ticks through the message loop that the modal dialog runs on this thread, so
        // the handler acts while validate is still blocked.
        Timer timer = new Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            // OpenForms is copied first because pressing OK closes a form while the loop is
            // running.
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                WarningForm warningForm = form as WarningForm;
                if (warningForm != null)
                {
                    // One call must put all its faults in one dialog, so a second dialog fails
                    // here.
                    Assert.Null(shownText);
                    Assert.Equal("Incorrect settings", warningForm.Text);
                    shownText = warningForm.WarningBox.Text;
                    // AcceptButton is the OK button, whose DialogResult closes the modal form.
                    warningForm.AcceptButton.PerformClick();
                }
            }
        };
        timer.Start();
        try
        {
            result = validator.validate(settings);
        }
        finally
        {
            // Disposing stops the timer so it cannot act on forms of later tests.
            timer.Dispose();
        }
        return shownText;
    }

    private static void setValidLines(AbstractSettings settings)
    {
        foreach (AbstractLineSettings line in settings.AllLineSettings)
        {
            line.NumberOfChecks = 1;
            line.TresholdBrokenLine = 10;
            line.Treshold1 = 20;
            line.Treshold2 = 30;
            line.TresholdShortCircuit = 40;
        }
    }

    private static string lines(params string[] messages)
    {
        // Each message ends with a newline, so the expected text also ends with one.
        return string.Join(Environment.NewLine, messages) + Environment.NewLine;
    }

    /// <summary>
    /// Valid lines, line i ANDed with partners[i]; returns the dialog's text, or null.
    /// </summary>
    private static string pairingMessage(BaseValidator validator, AbstractSettings settings, params int[] partners)
    {
        setValidLines(settings);
        for (int i = 0; i < partners.Length; i++)
        {
            settings.AllLineSettings[i].LogicalAndWithLine = partners[i];
        }
        bool result;
        string text = validate(validator, settings, out result);
        // A dialog opens exactly when validate returns false.
        Assert.Equal(text == null, result);
        return text;
    }

    [Fact]
    public void validSettingsPassWithoutDialog()
    {
        Assert.Null(pairingMessage(new FSC5100Validator(), new FS5100Settings(3), 2, 1, 0));
        Assert.Null(pairingMessage(new FSC5200Validator(), new FS5200Settings(32), 2, 1));
    }

    [Fact]
    public void oneDialogListsEveryFaultInCheckOrder()
    {
        FS5100Settings settings = new FS5100Settings(2);
        setValidLines(settings);
        // 256 and 10000 are each one past the top of their interval.
        settings.AbstractCentralSettings.RecognitionTime = 256;
        settings.AbstractCentralSettings.NewIDNumber = 10000;
        AbstractLineSettings line = settings.AllLineSettings[0];
        line.NumberOfChecks = 0;
        // 300 is past 255, Treshold2 of 20 equals Treshold1 and so breaks the rising order, and 90
        // is past the short circuit limit of 80.
        line.TimeStage1to2 = 300;
        line.Treshold2 = 20;
        line.TresholdShortCircuit = 90;
        line.LogicalAndWithLine = 1;

        bool result;
        string text = validate(new FSC5100Validator(), settings, out result);

        Assert.False(result);
        Assert.Equal(lines(
            "Recognition time must be in the interval 0 - 255.",
            "ID number must be in the interval 0 - 9999.",
            "Line 1: Number of checks must be in the interval 1 - 3.",
            "Line 1: Time from stage 1 to 2 must be in the interval 0 - 255.",
            "Line 1: Short circuit threshold must be in the interval 0 - 80.",
            "Line 1: the thresholds must rise: broken line < threshold 1 < threshold 2 < short circuit.",
            "Line 1 cannot be ANDed with itself."), text);
    }

    [Fact]
    public void pairingRules()
    {
        Assert.Equal(lines("Line 1 cannot be ANDed with line 3: line 3 is not active."),
            pairingMessage(new FSC5100Validator(), new FS5100Settings(2), 3, 0));
        Assert.Equal(lines("Lines 2, 1, 3: a line can be ANDed with one line only."),
            pairingMessage(new FSC5100Validator(), new FS5100Settings(3), 2, 1, 2));
        Assert.Equal(lines("Lines 1 and 2 must be ANDed with each other."),
            pairingMessage(new FSC5100Validator(), new FS5100Settings(2), 2, 0));
    }

    [Fact]
    public void fsc5200PairsOnlyWithinABank()
    {
        int[] partners = new int[32];
        partners[0] = 17;
        partners[16] = 1;
        Assert.Equal(lines("Line 1 cannot be ANDed with a line of 17 - 32.",
            "Line 17 cannot be ANDed with a line of 1 - 16."),
            pairingMessage(new FSC5200Validator(), new FS5200Settings(32), partners));
    }
}
