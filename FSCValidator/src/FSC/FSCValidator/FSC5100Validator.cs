/*
 * Validates FS5100 settings by running the shared base checks in a fixed order on one error
 * string, and shows any resulting text in a modal warning dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using FSC;
using FSC.FS5100;

namespace FSC.FSCValidator
{
	public class FSC5100Validator : BaseValidator
	{
		public FSC5100Validator()
		{}

		/// <summary>
		/// The as-casts give null if the settings hold another device's types. Returns false once
		/// the dialog closes, and true when no check produced text.
		/// </summary>
		public override bool validate(AbstractSettings settings)
		{
			FS5100LineSettings[] lines = settings.AllLineSettings as FS5100LineSettings[];
			FS5100CentralSettings central = settings.AbstractCentralSettings as FS5100CentralSettings;
			string errorMessage = string.Empty;

			this.validateCentral(ref errorMessage, central);
			this.validateLineParams(ref errorMessage, lines, settings.NumberOfLines);
			// The FS5100 array type selects the matching validateLineCurrent overload.
			this.validateLineCurrent(ref errorMessage, lines, settings.NumberOfLines);
			this.validateLineANDWithLine(ref errorMessage, lines, settings.NumberOfLines);

			if(errorMessage.Length > 0)
			{
				using (WarningForm warningForm = new WarningForm())
				{
					warningForm.WarningBox.Text = errorMessage;
					warningForm.ShowDialog();
				} // end of using (WarningForm warningForm = new WarningForm())
				return false;
			}

			return true;
		}

		protected override string isOK(int checkLine, ArrayList andLines)
		{
			if(andLines.Count < 2)
			{
				return string.Empty;
			}
			string tmpStr = checkLine.ToString();
			foreach(int andLineNumber in andLines)
			{
				tmpStr = tmpStr + ", " + andLineNumber.ToString();
			}
			string msg = Resources.getString(Resources.LINE_AND_LINE_PATTERN);
			return string.Format(msg, tmpStr);
		}
	} // end of public class FSC5100Validator
}
