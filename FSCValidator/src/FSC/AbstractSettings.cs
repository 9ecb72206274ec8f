namespace FSC
{
	/// <summary>
	/// Settings of one central and its lines, as a validator takes them in; the line array is of
	/// the model's own line type.
	/// </summary>
	public abstract class AbstractSettings
	{
		/// <summary>
		/// Only the first numberOfLines lines are active.
		/// </summary>
		protected AbstractSettings(AbstractCentralSettings central, AbstractLineSettings[] lines,
			int numberOfLines)
		{
			m_central = central;
			m_lines = lines;
			m_numberOfLines = numberOfLines;
		}

		/// <summary>
		/// Creates numberOfLines lines of a model's type, numbered from 1.
		/// </summary>
		protected static T[] createLines<T>(int numberOfLines) where T : AbstractLineSettings, new()
		{
			T[] lines = new T[numberOfLines];
			for(int i = 0; i < numberOfLines; i++)
			{
				lines[i] = new T();
				lines[i].LineNumber = i + 1;
			}
			return lines;
		}

		public AbstractLineSettings[] AllLineSettings
		{
			get
			{
				return m_lines;
			}
		}

		public AbstractCentralSettings AbstractCentralSettings
		{
			get
			{
				return m_central;
			}
		}

		public int NumberOfLines
		{
			get
			{
				return m_numberOfLines;
			}
		}

		private AbstractCentralSettings m_central;
		private AbstractLineSettings[] m_lines;
		private int m_numberOfLines;
	}
}
