/*
 * Holds a central's recognition time and new ID number as plain integer properties whose setters
 * store any value unchecked.
 */
namespace FSC
{
	/// <summary>
	/// Settings of the central itself.
	/// </summary>
	public abstract class AbstractCentralSettings
	{
		public int RecognitionTime
		{
			get
			{
				return m_recognitionTime;
			}
			set
			{
				m_recognitionTime = value;
			}
		}

		public int NewIDNumber
		{
			get
			{
				return m_newIDNumber;
			}
			set
			{
				m_newIDNumber = value;
			}
		}

		private int m_recognitionTime;
		private int m_newIDNumber;
	}
}
