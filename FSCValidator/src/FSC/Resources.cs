using System.Resources;

using Cysatro.Utilities;

namespace FSC
{
	/// <summary>
	/// Static access to the settings' field labels; the constructor is private, so it is never
	/// instantiated.
	/// </summary>
	internal sealed class Resources
	{
		private static ResourceManager s_resManager;

		static Resources()
		{
			s_resManager = new ResourceManager(typeof(Resources));
		}

		public static string getString(string key)
		{
			return ResourceUtilities.getString(key, s_resManager);
		}

		private Resources()
		{}
	}
}
