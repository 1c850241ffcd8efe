// Stands in for the game's options menu: settings are kept by key, and elements keep what the menu lists.
using System;
using System.Collections.Generic;
using Menu.Remix.MixedUI;
using UnityEngine;

public abstract class ConfigurableBase
{
	public string key;
	public object defaultValue;
	public abstract object BoxedValue { get; set; }
}

public class Configurable<T> : ConfigurableBase
{
	public T Value;

	public override object BoxedValue { get => Value; set => Value = (T)Convert.ChangeType(value, typeof(T)); }
}

public class OptionInterface
{
	public class ConfigHolder
	{
		public Dictionary<string, ConfigurableBase> configurables = new();

		public Configurable<T> Bind<T>(string key, T defaultValue)
		{
			Configurable<T> configurable = new() { key = key, defaultValue = defaultValue, Value = defaultValue };
			configurables[key] = configurable;
			return configurable;
		}
	}

	public ConfigHolder config = new();
	public OpTab[] Tabs;

	public virtual void Initialize() { }
}

public static class MachineConnector
{
	static Dictionary<string, OptionInterface> registered = new();

	public static void SetRegisteredOI(string modID, OptionInterface oi) => registered[modID] = oi;
	public static OptionInterface GetRegisteredOI(string modID) => registered[modID];
}

public enum FLabelAlignment { Left, Center, Right }

namespace Menu
{
	public static class MenuColorEffect
	{
		public static Color rgbWhite, rgbDarkGrey;
	}
}

namespace Menu.Remix.MixedUI
{
	public class OpTab
	{
		public string name;
		public List<UIelement> items = new();

		public OpTab(OptionInterface owner, string name) => this.name = name;

		public void AddItems(params UIelement[] elements) => items.AddRange(elements);
	}

	public class UIelement
	{
		public string description;
		public bool greyedOut;
	}

	public class UIconfig : UIelement
	{
		public ConfigurableBase cfg;
	}

	public class OpLabel : UIelement
	{
		public string text;
		public FLabelAlignment alignment;
		public Color color;

		/// <summary>
		/// Position and bigText are ignored in this stub; the game's label is placed at the
		/// position and uses the large font for bigText.
		/// </summary>
		public OpLabel(float posX, float posY, string text, bool bigText) => this.text = text;
	}

	public class OpCheckBox : UIconfig
	{
		/// <summary>
		/// Positions are ignored here too.
		/// </summary>
		public OpCheckBox(Configurable<bool> config, Vector2 pos) => cfg = config;
		public OpCheckBox(Configurable<bool> config, float posX, float posY) => cfg = config;
	}

	public class OpComboBox : UIconfig
	{
		public OpComboBox(Configurable<string> config, Vector2 pos, float width, string[] items) => cfg = config;
	}
}
