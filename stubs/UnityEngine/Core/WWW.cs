// Stands in for UnityEngine.WWW: there is no network here, so every request ends at once with an error.
namespace UnityEngine
{
	public class WWW
	{
		readonly string url;

		public WWW(string url) { this.url = url; }

		public string error { get { return "Cannot resolve destination host: " + url; } }
	}
}
