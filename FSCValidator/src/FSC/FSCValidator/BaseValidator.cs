/*
 * Checks device settings and collects localized error text in one string passed by ref. The device
 * subclasses override validate to call the central, line-range, current-threshold and AND-pairing
 * checks on that string. Each failure appends one message and a newline, so an empty string at the
 * end means every check passed. The line checks read only the first numberOfLines entries of the
 * array, so the array must hold at least that many. The AND-pairing check builds LineAndLine
 * records and judges each line's partners through the virtual isOK and areTwoLinesInAnd.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using FSC;
using FSC.FS5100;

namespace FSC.FSCValidator
{
	public class BaseValidator
	{
		public BaseValidator()
		{}

		/// <summary>
		/// The base answer is always false; the device validators override this to run the checks
		/// and report the result.
		/// </summary>
		public virtual bool validate(AbstractSettings settings)
		{
			return false;
		}

		/// <summary>
		/// Recognition time must lie in 0–255 and the new ID in 0–9999, both inclusive; each broken
		/// bound adds its own message, e.g. an ID of 10000 adds the ID label plus the 0–9999
		/// interval text.
		/// </summary>
		protected virtual void validateCentral(ref string errorMessage, AbstractCentralSettings central)
		{
			string msg = string.Empty;

			if(central.RecognitionTime < 0 || central.RecognitionTime > 255)
			{
				msg = FSC.Resources.getString("central.panel.recognition") + 
					getIntervalString(0, 255);
				errorMessage = errorMessage + msg + System.Environment.NewLine;
			}
			if(central.NewIDNumber < 0 || central.NewIDNumber > 9999)
			{
				msg = FSC.Resources.getString("central.panel.id") + 
					getIntervalString(0, 9999);
				errorMessage = errorMessage + msg + System.Environment.NewLine;
			}
		}

		/// <summary>
		/// Thresholds must rise strictly from broken line through threshold 1 and threshold 2 to
		/// short circuit, e.g. 5, 10, 20, 40 passes while 5, 10, 10, 40 fails; any broken step
		/// yields a single WarningCurrent message for that line.
		/// </summary>
		protected void validateLineCurrent(ref string errorMessage, FS5100LineSettings[] lines, int numberOfLines)
		{
			for(int i = 0; i < numberOfLines; i++)
			{
				string prefix = string.Format(Resources.getString(Resources.LINE_NUMBER), lines[i].LineNumber.ToString());
				string msg = string.Empty;
				if(lines[i].TresholdBrokenLine >= lines[i].Treshold1 ||
					lines[i].Treshold1 >= lines[i].Treshold2 ||
					lines[i].Treshold2 >= lines[i].TresholdShortCircuit)
				{
					msg = Resources.getString("WarningCurrent");
					errorMessage = errorMessage + prefix + msg + 
						System.Environment.NewLine;
				}
			}
		}

		protected void validateLineCurrent(ref string errorMessage, FSC.FS5200.FS5200LineSettings[] lines, int numberOfLines)
		{
			for(int i = 0; i < numberOfLines; i++)
			{
				string prefix = string.Format(Resources.getString(Resources.LINE_NUMBER), lines[i].LineNumber.ToString());
				string msg = string.Empty;
				if(lines[i].TresholdBrokenLine >= lines[i].Treshold1 ||
					lines[i].Treshold1 >= lines[i].Treshold2 ||
					lines[i].Treshold2 >= lines[i].TresholdShortCircuit)
				{
					msg = Resources.getString("WarningCurrent");
					errorMessage = errorMessage + prefix + msg + 
						System.Environment.NewLine;
				}
			}
		}

		/// <summary>
		/// Every field out of range gets its own message behind the line label, so one line can add
		/// several.
		/// </summary>
		protected virtual void validateLineParams(ref string errorMessage, AbstractLineSettings[] lines, int numberOfLines)
		{
			for(int i = 0; i < numberOfLines; i++)
			{
				string prefix = string.Format(Resources.getString(Resources.LINE_NUMBER), lines[i].LineNumber.ToString());
				string msg = string.Empty;
				if(lines[i].NumberOfChecks < 1 || lines[i].NumberOfChecks > 3)
				{
					msg = FSC.Resources.getString("line.panel.number.of.checks") + 
						getIntervalString(1, 3);
					errorMessage = errorMessage + prefix + msg + 
						System.Environment.NewLine;
				}
				if(lines[i].TimeStage1to2 < 0 || lines[i].TimeStage1to2 > 255)
				{
					msg = FSC.Resources.getString("line.panel.time.1.to.2") + 
						getIntervalString(0, 255);
					errorMessage = errorMessage + prefix + msg + 
						System.Environment.NewLine;
				}
				if(lines[i].Treshold1 < 0 || lines[i].Treshold1 > 80)
				{
					msg = FSC.Resources.getString("line.panel.treshhold.1") + 
						getIntervalString(0, 80);
					errorMessage = errorMessage + prefix + msg + 
						System.Environment.NewLine;
				}
				if(lines[i].Treshold2 < 0 || lines[i].Treshold2 > 80)
				{
					msg = FSC.Resources.getString("line.panel.treshhold.2") + 
						getIntervalString(0, 80);
					errorMessage = errorMessage + prefix + msg + 
						System.Environment.NewLine;
				}
				if(lines[i].TresholdShortCircuit < 0 || lines[i].TresholdShortCircuit > 80)
				{
					msg = FSC.Resources.getString("line.panel.treshhold.short.circuit") + 
						getIntervalString(0, 80);
					errorMessage = errorMessage + prefix + msg + 
						System.Environment.NewLine;
				}
				if(lines[i].TresholdBrokenLine < 0 || lines[i].TresholdBrokenLine > 80)
				{
					msg = FSC.Resources.getString("line.panel.treshhold.broken.line") + 
						getIntervalString(0, 80);
					errorMessage = errorMessage + prefix + msg + 
						System.Environment.NewLine;
				}
			}
		}

		/// <summary>
		/// Fills the MUST_BE_INTERVAL pattern with min and max as its first two arguments; it is
		/// public static so code outside the validators can reuse it.
		/// </summary>
		public static string getIntervalString(int minValue, int maxValue)
		{
			return string.Format(Resources.getString(Resources.MUST_BE_INTERVAL), 
				minValue.ToString(), maxValue.ToString());
		}

		/// <summary>
		/// Pass one reports self-pairing and partners numbered above the active count, and records
		/// every (line, partner) pair. It returns early if it found anything, so pass two only sees
		/// pairings within range.
		/// </summary>
		protected virtual void validateLineANDWithLine(ref string errorMessage, AbstractLineSettings[] lines, int numberOfLines)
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

				// More than one partner stops the whole check right after this message, while a
				// one-sided pairing only adds a message and the loop goes on.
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

		/// <summary>
		/// Returns empty when a line has fewer than two partners; otherwise it lists the line and
		/// then its partners, e.g. 3 with [5, 7] gives "3, 5, 7" inside the LINE_AND_LINE_PATTERN
		/// message.
		/// </summary>
		protected virtual string isOK(int checkLine, ArrayList andLines)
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

		protected virtual string areTwoLinesInAnd(int checkLine, ArrayList lineAndLines)
		{
			LineAndLine firstLine = null;
			LineAndLine secondLine = null;

			foreach(LineAndLine lineAndLine in lineAndLines)
			{
				if(lineAndLine.Line == checkLine)
				{
					firstLine = lineAndLine;
					break;
				}
			}
			if(firstLine == null)
			{
				return string.Empty;
			}
			if(firstLine.AndLine == 0)
			{
				return string.Empty;
			}
			foreach(LineAndLine lineAndLine in lineAndLines)
			{
				if(lineAndLine.Line == firstLine.AndLine)
				{
					secondLine = lineAndLine;
					break;
				}
			}
			string msg = Resources.getString(Resources.LINE_AND_LINE_CORRESPOND_PATTERN);
			if(secondLine == null)
			{
				return string.Format(msg, firstLine.Line, firstLine.AndLine);
			}
			if((firstLine.AndLine == secondLine.Line) &
				(firstLine.Line == secondLine.AndLine))
			{
				return string.Empty;
			}
			return string.Format(msg, firstLine.Line, secondLine.Line);
		}
	}
}
