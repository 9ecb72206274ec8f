/*
 * A text box that keeps its text matching a regular expression, held in ValidatingString and
 * defaulting to INTEGER_PATTERN. With CheckAsYouType on, which is the default, OnKeyPress rejects
 * a typed character if putting it in place of the selection would break the pattern. OnTextChanged
 * then catches other changes, such as a paste, and restores the last valid text and selection that
 * saveState stored. With CheckAsYouType off, OnValidating checks the whole text when focus leaves
 * and cancels the focus change while it fails. Errors appear through an ErrorProvider, and in
 * as-you-type mode a timer clears them after ErrorDisplayTime milliseconds.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;

namespace UIControls
{
    [DesignerCategory("Code")]
    public class RegTextBox : TextBox
    {
        #region Statics

        // Regular expressions for various purposes
        public const string INTEGER_PATTERN = "^([0-9]*)$";
        /// <summary>
        /// An optional leading minus sign is allowed; "" and "-" alone also match, so a negative
        /// number can be typed one character at a time.
        /// </summary>
        public const string INTEGER_NEGATIVE_PATTERN = "^(-?[0-9]*)$";
        /// <summary>
        /// Digits, then an optional point followed by up to four decimals: "12.3456" matches but
        /// "12.34567" does not, and "" and "." also match.
        /// </summary>
        public const string DECIMAL_PATTERN = @"^([0-9]*(\.[0-9]{0,4})?)$";
        public const string EMAIL_PATTERN = @"^(\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)$";
        /// <summary>
        /// This pattern has no anchors, so it matches every string.
        /// </summary>
        public const string ANY_PATTERN = ".*";
        /// <summary>
        /// A non-zero digit, any digits, then "00": 100 and 2500 match, while 0, 50 and "" do not.
        /// </summary>
        public const string HUNDREDS_PATTERN = "^([1-9][0-9]*00)$";

        #endregion

        #region Variables

        // Expression that will be validated
        private string m_validatingString;

        // Error message to be displayed
        private string m_errorMessage;

        // Time to display error message
        private int m_errorDisplayTime;

        // Error provider to display error message
        private ErrorProvider m_errorProvider;
        // Timer to control display time of error message
        private System.Windows.Forms.Timer m_errorTimer;

        // Whether error messages should be displayed
        private bool m_showError;

        // Whether we should check the box's contents while user is typing
        private bool m_checkAsYouType;

        // Saved text and selection data
        private string m_saveText;
        /// <summary>
        /// These hold the last text and selection that matched the pattern; saveState writes them
        /// and loadState restores them.
        /// </summary>
        private int m_saveSelectionStart;
        private int m_saveSelectionLength;

        #endregion

        public RegTextBox()
            : base()
        {
            // Initializes variables
            initializeControl();
        }

        /// <summary>
        /// Overrides the default pattern set by the parameterless constructor.
        /// </summary>
        public RegTextBox(string regExValidatingString) : this ()
        {
            m_validatingString = regExValidatingString;
        }

        #region Properties

        public string ValidatingString
        {
            get
            {
                return m_validatingString;
            }
            set
            {
                m_validatingString = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return m_errorMessage;
            }
            set
            {
                m_errorMessage = value;
            }
        }

        /// <summary>
        /// The value is in milliseconds and defaults to 2000. OnKeyPress assigns it to
        /// Timer.Interval, which must be greater than zero.
        /// </summary>
        public int ErrorDisplayTime
        {
            get
            {
                return m_errorDisplayTime;
            }
            set
            {
                m_errorDisplayTime = value;
            }
        }

        /// <summary>
        /// This applies only in as-you-type mode, because OnValidating sets the error whatever this
        /// value is.
        /// </summary>
        public bool ShowError
        {
            get
            {
                return m_showError;
            }
            set
            {
                m_showError = value;
            }
        }

        /// <summary>
        /// Chooses between the per-key and per-change checks and the check in OnValidating when
        /// focus leaves; each handler runs its check in only one of the two modes.
        /// </summary>
        public bool CheckAsYouType
        {
            get
            {
                return m_checkAsYouType;
            }
            set
            {
                m_checkAsYouType = value;
            }
        }

        #endregion

        #region Statics

        /// <summary>
        /// Builds a decimal pattern from the current culture's decimal separator, read at call
        /// time. For example, 2 places with "." gives ^([0-9]*(\.[0-9]{0,2})?)$, the
        /// DECIMAL_PATTERN form with 2 instead of 4, and with "," it gives
        /// ^([0-9]*(,[0-9]{0,2})?)$.
        /// </summary>
        public static string getDecimalPattern(int decimalPlaces)
        {
            string pattern = @"^([0-9]*(";

            string decimalPointDigit = @"[0-9]{0," + decimalPlaces + @"})?)$";

            string separator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.
                NumberDecimalSeparator;
            // A dot is a regex wildcard, so it is escaped; any other separator is inserted
            // unchanged.
            separator = separator.Replace(".", @"\.");

            pattern = pattern + separator + decimalPointDigit;

            return pattern;
        }

        #endregion
        
        #region Virtuals

        /// <summary>
        /// Runs its check only when CheckAsYouType is off. Cancelling keeps focus in the box until
        /// the text matches, and the error stays shown, with no timer, until a later validation
        /// passes and clears it.
        /// </summary>
        protected override void OnValidating(CancelEventArgs args)
        {
            base.OnValidating(args);
            if (!CheckAsYouType)
            {
                if (!isTextValid())
                {
                    m_errorProvider.SetError(this, ErrorMessage);
                    // Tell WinForms you wish to keep control on your text box
                    args.Cancel = true;
                }
                else
                {
                    m_errorProvider.SetError(this, string.Empty);
                }
            }
        }

        /// <summary>
        /// Vets each typed character before the text box inserts it; setting Handled stops the
        /// insertion.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs args)
        {
            // Base class call
            base.OnKeyPress ( args );

            // Check
            if (!CheckAsYouType)
            {
                return;
            }

            // Check the validity of the new user input
            if (!isTextValid(args.KeyChar))
            {
                // Handle the key to reject it
                args.Handled = true;

                // Display the error if that is requested
                if (ShowError)
                {
                    // The error shows until the timer's tick clears it.
                    m_errorProvider.SetError(this, ErrorMessage);
                    m_errorTimer.Interval = ErrorDisplayTime;
                    m_errorTimer.Start();
                }
            }
            else
            {
                // Clear the error
                if (ShowError)
                {
                    m_errorProvider.SetError(this, string.Empty);
                }
            }
        }

        /// <summary>
        /// Catches changes that bypass OnKeyPress. When loadState restores the text, this method
        /// runs again, finds the text valid and saves it.
        /// </summary>
        protected override void OnTextChanged(EventArgs args)
        {
            // Base class call
            base.OnTextChanged ( args );

            // Check
            if (!CheckAsYouType)
            {
                return;
            }

            // Check validity
            if (!isTextValid())
            {
                // Load the previous valid state (text + selection data)
                loadState();
            }
            else
            {
                // Save current valid state
                saveState();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Sets the defaults: a 2000 ms error time, errors shown and as-you-type checking on.
        /// </summary>
        private void initializeControl()
        {
            m_errorProvider = new ErrorProvider();
            m_errorTimer = new System.Windows.Forms.Timer();
            m_errorDisplayTime = 2000;
            m_showError = true;
            m_checkAsYouType = true;

            m_errorTimer.Tick += new EventHandler(onErrorTimerTick);

            // Default value
            m_validatingString = INTEGER_PATTERN;
        }

        /// <summary>
        /// Builds a new Regex from ValidatingString on every call, so a pattern change takes effect
        /// at the next check. The Regex constructor throws on a null or malformed pattern.
        /// </summary>
        private bool isTextValid()
        {
            Regex regex = new Regex(ValidatingString);
            string text = Text;

            // Checks
            return regex.IsMatch(text);
        }

        /// <summary>
        /// Predicts the text after the key by removing the selection and inserting the character at
        /// SelectionStart. For example, "123" with "2" selected and "a" typed gives "1a3", which
        /// INTEGER_PATTERN rejects. Control characters such as Backspace always pass, and
        /// OnTextChanged checks the text they produce.
        /// </summary>
        private bool isTextValid(char newChar)
        {
            Regex regex = new Regex(ValidatingString);
            string candidateText = Text;

            // Control characters can always be typed
            if (Char.IsControl(newChar))
            {
                return true;
            }

            // Remove the selection
            candidateText = candidateText.Remove(
                SelectionStart, SelectionLength);
            // Add the newly inserted string
            candidateText = candidateText.Insert(SelectionStart, newChar.ToString());

            // Check the validity
            return regex.IsMatch(candidateText);
        }

        /// <summary>
        /// The extra check ensures that only matching text is ever stored.
        /// </summary>
        private void saveState()
        {
            if(isTextValid())
            {
                m_saveText = Text;
                m_saveSelectionStart = SelectionStart;
                m_saveSelectionLength = SelectionLength;
            }
        }

        /// <summary>
        /// Restores the saved selection after the text, because setting Text moves the caret.
        /// </summary>
        private void loadState()
        {
            Text = m_saveText;
            SelectionStart = m_saveSelectionStart;
            SelectionLength = m_saveSelectionLength;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Each tick clears the error and stops the timer, so an error lasts for one interval.
        /// </summary>
        private void onErrorTimerTick(object sender, EventArgs args)
        {
            // Clears the error and stops the timer
            m_errorProvider.SetError(this, string.Empty);
            m_errorTimer.Stop();
        }

        #endregion
    }
}
