/*
 * Defines the mod's settings and the Remix options menu that edits them. The constructor binds
 * each setting to a static Configurable, so the hooks in RemixPlusPlugin can read them without
 * holding this instance. Initialize builds five tabs by index, and the order of the tab array
 * decides where each list of elements ends up. Checkboxes and the combo box are bound straight to
 * those configurables.
 */
using System.Collections.Generic;
using Menu.Remix;
using Menu.Remix.MixedUI;
using UnityEngine;

namespace remixplus
{
	class RemixPlusOption : OptionInterface
	{
		/// <summary>
		/// Every new instance rebinds the static fields, so the most recently constructed
		/// instance's configurables are the ones the hooks read.
		/// </summary>
		public RemixPlusOption()
		{
			DLLBlinkSound = config.Bind("DLLBlinkSound", false);
			// The default "none" matches neither string Player_ctor compares against, so neither
			// lantern nor glow is applied.
			DarknessHelp = config.Bind("DarknessHelp", "none");
			ProtoWeakness = config.Bind("ProtoWeakness", false);

			GourmandGrav = config.Bind("GourmandGrav", false);
			GourmandAgile = config.Bind("GourmandAgile", false);
			GourmandCraftspeed = config.Bind("GourmandCraftspeed", false);
			GourmandCardio = config.Bind("GourmandCardio", false);
		}

		public static Configurable<bool> DLLBlinkSound;
		public static Configurable<string> DarknessHelp;
		public static Configurable<bool> ProtoWeakness;

		public static Configurable<bool> GourmandGrav;
		public static Configurable<bool> GourmandAgile;
		public static Configurable<bool> GourmandCraftspeed;
		public static Configurable<bool> GourmandCardio;

		public override void Initialize()
		{
			base.Initialize();
			// Tabs are addressed below by position 0 to 4. Reordering this array moves content
			// between the named tabs.
			this.Tabs = new OpTab[]
			{
				new OpTab(this, "Player"),
				new OpTab(this, "Creature"),
				new OpTab(this, "Gourmand"),
				new OpTab(this, "Misc"),
				new OpTab(this, "! Spoilers !")
			};

			List<UIelement> player = new List<UIelement>
			{
				new OpLabel(200f, 550f, "~Player changes~", true)
				{
					alignment = FLabelAlignment.Center
				}
			};
			// The Player tab, and later the spoilers tab, hold only a heading.
			Tabs[0].AddItems(player.ToArray());

			List<UIelement> creature = new List<UIelement>
			{
				new OpLabel(200f, 550f, "~Creature changes~", true)
				{
					alignment = FLabelAlignment.Center
				}, new OpCheckBox(DLLBlinkSound, new Vector2(100f, 500f))
				{
					description = "--- DLLs will make a sound when they hear something ---"
				}

			};
			Tabs[1].AddItems(creature.ToArray());

			List<UIelement> gourmand = new List<UIelement>
			{
				new OpLabel(200f, 550f, "~Gourmand-specific changes~", true)
				{
					alignment = FLabelAlignment.Center,
					color = (ModManager.MSC ? Menu.MenuColorEffect.rgbWhite : Menu.MenuColorEffect.rgbDarkGrey)
				},

				new OpCheckBox(GourmandAgile, 100f, 500f)
				{
					description = "--- Gourmand will have slightly raised agility stats, closer to that of survivor's ---",
					greyedOut = !ModManager.MSC
				},

				new OpCheckBox(GourmandGrav, 100f, 450f)
				{
					description = "--- Gourmand will fall faster when holding down, and slower when holding up ---",
					greyedOut = !ModManager.MSC
				},

				new OpCheckBox(GourmandCraftspeed, 100f, 400f)
				{
					description = "--- Gourmand will craft, eat, stomach, and conjure items faster ---",
					greyedOut = !ModManager.MSC
				},

				new OpCheckBox(GourmandCardio, 100f, 350f)
				{
					description = "--- Gourmand will have an increased threshold of exhaustion ---",
					greyedOut = !ModManager.MSC
				}
			};
			Tabs[2].AddItems(gourmand.ToArray());

			List<UIelement> misc = new List<UIelement>
			{
				new OpLabel(200f, 550f, "~Miscellaneous changes~", true)
				{
					alignment = FLabelAlignment.Center
				}
				,new OpComboBox(DarknessHelp, new Vector2(100, 500), 100f, new string[] { "none", "lantern", "neuron" }){
					description = "--- none: no changes  |  lantern: you start every cycle* with a lantern  |  neuron: you always have neuron glow ---"
				}
				,new OpCheckBox(ProtoWeakness, new Vector2(100, 400)){
					description = "--- proto dll will not attempt to grab and eat anything ---"
				}
			};
			Tabs[3].AddItems(misc.ToArray());

			List<UIelement> spoilers = new List<UIelement>
			{
				new OpLabel(200f, 550f, "~Spoiler-sensitive settings~", true)
				{
					alignment = FLabelAlignment.Center
				}
			};
			Tabs[4].AddItems(spoilers.ToArray());
		}
	}
}
