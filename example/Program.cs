// Does the host's part: loads the plug-in, then runs it with the settings given as Key=value.
using System.Reflection;
using Menu.Remix.MixedUI;
using UnityEngine;
using static SlugcatStats.Name;

ModManager.MSC = true;
// Load must come before Run, which reads the options it stores.
Host.Load();
foreach (string line in Host.Run(args)) { Console.WriteLine(line); }

// Each run sets the settings given over the defaults, lists the menu and plays each job, as lines to print.
public static class Host
{
	static OptionInterface options;

	public static void Load()
	{
		BepInEx.PluginLoader.Load(Assembly.Load("remixplus"));
		new RainWorld().OnModsInit();
		// The lookup throws if nothing has registered an interface under this ID by now.
		options = MachineConnector.GetRegisteredOI("remixplus");
	}

	static Player NewPlayer(SlugcatStats.Name character, bool story, bool shelter)
	{
		// The creature's default WorldCoordinate points at room 0, the game's only room, so the
		// player's Room is that room.
		World world = new() { game = new() { IsStorySession = story, character = character, rooms = { new() { abstractRoom = { shelter = shelter } } } } };
		return new Player(new AbstractCreature(world, new()), world);
	}

	/// <summary>
	/// Lazy: nothing runs until the lines are enumerated, and each enumeration starts again from
	/// the defaults.
	/// </summary>
	public static IEnumerable<string> Run(params string[] args)
	{
		foreach (ConfigurableBase configurable in options.config.configurables.Values) { configurable.BoxedValue = configurable.defaultValue; }
		// Split at the first '=' only, so "A=b=c" gives A the value "b=c", which BoxedValue
		// converts to the setting's type.
		foreach (string[] setting in args.Select(a => a.Split('=', 2)))
		{
			if (options.config.configurables.TryGetValue(setting[0], out ConfigurableBase configurable)) { configurable.BoxedValue = setting[1]; }
			else { yield return $"unknown setting: {setting[0]}"; }
		}

		// Called after the values are set and before Tabs is read, so what it builds can depend on
		// this run's settings.
		options.Initialize();
		foreach (OpTab tab in options.Tabs)
		{
			yield return $"[{tab.name}]";
			foreach (UIelement element in tab.items)
			{
				// Menu lines start with two spaces, which the tests use to drop them.
				yield return element is UIconfig control
					? $"  {control.cfg.key} = {control.cfg.BoxedValue}{(control.greyedOut ? " (greyed out)" : "")}: {control.description}"
					: $"  {((OpLabel)element).text}";
			}
		}

		foreach (SlugcatStats.Name character in new[] { Gourmand, White })
		{
			Player player = NewPlayer(character, true, false);
			yield return $"{character} climbs {player.slugcatStats.poleClimbSpeedFac} on poles, {player.slugcatStats.corridorClimbSpeedFac} in corridors";
			foreach ((int y, float vel) in new[] { (-1, -5f), (-1, -8f), (1, 3f) })
			{
				(player.input[0].y, player.firstChunk.vel.y) = (y, vel);
				player.Update(false);
				yield return $"{character}, input y {y}, speed {vel}: gravity {player.customPlayerGravity}";
			}
			player.input[0].pickUp = true;
			// The stub's GrabUpdate adds one per tick while pickUp is held, so with no hook the
			// counter reads 3.
			for (int i = 0; i < 3; i++) { player.GrabUpdate(false); }
			(player.gourmandExhausted, player.aerobicLevel) = (true, 0.5f);
			// The stub only ORs in aerobicLevel >= 1, so at 0.5 exhaustion stays True unless a
			// hook clears it.
			player.ClassMechanicsGourmand();
			yield return $"{character}, counter after 3 ticks: {player.swallowAndRegurgitateCounter}; exhausted at aerobic 0.5: {player.gourmandExhausted}";
		}

		foreach ((SlugcatStats.Name character, bool story, bool shelter) in new[] { (White, true, false), (Red, true, false), (Red, true, true), (White, false, false) })
		{
			Player player = NewPlayer(character, story, shelter);
			// The room starts empty, so any object counted was added while the player was built.
			int lanterns = player.room.objects.Count;
			player.abstractCreature.world.game.Win(false);
			yield return $"{character}, story {story}, shelter {shelter}: lanterns {lanterns}, {player.room.objects.Count} after a win; glowing {player.glowing}";
		}

		DaddyCorruption.LittleLeg leg = new() { grabChunk = new() };
		DaddyCorruption.EatenCreature eaten = new();
		leg.Update(false);
		eaten.BulbInteraction(new(), 0.5f);
		// Progression 0.5 plus the stub's 0.1 per Update gives 0.6 when no hook acts.
		eaten.Update();
		yield return $"A leg still holds its chunk: {leg.grabChunk != null}; a creature given progression 0.5: {eaten.progression}";

		PhysicalObject daddy = new() { room = new() };
		DaddyGraphics.Eye eye = new() { owner = new() { daddy = daddy } };
		// The stub's ReactToSound does nothing, so every sound listed comes from hooks.
		for (int i = 0; i < 5; i++) { eye.ReactToSound(null); }
		yield return $"5 eye reactions played: {string.Join(", ", daddy.room.soundsPlayed.Select(s => $"{s.id} on the first chunk {s.where == daddy.firstChunk} at pitch {s.pitch:0.00}"))}";
		foreach (int bubblesWait in new[] { 0, 1 })
		{
			DaddyCorruption.Bulb bulb = new() { owner = new() { room = new() }, rad = 16f, bubblesWait = bubblesWait };
			for (int i = 0; i < 1000; i++) { bulb.HeardNoise(new(50f, 0f)); }
			yield return $"A bulb of radius 16, bubblesWait {bubblesWait}: {bulb.owner.room.soundsPlayed.Count} green blinks in 1000 noises";
		}
	}
}
