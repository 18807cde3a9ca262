// Stands in for I2 Localization's I2.Loc.ScriptLocalization: the term lookup the scripts call.
namespace I2.Loc
{
	public static class ScriptLocalization
	{
		/// There is no translation table here, so a term stands for itself.
		public static string Get(string Term)
		{
			return Term;
		}
	}
}
