/*
 * Holds the game state shared by every scene. The first instance becomes the static control,
 * survives scene loads and reads progress, selection, hints and sound flags from PlayerPrefs;
 * later instances destroy themselves. Each pack keeps one int per level, which other scripts treat
 * as −1 locked, 0 unlocked and 1 solved. Save writes everything back. getWording supplies UI
 * strings and resource names in Korean, Japanese or, for any other system language, English.
 */
using UnityEngine;
using admob;

[System.Serializable]
public class Settings : MonoBehaviour {

	// Global settings
	public static Settings control;
	
	/// <summary>
	/// Each array has 301 slots, but Load and Save only touch indices 0 to 299, so index 300 is
	/// never loaded or saved.
	/// </summary>
	public int[] LevelDataPractice = new int[301];
	public int[] LevelDataEntrance = new int[301];
	public int[] LevelDataEasy = new int[301];
	public int[] LevelDataMedium = new int[301];
	public int[] LevelDataHard = new int[301];
	public int[] LevelDataExtreme = new int[301];

	/// <summary>
	/// Hint count, spent by GameControl.UseDiamond and earned by AddDiamond.
	/// </summary>
	public int hints;
	/// <summary>
	/// Set by GameControl.Back and cleared by MenuScript.Start; stored as the string "True" or
	/// "False".
	/// </summary>
	public bool isFromGame;

	public int SelectedPack;
	/// <summary>
	/// 1-based level within SelectedPack; GameControl reads line SelectedLevel − 1 of the pack's
	/// file.
	/// </summary>
	public int SelectedLevel;
	public int SelectedSkin;
	public int PipeLevel;

	// Player Settings (sound);
	public bool IsSoundEnable = true;
	public bool IsSoundMute = false;

	/// <summary>
	/// The first instance is kept with DontDestroyOnLoad and loads saved data. A duplicate created
	/// when a scene loads again destroys its own GameObject, so only one set of state exists.
	/// </summary>
	void Awake () {
		if (control == null)
		{
			control = this;
			DontDestroyOnLoad(gameObject);
			Load();
		} else if (control != this) {
			Destroy(gameObject);
		}
	}

	public void Load() {				
        // Keys are the pack prefix plus the zero-based index, so level 1 of the Easy pack is
        // "PrefEasy0". A missing key reads as 0, which makes every level load as unlocked on a
        // first run.
        for (int i=0; i < 300; i++ ) {
			LevelDataPractice[i] = PlayerPrefs.GetInt ("PrefPractice" + i);
        }

        for (int i=0; i < 300; i++ ) {
			LevelDataEntrance[i] = PlayerPrefs.GetInt ("PrefEntrance" + i);
        }

		for (int i=0; i < 300; i++ ) {
			LevelDataEasy[i] = PlayerPrefs.GetInt ("PrefEasy" + i);
        }

		for (int i=0; i < 300; i++ ) {
			LevelDataMedium[i] = PlayerPrefs.GetInt ("PrefMedium" + i);
        }

		for (int i=0; i < 300; i++ ) {
			LevelDataHard[i] = PlayerPrefs.GetInt ("PrefHard" + i);
        }

		for (int i=0; i < 300; i++ ) {
			LevelDataExtreme[i] = PlayerPrefs.GetInt("PrefExtreme" + i);
        }
		// On a first run these all read 0.
		SelectedPack = (PlayerPrefs.GetInt("SelectedPack"));
		SelectedLevel = ( PlayerPrefs.GetInt("SelectedLevel"));
		SelectedSkin = ( PlayerPrefs.GetInt("SelectedSkin"));
		hints = (PlayerPrefs.GetInt("hints"));

		// A missing key reads 0, which IntToBool turns into false, replacing the field's default
		// of true.
		IsSoundEnable = IntToBool( PlayerPrefs.GetInt("IsSoundEnable"));
		IsSoundMute = IntToBool( PlayerPrefs.GetInt("IsSoundMute" ));
		// Stored as text, and read back as true only for exactly "True", which is what
		// bool.ToString writes.
		isFromGame = BoolPrefsToBool( PlayerPrefs.GetString("isFromGame" ));
    }

	/// <summary>
	/// Writes all 1,800 level entries plus the scalar settings on every call, so each hint spent or
	/// earned rewrites everything. PlayerPrefs.Save is not called here.
	/// </summary>
	public void Save() {
		for (int i=0; i < 300; i++ ) {
			PlayerPrefs.SetInt ("PrefPractice" + i , LevelDataPractice[i] );
		}

		for (int i=0; i < 300; i++ ) {
			PlayerPrefs.SetInt ("PrefEntrance" + i , LevelDataEntrance[i] );
		}
		
		for (int i=0; i < 300; i++ ) {
			PlayerPrefs.SetInt ("PrefEasy" + i , LevelDataEasy[i] );
		}
		
		for (int i=0; i < 300; i++ ) {
			PlayerPrefs.SetInt ("PrefMedium" + i , LevelDataMedium[i] );
		}
		
		for (int i=0; i < 300; i++ ) {
			PlayerPrefs.SetInt ("PrefHard" + i , LevelDataHard[i] );
		}
		
		for (int i=0; i < 300; i++ ) {
			PlayerPrefs.SetInt ( "PrefExtreme" + i , LevelDataExtreme[i] );
		}

		PlayerPrefs.SetInt("SelectedPack" , SelectedPack);
		PlayerPrefs.SetInt("SelectedLevel" , SelectedLevel);
		PlayerPrefs.SetInt("SelectedSkin" , SelectedSkin);
		PlayerPrefs.SetInt("hints" , hints);

		 PlayerPrefs.SetInt("IsSoundEnable" , BoolToInt(IsSoundEnable));
		 PlayerPrefs.SetInt("IsSoundMute" , BoolToInt(IsSoundMute));
		 PlayerPrefs.SetString("isFromGame" , isFromGame.ToString());

	}

	/// <summary>
	/// Both banner methods use the name "defaultBanner", the same name the scenes' own banner calls
	/// use.
	/// </summary>
	public void ShowBannerAD() {
		Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
	}

	public void RemoveBannerAD() {
		Admob.Instance().removeBanner("defaultBanner");
	}

	int BoolToInt(bool boolean) {
		if(boolean) {
			return 1;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Only 1 maps to true; any other stored value, including a missing key's 0, gives false.
	/// </summary>
	bool IntToBool(int number) {
		if(number == 1) {
			return true;
		} else {
			return false;
		}
	}

	bool BoolPrefsToBool(string BoolPrefs) {
		if (BoolPrefs == "True") {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Maps Application.systemLanguage to "Kr", "Jp" or the fallback "En".
	/// </summary>
	public string getWordingLanguage() {
		// list : Kr Jp En
		string device_lang = Application.systemLanguage.ToString();
		switch(device_lang)
		{
			case "Korean":
				return "Kr";
			case "Japanese":
				return "Jp";
			default:
				return "En";
		}
	}

	/// <summary>
	/// Returns the text for a numbered entry in the device language. Most entries branch on the
	/// three codes. Entries 14 and 28 build resource names from the code, entry 16 is the same in
	/// every language, and numbers without a case fall through to the empty string at the end.
	/// </summary>
	public string getWording(int Number) {
		string deviceLang = getWordingLanguage();
		switch(Number) {
			case 1: // Back to main menu
				if (deviceLang == "Kr") {
					return "메인으로 가기";
				} else if (deviceLang == "En") {
					return "Back to main menu";
				} else if (deviceLang == "Jp") {
					return "BakToMain";
				}
				break;
			case 2: // Close
				if (deviceLang == "Kr") {
					return "닫기";
				} else if (deviceLang == "En") {
					return "Close";
				} else if (deviceLang == "Jp") {
					return "Cls";
				}
				break;
			case 3: // Reset Rank
				if (deviceLang == "Kr") {
					return "순위 초기화";
				} else if (deviceLang == "En") {
					return "Reset Rank";
				} else if (deviceLang == "Jp") {
					return "RstRAnk";
				}
				break;
			case 4: // Main menu
				if (deviceLang == "Kr") {
					return "메인 메뉴";
				} else if (deviceLang == "En") {
					return "Back to main menu";
				} else if (deviceLang == "Jp") {
					return "BakToMain";
				}
				break;
			case 5: // Reset Naming
				if (deviceLang == "Kr") {
					return "이름 변경";
				} else if (deviceLang == "En") {
					return "Reset Naming";
				} else if (deviceLang == "Jp") {
					return "RstName";
				}
				break;
			case 6: // Input your name
				if (deviceLang == "Kr") {
					return "인터넷 창을 클릭하여 이름을 변경해주세요";
				} else if (deviceLang == "En") {
					return "Input your name";
				} else if (deviceLang == "Jp") {
					return "Inpname";
				}
				break;
			case 7: // rm
				if (deviceLang == "Kr") {
					return "진행한 레벨의 \n모든 기록이 초기화 됩니다.";
				} else if (deviceLang == "En") {
					return "Remember all\nthe records of the current level\nwill be deleted.";
				} else if (deviceLang == "Jp") {
					return "現在のレベルのすべての\n記録が削除されますのでご注意ください。";
				}
				break;
			case 8:
				if (deviceLang == "Kr") {
					return "같은 색을 연결하여 모든 점을 하나의 선으로 \n연결해 보세요!";
				} else if (deviceLang == "En") {
					return "Using the same color, try to connect all the dots \nwith just one line!";
				} else if (deviceLang == "Jp") {
					return "同じ色を連結してすべての点を一つの線で\n連結してみてください!";
				}
				break;
			case 9:
				if (deviceLang == "Kr") {
					return "정답이 없을 수도 있으니\n다른 방법을 사용해보세요!";
				} else if (deviceLang == "En") {
					return "There might be no answer\nSo try different ways!";
				} else if (deviceLang == "Jp") {
					return "答えがないこともあるので\n他の方法を試してみてください!";
				}
				break;
			case 10:	// WatchVideo
				if (deviceLang == "Kr") {
					return "인터넷이 필요합니다.";
				} else if (deviceLang == "En") {
					return "WATCH VIDEO";
				} else if (deviceLang == "Jp") {
					return "WchVid";
				}
				break;
			case 11:	// NoWatch
				if (deviceLang == "Kr") {
					return "영상 감상 안함";
				} else if (deviceLang == "En") {
					return "NO WATCH";
				} else if (deviceLang == "Jp") {
					return "NoWch";
				}
				break;
			case 12:	// 0.05sBetweenRank
				if (deviceLang == "Kr") {
					return "0.05초 차이로 등수가 갈립니다.\n친구들과 랭킹 경쟁을 해보세요!";
				} else if (deviceLang == "En") {
					return "The rank is determined by a 0.05 second difference.\nTry your hand at the rank competition with your friends!";
				} else if (deviceLang == "Jp") {
					return "0.05秒の差で順位が決定します\n友達とのランキング競力を楽しみましょう!";
				}
				break;
			case 13:
				if (deviceLang == "Kr") {
					return "자동해결은 픽셀수만큼의 힌트를 소모합니다. 1회 정답 시 보상 힌트는 +1입니다. 모든 레벨에 자동해결을 사용하여도 보상 힌트와 소모 힌트는 같습니다.";
				} else if (deviceLang == "En") {
					return "AUTO WILL USE pixel count BASED HINTS ONE-TIME, \nWHEN LEVEL COMPLETED REWARD HINTS IS +1, \nYOU CHOOSE AUTO EVERY SINGLE LEVEL OF PUZZLES, \nBUT REWARD HINTS WILL BE THE SAME AS NORMAL WITH HINTS.";
				} else if (deviceLang == "Jp") {
					return "AUTO WILL USE pixel count BASED HINTS ONE-TIME, \nWHEN LEVEL COMPLETED REWARD HINTS IS +1, \nYOU CHOOSE AUTO EVERY SINGLE LEVEL OF PUZZLES, \nBUT REWARD HINTS WILL BE THE SAME AS NORMAL WITH HINTS.";
				}
				break;
			case 14: // automessage	
				// Upper-cased code appended, for example "AUTOEN"; GameControl loads this name as
				// a sprite.
				return ("AUTO" + deviceLang.ToUpper());
			case 15:
				if (deviceLang == "Kr") {
					return "필요한 힌트가 없습니다.";
				} else if (deviceLang == "En") {
					return "There is no needed hint.";
				} else if (deviceLang == "Jp") {
					return "必要なヒントがありません。";
				}
				break;
			case 16:
				return "USE";
			case 17:
				if (deviceLang == "Kr") {
					return "다시 시도";
				} else if (deviceLang == "En") {
					return "RETRY";
				} else if (deviceLang == "Jp") {
					return "Retry";
				}
				break;
			case 18:
				if (deviceLang == "Kr") {
					return "광고 시청 중 ";
				} else if (deviceLang == "En") {
					return "WATCH";
				} else if (deviceLang == "Jp") {
					return "Watch";
				}
				break;
			case 19:
				if (deviceLang == "Kr") {
					return "힌트 획득에 실패했습니다.";
				} else if (deviceLang == "En") {
					return "Failed to get a free hint.";
				} else if (deviceLang == "Jp") {
					return "無料ヒント獲得に失敗しました。";
				}
				break;
			case 20:
				if (deviceLang == "Kr") {
					return "5 X 5";
				} else if (deviceLang == "En") {
					return "5 X 5";
				} else if (deviceLang == "Jp") {
					return "5 X 5";
				}
				break;
			case 21:
				if (deviceLang == "Kr") {
					return "6 X 6";
				} else if (deviceLang == "En") {
					return "6 X 6";
				} else if (deviceLang == "Jp") {
					return "6 X 6";
				}
				break;
			case 22:
				if (deviceLang == "Kr") {
					return "7 X 7";
				} else if (deviceLang == "En") {
					return "7 X 7";
				} else if (deviceLang == "Jp") {
					return "7 X 7";
				}
				break;
			case 23:
				if (deviceLang == "Kr") {
					return "8 X 8";
				} else if (deviceLang == "En") {
					return "8 X 8";
				} else if (deviceLang == "Jp") {
					return "8 X 8";
				}
				break;
			case 24:
				if (deviceLang == "Kr") {
					return "9 X 9";
				} else if (deviceLang == "En") {
					return "9 X 9";
				} else if (deviceLang == "Jp") {
					return "9 X 9";
				}
				break;
			case 25:
				if (deviceLang == "Kr") {
					return "10 X 10";
				} else if (deviceLang == "En") {
					return "10 X 10";
				} else if (deviceLang == "Jp") {
					return "10 X 10";
				}
				break;
			case 26:
				if (deviceLang == "Kr") {
					return "EXP 1";
				} else if (deviceLang == "En") {
					return "EXP 1";
				} else if (deviceLang == "Jp") {
					return "EXP 1";
				}
				break;
			case 27:
				if (deviceLang == "Kr") {
					return "EXP 2";
				} else if (deviceLang == "En") {
					return "EXP 2";
				} else if (deviceLang == "Jp") {
					return "EXP 2";
				}
				break;
			case 28:
				// Not upper-cased, unlike entry 14: gives "LEVELCLEAR_Kr", "LEVELCLEAR_Jp" or
				// "LEVELCLEAR_En".
				return ("LEVELCLEAR_" + deviceLang);
			case 29:
				if (deviceLang == "Kr") {
					return "완료된 퍼즐이 없습니다.";
				} else if (deviceLang == "En") {
					return " There are no puzzles left on your current level.";
				} else if (deviceLang == "Jp") {
					return " 現在のレベルには解くべきパズルはありません。";
				}
				break;
			case 30:
				if (deviceLang == "Kr") {
					return "PUZZLE COMPLETED.";
				} else if (deviceLang == "En") {
					return "PUZZLE COMPLETED.";
				} else if (deviceLang == "Jp") {
					return "PUZZLE COMPLETED.";
				}
				break;
			default:
				break;
		}
		// Reached only for numbers without a case, since every code getWordingLanguage can return
		// is handled in each case.
		return "";
	} 
	

}
