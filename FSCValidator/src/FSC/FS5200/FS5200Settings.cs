namespace FSC.FS5200
{
	/// <summary>
	/// Settings of an FS5200 central: its central and numberOfLines lines, numbered from 1.
	/// </summary>
	public class FS5200Settings : AbstractSettings
	{
		public FS5200Settings(int numberOfLines)
			: base(new FS5200CentralSettings(), createLines<FS5200LineSettings>(numberOfLines), numberOfLines)
		{}
	}

	public class FS5200CentralSettings : AbstractCentralSettings
	{}

	public class FS5200LineSettings : AbstractLineSettings
	{}
}
