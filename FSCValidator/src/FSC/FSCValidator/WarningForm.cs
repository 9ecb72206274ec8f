using System.ComponentModel;
using System.Windows.Forms;

namespace FSC.FSCValidator
{
	/// <summary>
	/// Modal dialog that shows every problem one validation pass found; OK closes it.
	/// </summary>
	[DesignerCategory("Code")]
	public class WarningForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox m_warningBox;
		private System.Windows.Forms.Button m_okButton;

		public WarningForm()
		{
			// Creates the message box and the button
			initClass();
		}

		/// <summary>
		/// Read-only box that holds the message; the validators set its Text.
		/// </summary>
		public TextBox WarningBox
		{
			get
			{
				return m_warningBox;
			}
		}

		/// <summary>
		/// The box fills the form above the OK button; the button's DialogResult closes the modal
		/// form.
		/// </summary>
		private void initClass()
		{
			this.SuspendLayout();

			this.m_warningBox = new System.Windows.Forms.TextBox();
			this.m_warningBox.Multiline = true;
			this.m_warningBox.ReadOnly = true;
			this.m_warningBox.ScrollBars = ScrollBars.Both;
			this.m_warningBox.Dock = DockStyle.Fill;

			this.m_okButton = new System.Windows.Forms.Button();
			this.m_okButton.Text = "OK";
			this.m_okButton.DialogResult = DialogResult.OK;
			this.m_okButton.Dock = DockStyle.Bottom;

			this.Controls.AddRange(new Control[]{
													m_warningBox,
													m_okButton
												});

			this.Text = Resources.getString(Resources.WARNING_FORM_TEXT);
			this.AcceptButton = m_okButton;
			this.ClientSize = new System.Drawing.Size(400, 250);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;

			this.ResumeLayout(false);
		}
	}
}
