/*
 * The level tools' scenes, each named after its script.
 */
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterTools()
	{
		Engine.Scenes["Create"] = () => Pieces(Lines<Create>("Slide"), "Slide");
		Engine.Scenes["CreateLevels"] = () =>
		{
			CreateLevels levels = Lines<CreateLevels>("Dot");
			foreach (string dot in Named(typeof(CreateLevels), "Dot"))
				Touchable(Field(levels, dot), "Untagged");
		};
		Engine.Scenes["TransferRawToLevel"] = Slider<TransferRawToLevel>;
		Engine.Scenes["AutoTransferRawToLevel"] = Slider<AutoTransferRawToLevel>;
		Engine.Scenes["AutoTransferRawToLevel_ChangeFixed"] = Slider<AutoTransferRawToLevel_ChangeFixed>;
		Engine.Scenes["AutoGenerateLevel"] = () => Script<AutoGenerateLevel>();
		Engine.Scenes["AutoCreatePipeLineLevels"] = () => Script<AutoCreatePipeLineLevels>();
		Engine.Scenes["GenBestMoveData"] = () => Script<GenBestMoveData>();
		Engine.Scenes["ModifyLevels"] = () => Script<ModifyLevels>();
		Engine.Scenes["SelectLevelbyRule"] = () => Script<SelectLevelbyRule>();
	}

	/* The names of the GameObject fields of a script type that start with one of the prefixes. */
	static string[] Named(Type type, params string[] prefixes) =>
		type.GetFields().Where(f => f.FieldType == typeof(GameObject) && prefixes.Any(f.Name.StartsWith)).Select(f => f.Name).ToArray();

	static GameObject Field(Component script, string name) => (GameObject)script.GetType().GetField(name).GetValue(script);

	/* A line tool: the grid square, the pieces or dots, and LinkA…LinkP tagged with the colours that getLines finds. */
	static T Lines<T>(string pieces) where T : MonoBehaviour
	{
		T script = Script<T>(Named(typeof(T), "Square", pieces, "Link"), new[] { "CompletedSign" }, new[] { "startObject", "endObject" });
		Touchable(Field(script, "Square"), "square");
		string[] colours = "blue red green yellow orange blueD white brown greenD milk pink purple redD gray orangeD brownL".Split(' ');
		for (int i = 0; i < 16; i++)
			Field(script, "Link" + (char)('A' + i)).tag = colours[i];
		return script;
	}

	/* A slider tool: the grid square, the pieces Component_<letter> and the hints but Hint_B, which it never makes. */
	static void Slider<T>() where T : MonoBehaviour
	{
		T script = Script<T>(Named(typeof(T), "Square", "Component_", "Hint_").Except(new[] { "Hint_B" }).ToArray());
		Touchable(Field(script, "Square"), "square");
		Pieces(script, "Component_");
	}

	/* The pieces <prefix><letter>: touchable; H V W X Y Z "middle", B "blank". */
	static void Pieces(Component script, string prefix)
	{
		foreach (string name in Named(script.GetType(), prefix).Where(n => n.Length == prefix.Length + 1))
			Touchable(Field(script, name), "HVWXYZ".Contains(name[prefix.Length]) ? "middle" : name.EndsWith("B") ? "blank" : "Untagged");
	}
}
