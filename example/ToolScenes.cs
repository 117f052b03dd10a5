/*
 * The level tools' scenes, each named after its script.
 */
using UnityEngine;

public static partial class Scenes
{
	static void RegisterTools()
	{
		Engine.Scenes["Create"] = () => Script<Create>();
		Engine.Scenes["CreateLevels"] = () => Script<CreateLevels>();
		Engine.Scenes["TransferRawToLevel"] = () => Script<TransferRawToLevel>();
		Engine.Scenes["AutoTransferRawToLevel"] = () => Script<AutoTransferRawToLevel>();
		Engine.Scenes["AutoTransferRawToLevel_ChangeFixed"] = () => Script<AutoTransferRawToLevel_ChangeFixed>();
		Engine.Scenes["AutoGenerateLevel"] = () => Script<AutoGenerateLevel>();
		Engine.Scenes["AutoCreatePipeLineLevels"] = () => Script<AutoCreatePipeLineLevels>();
		Engine.Scenes["GenBestMoveData"] = () => Script<GenBestMoveData>();
		Engine.Scenes["ModifyLevels"] = () => Script<ModifyLevels>();
		Engine.Scenes["SelectLevelbyRule"] = () => Script<SelectLevelbyRule>();
	}
}
