using System;
using System.ComponentModel;
using System.Windows.Forms;

using FSC;
using FSC.FS5100;
using FSC.FSCValidator;
using UIControls;

namespace Example
{
	/// <summary>
	/// Shows both libraries: Validate checks one passing line with the typed recognition time and
	/// puts the result and the outputs' byte in the title.
	/// </summary>
	[DesignerCategory("Code")]
	public class Program : Form
	{
		private FSCCheckedBox m_outputs;
		private RegTextBox m_recognitionTime;
		private Button m_validateButton;

		public Program()
		{
			m_outputs = new FSCCheckedBox();
			m_outputs.setVisibleChecks(8, 1);

			// Five digits at most, so the text always fits an int.
			m_recognitionTime = new RegTextBox();
			m_recognitionTime.MaxLength = 5;
			m_recognitionTime.Text = "10";
			m_recognitionTime.SetBounds(0, 30, 100, 20);

			m_validateButton = new Button();
			m_validateButton.Text = "Validate";
			m_validateButton.SetBounds(110, 30, 80, 22);
			m_validateButton.Click += new EventHandler(onValidateClick);

			this.Controls.AddRange(new Control[]{
													m_outputs,
													m_recognitionTime,
													m_validateButton
												});
			this.Text = "Example";
			this.ClientSize = new System.Drawing.Size(310, 60);
		}

		private void onValidateClick(object sender, EventArgs args)
		{
			FS5100Settings settings = new FS5100Settings(1);
			AbstractLineSettings line = settings.AllLineSettings[0];
			line.NumberOfChecks = 1;
			line.TresholdBrokenLine = 10;
			line.Treshold1 = 20;
			line.Treshold2 = 30;
			line.TresholdShortCircuit = 40;
			// The leading "0" makes empty text read as 0.
			settings.AbstractCentralSettings.RecognitionTime = int.Parse("0" + m_recognitionTime.Text);

			bool valid = new FSC5100Validator().validate(settings);
			this.Text = "Valid: " + valid + ", outputs: " + m_outputs.getControlsData();
		}

		[STAThread]
		public static void Main()
		{
			Application.Run(new Program());
		}
	}
}
