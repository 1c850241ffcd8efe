/*
 * Loads the plug-in once and checks, through Host.Run, what its menu lists and how each setting
 * changes the printed jobs. Changed runs Host once with a setting and once with defaults, and
 * keeps the lines of the first run that the second lacks, dropping menu lines, which start with a
 * space. Order is kept, so each expected array lists lines in printing order. All runs share the
 * static hooks and static flags such as ModManager.MSC.
 */
using System.Linq;
using Xunit;

public class PluginTests
{
	// Loaded once: the hooks are static, so a second load would double them.
	static PluginTests() => Host.Load();

	// The lines of the played jobs that the setting changes.
	static string[] Changed(string setting) => Host.Run(setting).Except(Host.Run()).Where(line => !line.StartsWith(" ")).ToArray();

	[Theory]
	[InlineData(true, "")]
	[InlineData(false, " (greyed out)")]
	public void LoadingRegistersTheSettingsThatTheMenuShows(bool msc, string grey)
	{
		ModManager.MSC = msc;
		// Of the first 16 lines, those starting "  ~" are dropped and the rest are cut at their
		// first ':' and trimmed, so a control line keeps just "key = value" plus any greyed-out
		// mark.
		Assert.Equal($"[Player] [Creature] DLLBlinkSound = True [Gourmand] GourmandAgile = False{grey} GourmandGrav = False{grey} GourmandCraftspeed = False{grey} "
			+ $"GourmandCardio = False{grey} [Misc] DarknessHelp = none ProtoWeakness = False [! Spoilers !]",
			string.Join(" ", Host.Run("DLLBlinkSound=true").Take(16).Where(line => !line.StartsWith("  ~")).Select(line => line.Split(':')[0].Trim())));
	}

	[Theory]
	[InlineData("GourmandAgile=true", "Gourmand climbs 0.93 on poles, 0.9 in corridors")]
	[InlineData("GourmandGrav=true", "Gourmand, input y -1, speed -5: gravity 1.45", "Gourmand, input y 1, speed 3: gravity 0.7333")]
	[InlineData("GourmandCraftspeed=true", "Gourmand, counter after 3 ticks: 5; exhausted at aerobic 0.5: True")]
	[InlineData("GourmandCardio=true", "Gourmand, counter after 3 ticks: 3; exhausted at aerobic 0.5: False", "White, counter after 3 ticks: 3; exhausted at aerobic 0.5: False")]
	[InlineData("DarknessHelp=lantern", "White, story True, shelter False: lanterns 1, 0 after a win; glowing False", "Red, story True, shelter True: lanterns 1, 0 after a win; glowing False")]
	[InlineData("ProtoWeakness=true", "A leg still holds its chunk: False; a creature given progression 0.5: 0")]
	public void EachSettingChangesWhatItSays(string setting, params string[] changed) => Assert.Equal(changed, Changed(setting));

	[Fact]
	public void NeuronMakesEveryPlayerGlow() => Assert.Equal(Enumerable.Repeat("glowing True", 4), Changed("DarknessHelp=neuron").Select(line => line.Split("; ")[1]));

	[Fact]
	public void DLLBlinkSoundPlaysOnEachEyeReactionAndByChanceForABulb()
	{
		// Seeding before Changed makes the random draws, and so the blink count and pitches,
		// repeat from run to run.
		UnityEngine.Random.InitState(1);
		string[] changed = Changed("DLLBlinkSound=true");
		Assert.Matches(@"^5 eye reactions played: (Vulture_Grub_Red_Blink on the first chunk True at pitch 0\.(7\d|8\d|90)(, |$)){5}$", changed[0]);
		// Near 12.5% at radius 16, and none while bubblesWait is 1.
		Assert.Equal(["A bulb of radius 16, bubblesWait 0: 126 green blinks in 1000 noises"], changed[1..]);
	}
}
