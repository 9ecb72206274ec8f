/*
 * Holds the integer settings of one line: its number, its AND partner, its check count, a stage
 * time and four thresholds, each in a plain property whose setter stores any value unchecked.
 */
namespace FSC
{
	/// <summary>
	/// Settings of one line of a central.
	/// </summary>
	public abstract class AbstractLineSettings
	{
		/// <summary>
		/// AbstractSettings.createLines numbers lines from 1, and LogicalAndWithLine names its
		/// partner by this number.
		/// </summary>
		public int LineNumber
		{
			get
			{
				return m_lineNumber;
			}
			set
			{
				m_lineNumber = value;
			}
		}

		/// <summary>
		/// The line this line is ANDed with; 0 means not paired.
		/// </summary>
		public int LogicalAndWithLine
		{
			get
			{
				return m_logicalAndWithLine;
			}
			set
			{
				m_logicalAndWithLine = value;
			}
		}

		public int NumberOfChecks
		{
			get
			{
				return m_numberOfChecks;
			}
			set
			{
				m_numberOfChecks = value;
			}
		}

		public int TimeStage1to2
		{
			get
			{
				return m_timeStage1to2;
			}
			set
			{
				m_timeStage1to2 = value;
			}
		}

		/// <summary>
		/// The four thresholds may be set in any order here; the validators report them unless
		/// broken line &lt; threshold 1 &lt; threshold 2 &lt; short circuit.
		/// </summary>
		public int Treshold1
		{
			get
			{
				return m_treshold1;
			}
			set
			{
				m_treshold1 = value;
			}
		}

		public int Treshold2
		{
			get
			{
				return m_treshold2;
			}
			set
			{
				m_treshold2 = value;
			}
		}

		public int TresholdShortCircuit
		{
			get
			{
				return m_tresholdShortCircuit;
			}
			set
			{
				m_tresholdShortCircuit = value;
			}
		}

		public int TresholdBrokenLine
		{
			get
			{
				return m_tresholdBrokenLine;
			}
			set
			{
				m_tresholdBrokenLine = value;
			}
		}

		private int m_lineNumber;
		private int m_logicalAndWithLine;
		private int m_numberOfChecks;
		private int m_timeStage1to2;
		private int m_treshold1;
		private int m_treshold2;
		private int m_tresholdShortCircuit;
		private int m_tresholdBrokenLine;
	}
}
