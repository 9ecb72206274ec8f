/*
 * Holds one line number and the number of the line it is ANDed with; the validators treat a
 * partner of 0 as no pairing.
 */
namespace FSC.FSCValidator
{
	class LineAndLine
	{
	
		public LineAndLine(int line, int andLine)
		{
			m_line = line;
			m_andLine = andLine;
		}

		public int Line
		{
			get
			{
				return m_line;
			}
		}

		public int AndLine
		{
			get
			{
				return m_andLine;
			}
		}

		private int m_line;
		private int m_andLine;
	}
}
