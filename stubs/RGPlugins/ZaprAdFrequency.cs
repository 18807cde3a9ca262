// Stands in for RGPlugins' ZaprAdFrequency: the element type of an inspector list of ad frequencies.
namespace RGPlugins
{
	[System.Serializable]
	public class ZaprAdFrequency
	{
	}
}
