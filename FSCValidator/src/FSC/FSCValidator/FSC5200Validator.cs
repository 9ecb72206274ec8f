using System;
using System.Collections;
using System.Windows.Forms;

using FSC;
using FSC.FS5200;

namespace FSC.FSCValidator
{
	public class FSC5200Validator : BaseValidator
	{
		public FSC5200Validator()
		{}

		public override bool validate(AbstractSettings settings)
		{
			FS5200LineSettings[] lines = settings.AllLineSettings as FS5200LineSettings[];
			FS5200CentralSettings central = settings.AbstractCentralSettings as FS5200CentralSettings;
			string errorMessage = string.Empty;

			this.validateCentral(ref errorMessage, central);
			this.validateLineParams(ref errorMessage, lines, settings.NumberOfLines);
			// The FS5200 array type selects the FS5200 overload of validateLineCurrent.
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

		/// <summary>
		/// Adds no FS5200-specific rule, so the base ranges apply unchanged.
		/// </summary>
		protected override void validateCentral(ref string errorMessage, AbstractCentralSettings central)
		{
			base.validateCentral(ref errorMessage, central);
		}

		/// <summary>
		/// Differs from the base version only by the bank scan at the top of each pass-one
		/// iteration.
		/// </summary>
		protected override void validateLineANDWithLine(ref string errorMessage, AbstractLineSettings[] lines, int numberOfLines)
		{
			ArrayList andLines = new ArrayList();
			ArrayList lineAndLines = new ArrayList();
			string msg = string.Empty;

			for(int i = 0; i < numberOfLines; i++)
			{
				int lineNumber = lines[i].LineNumber;
				int andLine = lines[i].LogicalAndWithLine;

				if(lineNumber == andLine)
				{
					string msgPattern = Resources.getString(Resources.LINE_AND_SAME_LINE);
					string tmp = string.Format(msgPattern, lineNumber.ToString());
					msg = msg + tmp + System.Environment.NewLine;
				}

				string intervalMsg = string.Empty;
				// The scan covers every active line, not just line i. Any bank error therefore
				// ends the method on the first iteration, before self-pairing or inactive-line
				// messages are collected.
				for(int j = 0; j < numberOfLines; j++)
				{
					intervalMsg = intervalMsg + this.checkInterval(lines[j].LineNumber, 
						lines[j].LogicalAndWithLine);
				}
				if((intervalMsg != null) && (intervalMsg != string.Empty))
				{
					errorMessage = errorMessage + intervalMsg;
					return;
				}
				lineAndLines.Add(new LineAndLine(lineNumber, andLine));
			
				if(andLine > numberOfLines)
				{
					string msgPattern = Resources.getString(Resources.LINE_AND_INACTIVE_LINE);
					string tmp = string.Format(msgPattern, lineNumber.ToString(), 
						andLine.ToString(),	 andLine.ToString());
					msg = msg + tmp + System.Environment.NewLine;
				}
			}
			if(msg.Length > 0)
			{
				errorMessage = errorMessage + msg;
				return;
			}
			for(int i = 0; i < numberOfLines; i++)
			{
				andLines.Clear();
				foreach(LineAndLine lineAndLine in lineAndLines)
				{
					if(lines[i].LineNumber == lineAndLine.Line && 
						lineAndLine.AndLine != 0 && 
						!andLines.Contains(lineAndLine.AndLine))
					{
						andLines.Add(lineAndLine.AndLine);
					}
					else if(lines[i].LineNumber == lineAndLine.AndLine &&
						!andLines.Contains(lineAndLine.Line))
					{
						andLines.Add(lineAndLine.Line);
					}
				}

				msg = this.isOK(lines[i].LineNumber, andLines);
				if(msg != string.Empty)
				{
					errorMessage = errorMessage + msg + System.Environment.NewLine;
					return;
				}
				msg = this.areTwoLinesInAnd(lines[i].LineNumber, lineAndLines);
				if(msg != string.Empty)
				{
					errorMessage = errorMessage + msg + System.Environment.NewLine;
				}
			}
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

		/// <summary>
		/// Returns one message line naming the partner's bank, which the line may not be ANDed
		/// with, or empty. A partner of 0 (unpaired)
		/// and self-pairing are not bank errors; self-pairing is reported elsewhere.
		/// </summary>
		private string checkInterval(int lineNumber, int lineAndNumber)
		{
			string msg = string.Empty;
			string msgPattern = Resources.getString(Resources.LINE_AND_LINE_INTERVAL_PATTERN);
			if((lineNumber <= 16) && (lineAndNumber > 16) && (lineAndNumber <= 32))
			{
				msg = string.Format(msgPattern, lineNumber.ToString(), "17 - 32");
				return msg + System.Environment.NewLine;
			}
			// The first branch needs no exclusions, because there the partner is above 16 and the
			// line is not, so it can be neither 0 nor the line itself.
			if((lineNumber > 16) && (lineAndNumber <= 16) && (lineAndNumber != 0)
				&& (lineAndNumber != lineNumber))
			{
				msg = string.Format(msgPattern, lineNumber.ToString(), "1 - 16");
				return msg + System.Environment.NewLine;
			}
			return string.Empty;
		}
	} // end of public class FSC5200Validator
}
