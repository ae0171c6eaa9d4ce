/*
 * Holds the game's settings and save data in one Unity singleton, backed by PlayerPrefs. Awake
 * loads three save slots, the enemy and zone unlock tables, and the control options, then computes
 * a screen scale factor. Other code reads and changes these through the instance. Each mutator
 * writes its own keys, and most of them call PlayerPrefs.Save. The current slot index picks which
 * slot getCurrSaveSlot, enemieKilled and userBeginGameInNewSlot act on.
 */
using UnityEngine;
using System;

public class GameSettings : MonoBehaviour
{
	public static GameSettings Instance;

	/// <summary>
	/// Index into saveSlots, so it is valid from 0 to 2. It is set by setCurrSlotInd or
	/// userBeginGameInNewSlot.
	/// </summary>
	private int currSlot;
	private SaveSlotState[] saveSlots;
	private bool isInitSlots=false;

	private float sensitivityControl = 1f;
	private string sensitivityControlKey = "sensitivityControlKey";
	private float alphaHud = 1f;
	private string alphaHudKey = "alphaHudKey";
	/// <summary>
	/// Holds 0 until a stick position has been stored and 1 after that. initControl reads the saved
	/// stick coordinates only when this is 1.
	/// </summary>
	private int wasSaveStickPos = 0;
	private string wasSaveStickPosKey = "wasSaveStickPosKey";
	public Vector3 stickPos=new Vector3(0f,0f,0f);
	private string stickPosXKey = "stickPosXKey";
	private string stickPosYKey = "stickPosYKey";



	public enum GameStateIsEmpty
	{
		empty, notEmpty
	}
	public enum GameStateZoneInd
	{
		zone1,comingSoon
	}
	public enum GameStateDifficulty
	{
		sandbox,easy,middle,hard,veryhard
	}

	/// <summary>
	/// This enum has seven members, matching namesOfEnemieType and enemiesNameIndexInTextData by
	/// index. Its length also sizes unlockEnemiesState.
	/// </summary>
	public enum GameStateEnemieType
	{
		dementor,venom,shiva,dementorVenom, 
		venomShiva,dementorShiva,comingSoon
	}



	public static int addLives1 = 5;
	public static int addLives2 = 25;

	public static int addCoins1 = 50;
	public static int addCoins2 = 500;
	public static int addCoins3 = 3000;

	public static int addHints1 = 2;
	public static int addHints2  = 6;

	public static int addArrow1 = 3;
	public static int addArrow2 =  20;
	public static int addArrow3 =  500;

	/// <summary>
	/// Parallel to GameStateEnemieType, so the index of an enum value selects its display name
	/// here.
	/// </summary>
	public string[] namesOfEnemieType = new string[] {
		"Dementor","Venom","Slasher",
		"Dementor + Venom",
		"Venom + Slasher", "Dementor + Slasher", "Coming Soon"
	};
	public int[] enemiesNameIndexInTextData = new int[] {
		49,50,51,52, 53, 54, 48
	};


	/// <summary>
	/// Each slot key gets the slot index appended, for example progressKey with slot 2 becomes
	/// "SlotStateprogress2".
	/// </summary>
	private string isEmptyKey = 
		"SlotState"+"isEmpty";
	private string zoneIndKey = 
		"SlotState"+"zoneInd";
	private string enemieTypeKey = 
		"SlotState"+"enemie";
	private string difficultyKey = 
		"SlotState"+"difficulty";
	private string enemieKillCountKey = 
		"SlotState"+"enemieKillCount";
	private string progressKey = 
		"SlotState"+"progress";

	public void setSensitivityControl(float sens){
		sensitivityControl = sens;
	}
	public float getSensitivityControl(){
		return sensitivityControl;
	}
	public void setAlphaHud(float hud){
		alphaHud = hud;
	}
	public float getAlphaHud(){
		return alphaHud;
	}

	/// <summary>
	/// Returns false only on the first call while the flag is 0, and it sets the flag to 1 at the
	/// same time. Every later call returns true. The flag reaches storage only when
	/// setGameControlToPlayerPrefs runs.
	/// </summary>
	public bool isStickPos(){
		if (wasSaveStickPos == 0) {
			wasSaveStickPos = 1;
			return false;
		}
		return true;
	}


	public void setStickPos(Vector3 newPos){
		stickPos = newPos;
	}


	/// <summary>
	/// Writes the control options and the stick x and y, but not z, in one batch and then flushes
	/// to disk.
	/// </summary>
	public void setGameControlToPlayerPrefs(){
		PlayerPrefs.SetFloat 
		(sensitivityControlKey, sensitivityControl);
		PlayerPrefs.SetFloat 
		(alphaHudKey, alphaHud);
		PlayerPrefs.SetInt 
		(wasSaveStickPosKey, wasSaveStickPos);

		PlayerPrefs.SetFloat 
		(stickPosXKey, stickPos.x);
		PlayerPrefs.SetFloat 
		(stickPosYKey, stickPos.y);

		PlayerPrefs.Save ();
	}
	public Vector3 getStickPos(){
		return stickPos;
	}

	/// <summary>
	/// Keeps a field's default when its key is absent. The stick position is rebuilt with z forced
	/// to 0, and if only one coordinate key exists the other stays 0.
	/// </summary>
	private void initControl(){
		string tempKey = sensitivityControlKey;
		if (PlayerPrefs.HasKey (tempKey)) {
			sensitivityControl = PlayerPrefs.GetFloat (tempKey);
		} 
		tempKey = alphaHudKey;
		if (PlayerPrefs.HasKey (tempKey)) {
			alphaHud = PlayerPrefs.GetFloat (tempKey);
		} 
		tempKey = wasSaveStickPosKey;
		if (PlayerPrefs.HasKey (tempKey)) {
			wasSaveStickPos = PlayerPrefs.GetInt (tempKey);
		} 
		if (wasSaveStickPos==1) {
			float x = 0;
			float y = 0;
			tempKey = stickPosXKey;
			if (PlayerPrefs.HasKey (tempKey)) {
				x = PlayerPrefs.GetFloat (tempKey);
			}  
			tempKey = stickPosYKey;
			if (PlayerPrefs.HasKey (tempKey)) {
				y = PlayerPrefs.GetFloat (tempKey);
			} 
			stickPos = new Vector3 (x,y,0f);
		}

	}


	/// <summary>
	/// Indexed by zone, so getSceneName accepts only index 0. Any other index throws
	/// IndexOutOfRangeException.
	/// </summary>
	private string[] zoneSceneNames = new string[]{
		"scene1"
	};
	public string getSceneName(int zoneInd){
		return zoneSceneNames [zoneInd];
	}

	private string unlockEnemiesStateKey 
	= "SlotStat"+"unlockEnemiesState";

	private string unlockZonesStateKey 
	= "SlotStat"+"unlockZonesState";

	public float screenK;

	/// <summary>
	/// A second instance leaves Instance unchanged and skips all loading.
	/// </summary>
	private void Awake(){
		if(!Instance){
			Instance = this;
		}
		else{
			return;
		}

		initSlots ();

		initUnlockEnemiesZones ();

		initControl ();

		// Scales against a 1024x576 reference and keeps the larger of the two ratios. For an
		// 800x600 screen, 1024/800 = 1.28 and 576/600 = 0.96, so screenK is 1.28.
		if (1024f / Screen.width > 
			576f / Screen.height) {
			screenK = 1024f / Screen.width;
		} else {
			screenK = 576f / Screen.height;
		}

	}
	void Start ()
	{

	}
	/// <summary>
	/// Always builds exactly three slots. A slot field whose key is missing keeps its SaveSlotState
	/// initial value.
	/// </summary>
	private void initSlots(){
		saveSlots = new SaveSlotState[3];
		for (int i = 0; i < 3; i++) {
			saveSlots [i] = new SaveSlotState ();
			string tempKey = isEmptyKey + i.ToString ();
			if (PlayerPrefs.HasKey (tempKey)) {
				saveSlots [i].isEmpty = PlayerPrefs.GetInt (tempKey);
			}
			tempKey = zoneIndKey + i.ToString ();
			if (PlayerPrefs.HasKey (tempKey)) {
				saveSlots [i].zoneInd = PlayerPrefs.GetInt (tempKey);
			}
			tempKey = enemieTypeKey + i.ToString ();
			if (PlayerPrefs.HasKey (tempKey)) {
				saveSlots [i].enemieType = 
					PlayerPrefs.GetInt (tempKey);
			}
			tempKey = difficultyKey + i.ToString ();
			if (PlayerPrefs.HasKey (tempKey)) {
				saveSlots [i].difficulty = 
					PlayerPrefs.GetInt (tempKey);
			}
			tempKey = enemieKillCountKey + i.ToString ();
			if (PlayerPrefs.HasKey (tempKey)) {
				saveSlots [i].enemieKillCount = 
					PlayerPrefs.GetInt (tempKey);
			}
			tempKey = progressKey + i.ToString ();
			if (PlayerPrefs.HasKey (tempKey)) {
				saveSlots [i].progress = 
					PlayerPrefs.GetInt (tempKey);
			}
		}
		isInitSlots = true;
	}
	/// <summary>
	/// Loads the slots lazily when Awake has not run yet. getCurrSaveSlot has no such check.
	/// </summary>
	public SaveSlotState getSaveSlot(int slotInd){
		if (!isInitSlots) {
			initSlots ();
		}
		return saveSlots [slotInd];
	}
	public SaveSlotState getCurrSaveSlot(){
		return saveSlots [currSlot];
	}
	public void setCurrSlotInd(int slotInd){
		currSlot = slotInd;
		Debug.Log ("GameSettings->setCurrSlotInd " + currSlot);
	}
	/// <summary>
	/// Replaces the slot object, makes it current, and persists all six of its fields before
	/// saving.
	/// </summary>
	public void userBeginGameInNewSlot
	(int slotInd, SaveSlotState slotState)
	{
		currSlot = slotInd;
		saveSlots [currSlot] = slotState;
		Debug.Log ("GameSettings->userBeginGameInNewSlot " + currSlot);
		string tempKey = isEmptyKey + currSlot.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [currSlot].isEmpty);
		tempKey = zoneIndKey + currSlot.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [currSlot].zoneInd);
		tempKey = enemieTypeKey + currSlot.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [currSlot].enemieType);
		tempKey = difficultyKey + currSlot.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [currSlot].difficulty);
		tempKey = enemieKillCountKey + currSlot.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [currSlot].enemieKillCount);
		tempKey = progressKey + currSlot.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [currSlot].progress);

		Debug.Log (saveSlots [currSlot].isEmpty);
		Debug.Log (saveSlots [currSlot].zoneInd );
		Debug.Log (saveSlots [currSlot].enemieType );
		Debug.Log (saveSlots [currSlot].difficulty);
		Debug.Log (saveSlots [currSlot].enemieKillCount);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Resets only the empty flag, the kill count and the progress. The stored zone, enemy type and
	/// difficulty of the slot remain as they were.
	/// </summary>
	public void deleteSlot(int slotInd){
		saveSlots [slotInd].isEmpty = 0;
		saveSlots [slotInd].enemieKillCount = 0;
		saveSlots [slotInd].progress = 0;

		string tempKey = isEmptyKey + slotInd.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [slotInd].isEmpty);
		tempKey = enemieKillCountKey + slotInd.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [slotInd].enemieKillCount);
		tempKey = progressKey + slotInd.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [slotInd].progress);
	}

	/// <summary>
	/// The count is persisted right away, and then the two online score services are notified in
	/// order.
	/// </summary>
	public void enemieKilled(){
		Debug.Log ("enemieKilled"+currSlot);
		saveSlots [currSlot].enemieKillCount++;
		string tempKey = enemieKillCountKey + currSlot.ToString ();
		PlayerPrefs.SetInt (tempKey, saveSlots [currSlot].enemieKillCount);

		PlayerPrefs.Save ();
		PlayFabManager.Instance.incHighScoreHunter();
		SocialManager.Instance.PostToLeaderboardHunter();
	}

	private int[] unlockEnemiesState;
	private int[] unlockZonesState;
	private bool isInitUnlockZonesEnemies=false;
	/// <summary>
	/// The first entry of each table is always 1 and the last is always 2. Only the entries in
	/// between come from PlayerPrefs, defaulting to 0. With the two zone values the loop runs zero
	/// times, so the zones are fixed at {1, 2}.
	/// </summary>
	public void initUnlockEnemiesZones(){
		int length = Enum.GetValues (typeof(GameStateEnemieType)).Length;
		unlockEnemiesState = new int [length];
		unlockEnemiesState [0] = 1;
		unlockEnemiesState [length - 1] = 2;
		for (int i = 1; i < length - 1; i++) {
			string tempKey = unlockEnemiesStateKey + i.ToString ();
			if (PlayerPrefs.HasKey (tempKey)) {
				unlockEnemiesState [i] = PlayerPrefs.GetInt (tempKey);
			} else {
				unlockEnemiesState [i] = 0;
			}
		}

		int length2 = Enum.GetValues (typeof(GameStateZoneInd)).Length;
		unlockZonesState = new int [length2];
		unlockZonesState [0] = 1;
		unlockZonesState [length2 - 1] = 2;
		for (int i = 1; i < length2-1; i++) {
			string tempKey = unlockZonesStateKey + i.ToString ();
			if (PlayerPrefs.HasKey (tempKey)) {
				unlockZonesState [i] = PlayerPrefs.GetInt (tempKey);
			} else {
				unlockZonesState [i] = 0;
			}
		}
		isInitUnlockZonesEnemies = true;
	}
	/// <summary>
	/// Marks the entry as 1 and saves it. The table must already be built, because this method does
	/// not initialise it itself.
	/// </summary>
	public void unlockEnemie(int enemieInd){
		unlockEnemiesState [enemieInd] = 1;
		string tempKey = unlockEnemiesStateKey + 
			enemieInd.ToString ();
		PlayerPrefs.SetInt (tempKey, unlockEnemiesState [enemieInd]);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Builds both tables on first use if Awake has not. Indexes outside the enum's range throw an
	/// exception.
	/// </summary>
	public int getUnlockEnemies(int enemieInd){
		if (!isInitUnlockZonesEnemies) {
			initUnlockEnemiesZones ();
		}
		return unlockEnemiesState [enemieInd];
	}
	public void unlockZone(int zoneInd){
		unlockZonesState [zoneInd] = 1;
		string tempKey = unlockZonesStateKey + 
			zoneInd.ToString ();
		PlayerPrefs.SetInt (tempKey, unlockZonesState [zoneInd]);
		PlayerPrefs.Save ();
	}
	public int getUnlockZoneState(int zoneInd){
		if (!isInitUnlockZonesEnemies) {
			initUnlockEnemiesZones ();
		}
		return unlockZonesState [zoneInd];
	}

}
