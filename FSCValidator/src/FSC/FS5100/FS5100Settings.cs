namespace FSC.FS5100
{
	/// <summary>
	/// Settings of an FS5100 central: its central and numberOfLines lines, numbered from 1.
	/// </summary>
	public class FS5100Settings : AbstractSettings
	{
		public FS5100Settings(int numberOfLines)
			: base(new FS5100CentralSettings(), createLines<FS5100LineSettings>(numberOfLines), numberOfLines)
		{}
	}

	public class FS5100CentralSettings : AbstractCentralSettings
	{}

	public class FS5100LineSettings : AbstractLineSettings
	{}
}
