// Stand-in for UnityEngine.Random: one seeded generator that InitState reseeds.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		// Float range: min and max both inclusive.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
		}

		// Int range: min inclusive, max exclusive (min itself when max <= min).
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return generator.Next(min, max);
		}

		public static float value { get { return Range(0f, 1f); } }
	}
}
