/*
 * Drives the menus of the title scene: a start screen, a pack picker and a level grid, switching
 * between them by turning four UI roots on or off. Progress arrays, the sound flag, the selected
 * pack and level, localized text and banner ads all live in the shared Settings.control object.
 * This class reads that object to fill in counts and level tiles, and writes to it when the player
 * picks a pack, a level or a sound option. Start picks a random firework material, syncs the sound
 * toggle, then opens either the start screen or, right after a game, the level grid. Picking a
 * level starts an async load of the Game3D scene, and Update stretches a progress bar while that
 * load runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartControl : MonoBehaviour {
    // firework image
    public Material firework1;
    public Material firework2;
    public Material firework3;
    public Material firework4;
    public Material firework5;
    public Material firework6;
    public Material firework7;
    public Material firework8;
    public Material firework9;
    public Material firework10;

    public Text OneStrokeTitleText;
    // UI variables
    public GameObject StartUI;
    public GameObject SelectPackUI;
    public GameObject SelectLevelUI;
    public GameObject SoundUI;
    /// <summary>
    /// Completed-level counts per pack. They are public, but ShowSelectPackUI resets and recomputes
    /// each one from zero every time it runs.
    /// </summary>
    public int CountPractice;
    public int CountEntrance;
    public int CountEasy;
    public int CountMedium;
    public int CountHard;
    public int CountExtreme;
    public Text CountPracticeText;
    public Text CountEntranceText;
    public Text CountEasyText;
    public Text CountMediumText;
    public Text CountHardText;
    public Text CountExtremeText;
    public Text PackNameText;
    public Text LevelCount;

    /// <summary>
    /// Tile backgrounds used by showLevels. LockBackground serves a locked level in every pack, and
    /// each pack has one plain sprite and one done sprite.
    /// </summary>
    public Sprite LockBackground;
    public Sprite PracticeBackground;
    public Sprite EntranceBackground;
    public Sprite EasyBackground;
    public Sprite MediumBackground;
    public Sprite HardBackground;
    public Sprite ExtremeBackground;

    public Sprite PracticeDoneBackground;
    public Sprite EntranceDoneBackground;
    public Sprite EasyDoneBackground;
    public Sprite MediumDoneBackground;
    public Sprite HardDoneBackground;
    public Sprite ExtremeDoneBackground;

    public GameObject RunTitle;
    public GameObject SlidingPuzzle3D;

    // multilingual Text
    public Text startText;
    public Text Language;
    public Text SelectPuzzleTitle;
    public Text SelectChallengeTitle;
    public Text SelectLevelTitle;
    public Text Pack1;
    public Text Pack2;
    public Text Pack3;
    public Text Pack4;
    public Text Pack5;
    public Text Pack6;
    // Sound Setting
    public Toggle SoundSetting;
    // Sound
    public AudioSource ClickSound;
    public AudioSource DoubleClickSound;
    // Async
    AsyncOperation async;
    // status bar
    public GameObject StatusBar;
    /// <summary>
    /// StartLevel turns StatusBar on, and Update resizes StatusPrecess to show load progress.
    /// </summary>
    public GameObject StatusPrecess;

    // Use this for initialization
    void Start () {
        // random firework image
        GameObject firework = GameObject.Find("Firework");
        // Random.value falls between 0 and 1, and each tenth of that range maps to one material,
        // so each firework appears about one time in ten. For example, rd = 0.35 fails the first
        // three tests and gets firework4, while anything from 0.9 up, 1.0 included, falls through
        // to firework10.
        float rd = Random.value;
        if (rd < 0.1f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework1;
        }
        else if (rd >= 0.1f && rd < 0.2f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework2;
        }
        else if (rd >= 0.2f && rd < 0.3f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework3;
        }
        else if (rd >= 0.3f && rd < 0.4f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework4;
        }
        else if (rd >= 0.4f && rd < 0.5f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework5;
        }
        else if (rd >= 0.5f && rd < 0.6f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework6;
        }
        else if (rd >= 0.6f && rd < 0.7f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework7;
        }
        else if (rd >= 0.7f && rd < 0.8f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework8;
        }
        else if (rd >= 0.8f && rd < 0.9f)
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework9;
        }
        else
        {
            firework.GetComponent<ParticleSystemRenderer> ().material = firework10;
        }

        // check sound option
        changeSettingsOptionbyValue();

        // check from game
        if (Settings.control.isFromGame) {
            // The flag is cleared at once so that only the first title load after a game jumps to
            // the level grid. The grid then uses the SelectedPack value still held in Settings.
            Settings.control.isFromGame = false;
            ShowSelectLevelUI ();
        } else {
            // show start UI
            ShowStartUI ();
        }
        // set multilingual Text
        startText.text = Settings.control.getWording (19);
        // getWording takes a numeric index. Indexes 20 to 25 are the pack names, the same ones
        // ShowSelectLevelUI uses for the pack title.
        Language.text = Settings.control.getWording (12);
        OneStrokeTitleText.text = Settings.control.getWording (29);
        SelectChallengeTitle.text = Settings.control.getWording (5);
        SelectLevelTitle.text = Settings.control.getWording (6);
        Pack1.text = Settings.control.getWording (20);
        Pack2.text = Settings.control.getWording (21);
        Pack3.text = Settings.control.getWording (22);
        Pack4.text = Settings.control.getWording (23);
        Pack5.text = Settings.control.getWording (24);
        Pack6.text = Settings.control.getWording (25);
    }

    void Update() {
        // async stays null until LoadALevel starts, so the bar only moves while a scene load is in
        // progress.
        if (async != null) {
            // update the progress
            RectTransform rt = StatusPrecess.GetComponent<RectTransform> ();
            // Width is load progress times 845 and the height is kept; for example, progress 0.5
            // gives a width of 422.5.
            rt.sizeDelta = new Vector2 (async.progress*845, rt.sizeDelta.y);
        }
    }

    public void PlayClickSound(){
        // The click plays only while Settings.control.IsSoundEnable is true.
        if(Settings.control.IsSoundEnable){
            ClickSound.Play ();
        }
    }

    public void CheckSoundSetting(){
        // Copies the toggle state into Settings.control, the opposite direction to
        // changeSettingsOptionbyValue.
        if(SoundSetting.isOn)
            Settings.control.IsSoundEnable = true;
        else
            Settings.control.IsSoundEnable = false;
        Debug.Log ("Sound On:" + Settings.control.IsSoundEnable);
    }

    public void changeSettingsOptionbyValue(){
        // Pushes the stored sound flag onto the toggle so the UI matches Settings when the scene
        // opens. Start calls this before any screen is shown.
        if (Settings.control.IsSoundEnable) {
            SoundSetting.isOn = true;
        } else {
            SoundSetting.isOn = false;
        }
    }

    // Start UI
    public void ShowStartUI() {
        // Unlike the pack and level screens, the start screen hides the sound panel and removes
        // the banner ad.
        StartUI.SetActive (true);
        SelectPackUI.SetActive (false);
        SelectLevelUI.SetActive (false);
        SoundUI.SetActive (false);
        Settings.control.RemoveBannerAD ();
    }

    // Select Pack
    public void ShowSelectPackUI() {
        StartUI.SetActive (false);
        SelectPackUI.SetActive (true);
        SelectLevelUI.SetActive (false);
        SoundUI.SetActive (true);
        // All six packs are counted the same way: among the first 300 entries of a pack's level
        // array, only values above 0 count as done, so entries of -1 and 0 are skipped. For
        // example, 12 positive entries display "12/300". Each array must hold at least 300 items,
        // or indexing past its end throws.
        CountPractice = 0;
        for (int i = 0; i < 300; i++)
        {
            if (Settings.control.LevelDataPractice[i] > 0)
            {
                CountPractice++;
            }
        }
        CountPracticeText.text = CountPractice.ToString () + "/300";
        CountEntrance = 0;
        for (int i = 0; i < 300; i++)
        {
            if (Settings.control.LevelDataEntrance[i] > 0)
            {
                CountEntrance++;
            }
        }
        CountEntranceText.text = CountEntrance.ToString () + "/300";
        CountEasy = 0;
        for (int i = 0; i < 300; i++)
        {
            if (Settings.control.LevelDataEasy[i] > 0)
            {
                CountEasy++;
            }
        }
        CountEasyText.text = CountEasy.ToString () + "/300";
        CountMedium = 0;
        for (int i = 0; i < 300; i++)
        {
            if (Settings.control.LevelDataMedium[i] > 0)
            {
                CountMedium++;
            }
        }
        CountMediumText.text = CountMedium.ToString () + "/300";
        CountHard = 0;
        for (int i = 0; i < 300; i++)
        {
            if (Settings.control.LevelDataHard[i] > 0)
            {
                CountHard++;
            }
        }
        CountHardText.text = CountHard.ToString () + "/300";
        CountExtreme = 0;
        for (int i = 0; i < 300; i++)
        {
            if (Settings.control.LevelDataExtreme[i] > 0)
            {
                CountExtreme++;
            }
        }
        CountExtremeText.text = CountExtreme.ToString () + "/300";
    }

    public void GoToSelectLevel(int pack) {
        // Stores the pack number before ShowSelectLevelUI reads it; the switches below handle 1 to
        // 6. Any other number leaves the pack title as it was, leaves every tile untouched and
        // shows "(0/300)".
        Settings.control.SelectedPack = pack;
        ShowSelectLevelUI ();
    }

    // UI Control
    // Select Level
    public void ShowSelectLevelUI() {
        StartUI.SetActive (false);
        SelectPackUI.SetActive (false);
        // The level tiles are found by name with GameObject.Find, which skips inactive objects.
        // Activating the level screen before showLevels runs is therefore needed whenever the
        // tiles sit under it.
        SelectLevelUI.SetActive (true);
        SoundUI.SetActive (true);
        // The banner is shown here and, within this class, removed only by ShowStartUI; the pack
        // screen leaves it as it was.
        Settings.control.ShowBannerAD ();      
        switch (Settings.control.SelectedPack) {
            case 1:
                // Pack numbers 1 to 6 map to wording indexes 20 to 25 in order.
                PackNameText.text = Settings.control.getWording (20);
                break;
            case 2:
                PackNameText.text = Settings.control.getWording (21);
                break;
            case 3:
                PackNameText.text = Settings.control.getWording (22);
                break;
            case 4:
                PackNameText.text = Settings.control.getWording (23);
                break;
            case 5:
                PackNameText.text = Settings.control.getWording (24);
                break;
            case 6:
                PackNameText.text = Settings.control.getWording (25);
                break;
        }
        showLevels ();
    }

    public void showLevels() {
        // count tallies finished levels in the chosen pack for the "(count/300)" label at the end.
        int count = 0;
        switch (Settings.control.SelectedPack) {
            case 1:
                for (int i = 0; i < 300; i++) {
                    // Each of the 300 tiles must exist as an active object named "Level (1)"
                    // through "Level (300)" with children named "number" and "Lock". If one is
                    // missing, Find returns null and the next line throws.
                    GameObject Level = GameObject.Find ("Level (" + (i + 1) + ")");
                    GameObject number = Level.transform.FindChild ("number").gameObject;
                    Text numberText = number.GetComponent<Text> ();
                    // Tile labels are 1-based while the array index i is 0-based, so tile "Level
                    // (5)" shows 5 and reads entry 4.
                    numberText.text = (i + 1).ToString ();
                    GameObject Lock = Level.transform.FindChild ("Lock").gameObject;
                    // The stored value picks the tile state. -1 turns on the lock over
                    // LockBackground. 0 hides the lock and shows the pack's plain sprite. Any
                    // other value hides the lock, shows the pack's done sprite and counts the
                    // level as finished.
                    if (Settings.control.LevelDataPractice [i] == -1) {
                        Lock.SetActive (true);
                        Level.GetComponent<Image> ().sprite = LockBackground;
                    } else if (Settings.control.LevelDataPractice [i] == 0) {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = PracticeBackground;
                    } else {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = PracticeDoneBackground;
                        count++;
                    }
                }
                break;
            // Cases 2 to 6 repeat case 1 step for step, swapping in that pack's level array and
            // its plain and done sprites.
            case 2:
                for (int i = 0; i < 300; i++) {
                    GameObject Level = GameObject.Find ("Level (" + (i + 1) + ")");
                    GameObject number = Level.transform.FindChild ("number").gameObject;
                    Text numberText = number.GetComponent<Text> ();
                    numberText.text = (i + 1).ToString ();
                    GameObject Lock = Level.transform.FindChild ("Lock").gameObject;
                    if (Settings.control.LevelDataEntrance [i] == -1) {
                        Lock.SetActive (true);
                        Level.GetComponent<Image> ().sprite = LockBackground;
                    } else if (Settings.control.LevelDataEntrance [i] == 0) {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = EntranceBackground;
                    } else {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = EntranceDoneBackground;
                        count++;
                    }
                }
                break;
            case 3:
                for (int i = 0; i < 300; i++) {
                    GameObject Level = GameObject.Find ("Level (" + (i + 1) + ")");
                    GameObject number = Level.transform.FindChild ("number").gameObject;
                    Text numberText = number.GetComponent<Text> ();
                    numberText.text = (i + 1).ToString ();
                    GameObject Lock = Level.transform.FindChild ("Lock").gameObject;
                    if (Settings.control.LevelDataEasy [i] == -1) {
                        Lock.SetActive (true);
                        Level.GetComponent<Image> ().sprite = LockBackground;
                    } else if (Settings.control.LevelDataEasy [i] == 0) {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = EasyBackground;
                    } else {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = EasyDoneBackground;
                        count++;
                    }
                }
                break;
            case 4:
                for (int i = 0; i < 300; i++) {
                    GameObject Level = GameObject.Find ("Level (" + (i + 1) + ")");
                    GameObject number = Level.transform.FindChild ("number").gameObject;
                    Text numberText = number.GetComponent<Text> ();
                    numberText.text = (i + 1).ToString ();
                    GameObject Lock = Level.transform.FindChild ("Lock").gameObject;
                    if (Settings.control.LevelDataMedium [i] == -1) {
                        Lock.SetActive (true);
                        Level.GetComponent<Image> ().sprite = LockBackground;
                    } else if (Settings.control.LevelDataMedium [i] == 0) {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = MediumBackground;
                    } else {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = MediumDoneBackground;
                        count++;
                    }
                }
                break;
            case 5:
                for (int i = 0; i < 300; i++) {
                    GameObject Level = GameObject.Find ("Level (" + (i + 1) + ")");
                    GameObject number = Level.transform.FindChild ("number").gameObject;
                    Text numberText = number.GetComponent<Text> ();
                    numberText.text = (i + 1).ToString ();
                    GameObject Lock = Level.transform.FindChild ("Lock").gameObject;
                    if (Settings.control.LevelDataHard [i] == -1) {
                        Lock.SetActive (true);
                        Level.GetComponent<Image> ().sprite = LockBackground;
                    } else if (Settings.control.LevelDataHard [i] == 0) {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = HardBackground;
                    } else {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = HardDoneBackground;
                        count++;
                    }
                }
                break;
            case 6:
                for (int i = 0; i < 300; i++) {
                    GameObject Level = GameObject.Find ("Level (" + (i + 1) + ")");
                    GameObject number = Level.transform.FindChild ("number").gameObject;
                    Text numberText = number.GetComponent<Text> ();
                    numberText.text = (i + 1).ToString ();
                    GameObject Lock = Level.transform.FindChild ("Lock").gameObject;
                    if (Settings.control.LevelDataExtreme [i] == -1) {
                        Lock.SetActive (true);
                        Level.GetComponent<Image> ().sprite = LockBackground;
                    } else if (Settings.control.LevelDataExtreme [i] == 0) {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = ExtremeBackground;
                    } else {
                        Lock.SetActive (false);
                        Level.GetComponent<Image> ().sprite = ExtremeDoneBackground;
                        count++;
                    }
                }
                break;
        }
        // For example, 45 finished tiles in the chosen pack display "(45/300)".
        LevelCount.text = "(" + count + "/300)";
    }

    public void StartLevel(int levelnumber){
        // Stores the level in the shared Settings object and shows the status bar before the scene
        // load begins.
        Settings.control.SelectedLevel = levelnumber;
        StatusBar.SetActive (true);
        StartCoroutine (LoadALevel ());
    }

    IEnumerator LoadALevel ()
    {
        // Assigning async here is what lets Update start driving the progress bar. Yielding on it
        // keeps the coroutine alive until the Game3D load completes.
        async = SceneManager.LoadSceneAsync ("Game3D");
        yield return async;
    }
}
