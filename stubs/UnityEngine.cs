// Stands in for UnityEngine, the game's engine.
namespace UnityEngine
{
	public class MonoBehaviour { }

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}

	public struct Color { }

	public static class Random
	{
		static System.Random generator = new();

		/// <summary>
		/// Seeds System.Random, so seeded sequences differ from Unity's.
		/// </summary>
		public static void InitState(int seed) => generator = new System.Random(seed);

		// Uniform in [0, 1).
		public static float value => generator.Next(1 << 24) / (float)(1 << 24);
	}
}
