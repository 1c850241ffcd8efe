/*
 * Adds optional gameplay tweaks as BepInEx hooks, each gated by a setting read from the static
 * configurables of remixplus.RemixPlusOption. OnEnable only subscribes to mod initialisation, and
 * Init then registers the options menu and attaches every other hook. Most hooks call the original
 * method and then overwrite a field, or change a field or argument just before calling it.
 * Player_ctor and RainWorldGame_Win share the deleteDuringWin list: spawned lanterns are recorded
 * when a player is built and flagged for deletion when the game is won.
 */
using BepInEx;
using Menu.Remix.MixedUI;
using UnityEngine;
using System.Collections.Generic;
using On.DaddyCorruption;
using RWCustom;
using On.DaddyGraphics;

namespace TestMod
{
	[BepInPlugin("624c3c0c-5da7-4c99-b8bc-76a2016ec20c", "remixplus", "0.1.0")]
	class RemixPlusPlugin : BaseUnityPlugin
	{
		/// <summary>
		/// Gives the pitch variation for the sounds played in Bulb_HeardNoise and Eye_ReactToSound.
		/// </summary>
		System.Random random = new();
		/// <summary>
		/// Lanterns spawned by Player_ctor. They stay here until RainWorldGame_Win flags them and
		/// empties the list.
		/// </summary>
		List<AbstractPhysicalObject> deleteDuringWin = new();

		public void OnEnable()
		{
			On.RainWorld.OnModsInit += Init; 
		}

		private void Init(On.RainWorld.orig_OnModsInit orig, RainWorld self)
		{
			// The original runs first, and the option interface is registered under the ID
			// "remixplus" before any hook can read a configurable.
			orig(self);
			MachineConnector.SetRegisteredOI("remixplus", new remixplus.RemixPlusOption());
	
			//Player
			On.Player.GrabUpdate += Player_GrabUpdate;
			On.SlugcatStats.ctor += SlugcatStats_ctor;
			On.Player.Update += Player_Update;
			On.Player.ClassMechanicsGourmand += Player_ClassMechanicsGourmand;
			On.Player.ctor += Player_ctor;
			On.RainWorldGame.Win += RainWorldGame_Win;
			

			//Creature
			On.DaddyCorruption.EatenCreature.Update += EatenCreature_Update;
			On.DaddyCorruption.EatenCreature.BulbInteraction += EatenCreature_BulbInteraction;
			On.DaddyCorruption.LittleLeg.Update += LittleLeg_Update;
			On.DaddyGraphics.Eye.ReactToSound += Eye_ReactToSound;
			On.DaddyCorruption.Bulb.HeardNoise += Bulb_HeardNoise;
		}

		private void Player_GrabUpdate(On.Player.orig_GrabUpdate orig, Player self, bool eu)
		{
			// Adds one to the counter before the original runs, on top of whatever the original
			// does with it. The counter must already be positive, so a counter at zero stays at
			// zero.
			if (self.isGourmand && remixplus.RemixPlusOption.GourmandCraftspeed.Value && self.swallowAndRegurgitateCounter > 0) { self.swallowAndRegurgitateCounter += 1; }
			orig(self, eu);
		}

		private void SlugcatStats_ctor(On.SlugcatStats.orig_ctor orig, SlugcatStats self, SlugcatStats.Name slugcat, bool malnourished)
		{
			orig(self, slugcat, malnourished);
			// Only stats whose pole climb factor is exactly 0.75 after the base constructor are
			// changed. Any other value is left alone.
			if (self.poleClimbSpeedFac == 0.75f && remixplus.RemixPlusOption.GourmandAgile.Value) { self.poleClimbSpeedFac = 0.93f; self.corridorClimbSpeedFac = 0.9f; }
		}

		private void Player_ClassMechanicsGourmand(On.Player.orig_ClassMechanicsGourmand orig, Player self)
		{
			// Clears the exhausted flag before the original runs, on any call where aerobicLevel
			// is below 0.8.
			if (self.aerobicLevel < 0.8f && remixplus.RemixPlusOption.GourmandCardio.Value) { self.gourmandExhausted = false; }
			orig(self);
		}

		private void Player_Update(On.Player.orig_Update orig, Player self, bool eu)
		{
			orig(self, eu);
			if (self.isGourmand && remixplus.RemixPlusOption.GourmandGrav.Value)
			{
				// The velocity window is exclusive. With down held and vel.y = -5, gravity becomes
				// 1.45, while at vel.y = -9 the original's value is kept.
				if (self.input[0].y < -0.5f && self.firstChunk.vel.y < -2f && self.firstChunk.vel.y > -8f) { self.customPlayerGravity = 1.45f; }
				if (self.input[0].y > 0.5f && self.firstChunk.vel.y > 0f) { self.customPlayerGravity = 0.7333f; }
			}
		}

		private void RainWorldGame_Win(On.RainWorldGame.orig_Win orig, RainWorldGame self, bool malnourished)
		{
			// The list is cleared once every entry is flagged, so a second win does not flag the
			// same lanterns again.
			foreach (AbstractPhysicalObject lantern in deleteDuringWin)
			{ lantern.slatedForDeletion = true; }
			deleteDuringWin.Clear();
			orig(self, malnourished);
		}

		private void Player_ctor(On.Player.orig_ctor orig, Player self, AbstractCreature abstractCreature, World world)
		{
			orig(self, abstractCreature, world);
			// Either the player is in a shelter or the slugcat is not Red, and the game must be a
			// story session. The string must match the "lantern" combo box entry exactly.
			if ((self.room.abstractRoom.shelter || self.slugcatStats.name != SlugcatStats.Name.Red) && remixplus.RemixPlusOption.DarknessHelp.Value == "lantern" && world.game.IsStorySession)
			{
				AbstractPhysicalObject lantern = new AbstractPhysicalObject(world, AbstractPhysicalObject.AbstractObjectType.Lantern, null, self.abstractCreature.pos, world.game.GetNewID());
				// Each lantern is realised at the player's position with a fresh ID and tracked,
				// so every construction that passes the check adds one more.
				lantern.RealizeInRoom();
				deleteDuringWin.Add(lantern);
			}
			if (remixplus.RemixPlusOption.DarknessHelp.Value == "neuron") { self.glowing = true; }
		}

		private void LittleLeg_Update(On.DaddyCorruption.LittleLeg.orig_Update orig, DaddyCorruption.LittleLeg self, bool eu)
		{
			orig(self, eu);
			// Clears the grab target after every original update, so any grab the leg sets is
			// dropped within that same update.
			if (remixplus.RemixPlusOption.ProtoWeakness.Value) { self.grabChunk = null; }
		}

		private void EatenCreature_BulbInteraction(On.DaddyCorruption.EatenCreature.orig_BulbInteraction orig, DaddyCorruption.EatenCreature self, Vector2 newGoalPos, float progression)
		{
			// The argument is zeroed before the original sees it. EatenCreature_Update then resets
			// the stored progression after each update.
			if (remixplus.RemixPlusOption.ProtoWeakness.Value) progression = 0f;
			orig(self, newGoalPos, progression);
		}

		private void EatenCreature_Update(On.DaddyCorruption.EatenCreature.orig_Update orig, DaddyCorruption.EatenCreature self)
		{
			orig(self);
			if (remixplus.RemixPlusOption.ProtoWeakness.Value) { self.progression = 0f; }
		}

		private void Bulb_HeardNoise(On.DaddyCorruption.Bulb.orig_HeardNoise orig, DaddyCorruption.Bulb self, Vector2 noisePos)
		{
			orig(self, noisePos);
			// The chance scales with bulb radius from 3 to 16. For example, rad 9.5 is half way
			// and gives 0.0125 + 0.5 × 0.1125 ≈ 0.069. The sound also needs bubblesWait below 1
			// and visual contact between points 20 and 120 units from the bulb toward the noise.
			if (remixplus.RemixPlusOption.DLLBlinkSound.Value && self.bubblesWait < 1 && Random.value < Custom.LerpMap(self.rad, 3f, 16f, 0.0125f, 0.125f) && self.owner.room.VisualContact(self.pos + Custom.DirVec(self.pos, noisePos) * 20f, self.pos + Custom.DirVec(self.pos, noisePos) * 120f))
			{ self.owner.room.PlaySound(SoundID.Vulture_Grub_Green_Blink, self.pos, 1.2f, (float)(0.75 + random.NextDouble() * 0.4f)); }
		}

		private void Eye_ReactToSound(On.DaddyGraphics.Eye.orig_ReactToSound orig, DaddyGraphics.Eye self, NoiseTracker.TheorizedSource newSound)
		{
			orig(self, newSound);
			// Plays on each reaction while enabled, attached to the owner's first chunk, with
			// pitch in 0.7 to 0.9.
			if (remixplus.RemixPlusOption.DLLBlinkSound.Value) { self.owner.daddy.room.PlaySound(SoundID.Vulture_Grub_Red_Blink, self.owner.daddy.firstChunk, false, 1.5f, (float)(0.7f + random.NextDouble() * 0.2f)); }
		}
	}
}
