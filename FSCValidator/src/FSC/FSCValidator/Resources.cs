/*
 * Looks up localized strings for the validators through one ResourceManager that all calls share.
 * The static constructor creates it once and binds it to this class's embedded resources.
 */
using System.Resources;

using Cysatro.Utilities;

namespace FSC.FSCValidator
{
	internal sealed class Resources
	{

		#region [*** static part ***]

		private static ResourceManager s_resManager;

		static Resources()      
		{
			s_resManager = new ResourceManager(typeof(Resources));
		}

		/// <summary>
		/// The lookup goes through ResourceUtilities with the shared manager.
		/// </summary>
		public static string getString(string key)
		{
			return ResourceUtilities.getString(key, s_resManager);
		}

		#endregion [*** static part ***]

		/// <summary>
		/// Key names for getString.
		/// </summary>
		public const string WARNING_FORM_TEXT  = "warning.form.text";
		/// <summary>
		/// These constants are resource keys, not text; several feed string.Format, so each stored
		/// pattern must hold the placeholders its callers fill.
		/// </summary>
		public const string LINE_NUMBER = "line.number";
		public const string DATA_INCORRECT= "data.incorrect";
		public const string RECOGNITION_TIME_INCORRECT = "recognition.time.incorrect";
		public const string ID_NUMBER_INCORRECT = "id.number.incorrect";
		public const string NUMBER_OF_CHECKS_INCORRECT = "number.of.checks.incorrect";
		public const string MUST_BE_INTERVAL = "must.be.interval";
		public const string LINE_AND_LINE_PATTERN = "line.and.line.pattern";
		public const string LINE_AND_INACTIVE_LINE = "line.and.inactive.line";
		public const string LINE_AND_SAME_LINE = "line.and.same.line";
		public const string LINE_AND_LINE_INTERVAL_PATTERN = "line.and.line.interval.pattern";
		public const string LINE_AND_LINE_CORRESPOND_PATTERN = "line.and.line.correspond.pattern";

		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private Resources()
		{}
	}
}
