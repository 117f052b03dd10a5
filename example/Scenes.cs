/*
 * What each scene holds, in place of Unity's scene files: "Main Camera", "Settings" and the scene's
 * script, whose inspector fields are wired by one general rule (Wire), plus the objects that the
 * scripts look up by name or tag. The level tools' scenes are in ToolScenes.cs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.Scenes["Start"] = BuildStart;
		Engine.Scenes["Menu"] = BuildMenu;
		Engine.Scenes["LevelChooser"] = BuildLevelChooser;
		Engine.Scenes["Game3D"] = BuildGame;
		Engine.Scenes["ADTest"] = () => Script<ADTest>();
		Engine.Scenes["FlyToMeter"] = BuildFlyToMeter;
		Engine.Scenes["LogicManager"] = BuildLogicManager;
		Engine.Scenes["DotScript"] = BuildDotScript;
		RegisterTools();
	}

	/* The camera and the settings that every scene holds. */
	static void Base(Vector3 cameraPosition, Quaternion cameraRotation)
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = cameraPosition;
		camera.transform.rotation = cameraRotation;
		camera.AddComponent<Camera>();
		new GameObject("Settings").AddComponent<Settings>();
	}

	/* The scene's script on its own object, after the camera and the settings. */
	static T Script<T>(string[] prefabs = null, string[] hidden = null, string[] selfFilled = null) where T : MonoBehaviour
	{
		Base(new Vector3(0, 0, -10), Quaternion.identity);
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		Wire(script, prefabs, hidden, selfFilled);
		GameObject bar = GameObject.Find("StatusPrecess");
		if (bar != null)
			bar.AddComponent<RectTransform>();
		return script;
	}

	static GameObject Object(string name, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	/*
	 * The general rule: each public field still empty gets a placeholder named after it: a scene
	 * object holding the component, a Sprite or Material asset, a scene GameObject or a prefab, a
	 * popup object whose child holds the SettingsPopup; arrays and lists start empty, strings "".
	 */
	static void Wire(Component script, string[] prefabs = null, string[] hidden = null, string[] selfFilled = null)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			string n = f.Name;
			if (t.IsValueType || f.GetValue(script) != null || (selfFilled != null && selfFilled.Contains(n)))
				continue;
			object value;
			if (t.IsArray && t.GetArrayRank() == 1)
				value = Array.CreateInstance(t.GetElementType(), 0);
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) || t == typeof(string))
				value = t == typeof(string) ? "" : Activator.CreateInstance(t);
			else if (t == typeof(Sprite))
				value = new Sprite { name = n };
			else if (t == typeof(Material))
				value = new Material { name = n };
			else if (t == typeof(GameObject))
				value = prefabs != null && prefabs.Contains(n) ? Engine.Prefab(n) : Object(n, null, hidden == null || !hidden.Contains(n));
			else if (t == typeof(SettingsPopup))
				value = Object("Popup", Object(n, null, false).transform).AddComponent<SettingsPopup>();
			else if (typeof(Component).IsAssignableFrom(t))
				value = Object(n).AddComponent(t);
			else
				continue;
			f.SetValue(script, value);
		}
	}

	/* A prefab that is touched or clicked: a unit BoxCollider2D and a SpriteRenderer. */
	static void Touchable(GameObject prefab, string tag)
	{
		prefab.tag = tag;
		prefab.AddComponent<BoxCollider2D>();
		prefab.AddComponent<SpriteRenderer>();
	}

	static void BuildStart()
	{
		StartControl start = Script<StartControl>(hidden: new[] { "StatusBar" });
		Object("Firework").AddComponent<ParticleSystemRenderer>();
		for (int i = 1; i <= 300; i++)
		{
			GameObject level = Object("Level (" + i + ")", start.SelectLevelUI.transform);
			level.AddComponent<Image>();
			Object("number", level.transform).AddComponent<Text>();
			Object("Lock", level.transform);
		}
	}

	/* The settings panel's close button: a child holding SettingsPopup, as the game's popups have. */
	static void BuildMenu()
	{
		MenuScript menu = Script<MenuScript>(hidden: new[] { "SettingsMenu", "StatusBar", "StoreButton" });
		Object("Popup", menu.SettingsMenu.transform).AddComponent<SettingsPopup>();
	}

	static void BuildLevelChooser()
	{
		Script<SelectLevel>();
		for (int i = 0; i < 30; i++)
			Object("Text" + i).AddComponent<Text>();
	}

	static void BuildGame()
	{
		string[] prefabs = { "Component_Dot", "Component_Start1", "Component_Start2", "Component_Start3", "Component_Start4", "Component_Start5",
			"Component_Start6", "Component_Start7", "Anim_1", "Anim_2", "Anim_3", "Anim_4", "Anim_5", "Anim_6", "Anim_7", "Firework", "Line" };
		GameControl game = Script<GameControl>(prefabs, new[] { "Msg_LevelCompleted", "StatusBar" }, new[] { "linerender" });
		game.LevelCompleteTitle.AddComponent<Image>();
		game.AutoSolvingImage.AddComponent<Image>();
		Touchable(game.Component_Dot, "dot");
		foreach (GameObject start in new[] { game.Component_Start1, game.Component_Start2, game.Component_Start3, game.Component_Start4,
			game.Component_Start5, game.Component_Start6, game.Component_Start7 })
			Touchable(start, "Untagged");
		game.Line.AddComponent<LineRenderer>();
		game.Firework.AddComponent<ParticleSystemRenderer>();
	}

	static void BuildFlyToMeter()
	{
		FlyToMeter flyer = Script<FlyToMeter>();
		flyer.meter.transform.position = new Vector3(4, 6, 0);
	}

	/* A camera looking down on blocks of the x-z plane, each with a disabled _Move. */
	static void BuildLogicManager()
	{
		Base(new Vector3(0, 10, 0), Quaternion.Euler(90, 0, 0));
		LogicManager logic = new GameObject("LogicManager").AddComponent<LogicManager>();
		logic.MainCamera = Camera.main;
		Wire(logic);
		logic.SquareObject.transform.position = new Vector3(0, -1, 0);
		logic.SquareObject.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
		for (int i = 1; i <= 2; i++)
		{
			GameObject block = Object("Block" + i);
			block.tag = "SelectableItem";
			block.transform.position = new Vector3(i * 3 - 4.5f, 0, 0);
			block.AddComponent<BoxCollider>();
			MainBlocks blocks = Object("MainBlocks" + i, block.transform).AddComponent<MainBlocks>();
			_Move move = block.AddComponent<_Move>();
			move.enabled = false;
			move.mainBlocksArray = new[] { blocks };
		}
	}

	/* A disabled GameControl that only carries the colour and the animation, and coloured items. */
	static void BuildDotScript()
	{
		Base(new Vector3(0, 0, -10), Quaternion.identity);
		GameObject holder = Object("GameControl");
		GameControl control = holder.AddComponent<GameControl>();
		control.enabled = false;
		control.currentColor = 'A';
		control.anim = holder.AddComponent<Animator>();
		Animation animation = holder.AddComponent<Animation>();
		foreach (string state in new[] { "Blue", "Red", "Green", "Yellow", "Orange", "BlueD", "White", "Brown", "GreenD", "Milk" })
			animation.AddState(state);
		string[] colours = { "pink", "green", "blueD", "red" };
		for (int i = 0; i < colours.Length; i++)
		{
			GameObject item = Object("Item" + i);
			item.tag = colours[i];
			item.transform.position = new Vector3(i - 1.5f, 0, 0);
			item.AddComponent<BoxCollider2D>();
			item.AddComponent<SpriteRenderer>();
			DotScript dot = item.AddComponent<DotScript>();
			dot.control = control;
			dot.start = i == 0;
			dot.cam = Camera.main;
			Wire(dot);
		}
	}
}
