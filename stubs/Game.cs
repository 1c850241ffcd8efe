// Stands in for the game: plain fields, and hooked methods whose originals do the least that the plug-in needs.
using System;
using System.Collections.Generic;
using UnityEngine;
using static On.Hooks;

public static class ModManager
{
	public static bool MSC;
}

public class RainWorld
{
	public void OnModsInit() => Run<On.RainWorld.orig_OnModsInit>(self => { }, this);
}

public class RainWorldGame
{
	public bool IsStorySession;
	public SlugcatStats.Name character;
	public List<Room> rooms = new();
	int lastID;

	public int GetNewID() => ++lastID;

	// Ends the cycle: objects slated for deletion are taken out of their rooms.
	public void Win(bool malnourished) => Run<On.RainWorldGame.orig_Win>((self, m) => self.rooms.ForEach(room => room.objects.RemoveAll(o => o.slatedForDeletion)), this, malnourished);
}

public class World
{
	public RainWorldGame game;
}

public class AbstractRoom
{
	public bool shelter;
}

public class Room
{
	public AbstractRoom abstractRoom = new();
	public List<AbstractPhysicalObject> objects = new();
	// Each sound played, where being a position or a chunk.
	public List<(SoundID id, object where, float vol, float pitch)> soundsPlayed = new();

	// The stand-in's rooms have no walls.
	public bool VisualContact(Vector2 a, Vector2 b) => true;
	/// <summary>
	/// Sounds are only recorded in this stub, where the game plays them; the chunk overload also
	/// drops its loop flag.
	/// </summary>
	public void PlaySound(SoundID id, Vector2 pos, float vol, float pitch) => soundsPlayed.Add((id, pos, vol, pitch));
	public void PlaySound(SoundID id, BodyChunk chunk, bool loop, float vol, float pitch) => soundsPlayed.Add((id, chunk, vol, pitch));
}

public struct WorldCoordinate
{
	public int room;
}

public class AbstractPhysicalObject
{
	public enum AbstractObjectType { Creature, Lantern }

	public World world;
	public WorldCoordinate pos;
	public bool slatedForDeletion;

	/// <summary>
	/// The type, realized object and ID are dropped in this stub; the game's class keeps them on
	/// the object.
	/// </summary>
	public AbstractPhysicalObject(World world, AbstractObjectType type, PhysicalObject realizedObject, WorldCoordinate pos, int ID)
	{
		this.world = world;
		this.pos = pos;
	}

	public Room Room => world.game.rooms[pos.room];

	public void RealizeInRoom() => Room.objects.Add(this);
}

public class AbstractCreature : AbstractPhysicalObject
{
	public AbstractCreature(World world, WorldCoordinate pos) : base(world, AbstractObjectType.Creature, null, pos, world.game.GetNewID()) { }
}

public class BodyChunk
{
	public Vector2 vel;
}

public class PhysicalObject
{
	public Room room;
	public BodyChunk firstChunk = new();
}

public class SlugcatStats
{
	public enum Name { White, Red, Gourmand }

	public Name name;
	public float poleClimbSpeedFac, corridorClimbSpeedFac;

	public SlugcatStats(Name slugcat, bool malnourished) => Run<On.SlugcatStats.orig_ctor>((self, s, m) =>
	{
		self.name = s;
		self.poleClimbSpeedFac = self.corridorClimbSpeedFac = s == Name.Gourmand ? 0.75f : 1f;
	}, this, slugcat, malnourished);
}

public class Player : PhysicalObject
{
	public struct InputPackage
	{
		public int y;
		public bool pickUp;
	}

	public AbstractCreature abstractCreature;
	public SlugcatStats slugcatStats;
	public InputPackage[] input = new InputPackage[1];
	public int swallowAndRegurgitateCounter;
	public float aerobicLevel, customPlayerGravity;
	public bool gourmandExhausted, glowing;

	public bool isGourmand => slugcatStats.name == SlugcatStats.Name.Gourmand;

	public Player(AbstractCreature abstractCreature, World world) => Run<On.Player.orig_ctor>((self, a, w) =>
	{
		self.abstractCreature = a;
		self.slugcatStats = new(w.game.character, false);
		self.room = a.Room;
	}, this, abstractCreature, world);

	// Gravity goes back to its normal value each frame.
	public void Update(bool eu) => Run<On.Player.orig_Update>((self, e) => self.customPlayerGravity = 0.9f, this, eu);

	public void GrabUpdate(bool eu) => Run<On.Player.orig_GrabUpdate>((self, e) => self.swallowAndRegurgitateCounter = self.input[0].pickUp ? self.swallowAndRegurgitateCounter + 1 : 0, this, eu);

	// Full exertion exhausts; below it exhaustion is left as it is.
	public void ClassMechanicsGourmand() => Run<On.Player.orig_ClassMechanicsGourmand>(self => self.gourmandExhausted |= self.aerobicLevel >= 1f, this);
}

public class DaddyCorruption
{
	public Room room;

	public class EatenCreature
	{
		public float progression;

		// Moves on toward being eaten.
		public void Update() => Run<On.DaddyCorruption.EatenCreature.orig_Update>(self => self.progression = Math.Min(1f, self.progression + 0.1f), this);

		public void BulbInteraction(Vector2 newGoalPos, float progression) => Run<On.DaddyCorruption.EatenCreature.orig_BulbInteraction>((self, g, p) => self.progression = p, this, newGoalPos, progression);
	}

	public class LittleLeg
	{
		public BodyChunk grabChunk;

		public void Update(bool eu) => Run<On.DaddyCorruption.LittleLeg.orig_Update>((self, e) => { }, this, eu);
	}

	public class Bulb
	{
		public DaddyCorruption owner;
		public int bubblesWait;
		public float rad;
		public Vector2 pos;

		public void HeardNoise(Vector2 noisePos) => Run<On.DaddyCorruption.Bulb.orig_HeardNoise>((self, n) => { }, this, noisePos);
	}
}

public class DaddyGraphics
{
	public PhysicalObject daddy;

	public class Eye
	{
		public DaddyGraphics owner;

		public void ReactToSound(NoiseTracker.TheorizedSource newSound) => Run<On.DaddyGraphics.Eye.orig_ReactToSound>((self, s) => { }, this, newSound);
	}
}

public class NoiseTracker
{
	public class TheorizedSource { }
}

public enum SoundID { Vulture_Grub_Green_Blink, Vulture_Grub_Red_Blink }

namespace RWCustom
{
	public static class Custom
	{
		public static float LerpMap(float val, float fromA, float fromB, float toA, float toB) =>
			toA + (toB - toA) * Math.Max(0f, Math.Min(1f, (val - fromA) / (fromB - fromA)));

		public static Vector2 DirVec(Vector2 a, Vector2 b)
		{
			Vector2 d = new(b.x - a.x, b.y - a.y);
			// Equal points give a NaN vector here, where the game's normalization returns a zero
			// vector.
			return d * (1f / (float)Math.Sqrt(d.x * d.x + d.y * d.y));
		}
	}
}
