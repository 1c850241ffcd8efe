// Stands in for the game's generated On.* hook events: orig_ delegates, and fields that take the hooks.
using System;
using System.Linq;
using System.Linq.Expressions;
using UnityEngine;

namespace On
{
	public static class Hooks
	{
		// Runs a game method through the hooks beside its orig_ delegate T, the last added first, each handed the next.
		public static void Run<T>(T orig, params object[] args) where T : Delegate
		{
			Delegate hooks = (Delegate)typeof(T).DeclaringType.GetFields().First(f => f.FieldType.GenericTypeArguments[0] == typeof(T)).GetValue(null);
			ParameterExpression[] parameters = typeof(T).GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
			foreach (Delegate hook in hooks?.GetInvocationList() ?? [])
			{
				orig = Expression.Lambda<T>(Expression.Invoke(Expression.Constant(hook), parameters.Prepend<Expression>(Expression.Constant(orig))), parameters).Compile();
			}
			orig.DynamicInvoke(args);
		}
	}

	public static class RainWorld
	{
		public delegate void orig_OnModsInit(global::RainWorld self);
		/// <summary>
		/// Hooks are a plain static delegate field here, where the game's generated hooks are
		/// static events of their own hook_ delegate types; += adds a hook either way.
		/// </summary>
		public static Action<orig_OnModsInit, global::RainWorld> OnModsInit;
	}

	public static class RainWorldGame
	{
		public delegate void orig_Win(global::RainWorldGame self, bool malnourished);
		public static Action<orig_Win, global::RainWorldGame, bool> Win;
	}

	public static class SlugcatStats
	{
		public delegate void orig_ctor(global::SlugcatStats self, global::SlugcatStats.Name slugcat, bool malnourished);
		public static Action<orig_ctor, global::SlugcatStats, global::SlugcatStats.Name, bool> ctor;
	}

	public static class Player
	{
		public delegate void orig_ctor(global::Player self, AbstractCreature abstractCreature, World world);
		public delegate void orig_Update(global::Player self, bool eu);
		public delegate void orig_GrabUpdate(global::Player self, bool eu);
		public delegate void orig_ClassMechanicsGourmand(global::Player self);
		public static Action<orig_ctor, global::Player, AbstractCreature, World> ctor;
		public static Action<orig_Update, global::Player, bool> Update;
		public static Action<orig_GrabUpdate, global::Player, bool> GrabUpdate;
		public static Action<orig_ClassMechanicsGourmand, global::Player> ClassMechanicsGourmand;
	}
}

namespace On.DaddyCorruption
{
	public static class EatenCreature
	{
		public delegate void orig_Update(global::DaddyCorruption.EatenCreature self);
		public delegate void orig_BulbInteraction(global::DaddyCorruption.EatenCreature self, Vector2 newGoalPos, float progression);
		public static Action<orig_Update, global::DaddyCorruption.EatenCreature> Update;
		public static Action<orig_BulbInteraction, global::DaddyCorruption.EatenCreature, Vector2, float> BulbInteraction;
	}

	public static class LittleLeg
	{
		public delegate void orig_Update(global::DaddyCorruption.LittleLeg self, bool eu);
		public static Action<orig_Update, global::DaddyCorruption.LittleLeg, bool> Update;
	}

	public static class Bulb
	{
		public delegate void orig_HeardNoise(global::DaddyCorruption.Bulb self, Vector2 noisePos);
		public static Action<orig_HeardNoise, global::DaddyCorruption.Bulb, Vector2> HeardNoise;
	}
}

namespace On.DaddyGraphics
{
	public static class Eye
	{
		public delegate void orig_ReactToSound(global::DaddyGraphics.Eye self, NoiseTracker.TheorizedSource newSound);
		public static Action<orig_ReactToSound, global::DaddyGraphics.Eye, NoiseTracker.TheorizedSource> ReactToSound;
	}
}
