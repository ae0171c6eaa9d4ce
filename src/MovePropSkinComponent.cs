using System;
using UnityEngine;

/// <summary>
/// One row of the move prop table: pose for a game state value, with tweenTime in seconds; 0 skips
/// the row entirely.
/// </summary>
[System.Serializable]
public class StateValueMove{
	public int value;
	public Vector3 pos;
	public Vector3 rot;
	public bool needMove;
	public bool needRotate;
	public float tweenTime;
	/// <summary>
	/// Editor selection flag; setActiveCurrState keeps at most one row true.
	/// </summary>
	public bool currState;
	public int sound;
}

/// <summary>
/// Scene-placed setup for a prop that moves or rotates to stored poses; hands off to "VC_container"
/// at Start.
/// </summary>
[AddComponentMenu("skinComp/Move")]
public class MovePropSkinComponent : MonoBehaviour
{
	public GameObject targetGO;
	public GameStates.gameStates actionID;
	public StateValueMove[] stateValue;

	[HideInInspector]
	public bool[] currSt;

	[HideInInspector]
	public string gameStateCommentText;
	[HideInInspector]
	public int currStateValue = -1;

	/// <summary>
	/// When true the runtime component marks the state temporary for the length of a tween.
	/// </summary>
	public bool setTempValue = true;


	public void setGameStateCommentText(string[] _sAr){
		gameStateCommentText = string.Empty;
		for (int i = 0; i < _sAr.Length; i++) {
			gameStateCommentText += _sAr [i];
			if(i != _sAr.Length-1){
				gameStateCommentText += "\n";
			}
		}
	}

	//устанавливаем значение currState на элементе массива от 0 до length -1
	public void setActiveCurrState(){
		//проверка, чтобы понять, не менялось ли значение currSt[] в демонстрации
		//если не менялось - выключаем функцию
		bool result = false;
		for (int i=0; i < stateValue.Length; i++) {
			if(currSt[i] != stateValue[i].currState){
				result = true;
			}
		}
		if (!result) {
			return;
		}

		//далее подсчитываем, на каком элементе массива меняется значение
		int changeVal = -1;
		// The first row switched from false to true becomes the only selected one.
		for (int i=0; i < stateValue.Length; i++) {
			if(currSt[i] == false && stateValue[i].currState == true){
				changeVal = i;
				break;
			}
		}
		if (changeVal != -1) {
			//в начале всем выбранным элементам массива prop устанавливаем значение currState = false
			for (int i=0; i < stateValue.Length; i++) {
				stateValue [i].currState = false;
			}
			//устанавливаем currState на выбранном элементе в true
			this.currStateValue = changeVal;
			stateValue [changeVal].currState = true;
			//заполняем массив с предыдущим состоянием
			for (int i=0; i < stateValue.Length; i++) {
				currSt[i] = stateValue [i].currState;
			}
		} else {//не переключаем выделение
			this.currStateValue = -1;
			for (int i=0; i < stateValue.Length; i++) {
				currSt[i] = stateValue [i].currState;
			}
		}
	
	

	}


	//устанавливаем targetGO в необходимую позицию в stateValue[currStateValue]
	public void setCurrPosition(){
		if (currStateValue != -1) {
			stateValue [currStateValue].pos = this.targetGO.transform.position;
			stateValue [currStateValue].rot = this.targetGO.transform.rotation.eulerAngles;
		}
	}

	void Start () {
		MovePropSkinComponentInPlay skinCopmponent = GameObject.Find ("VC_container").AddComponent<MovePropSkinComponentInPlay>();
		skinCopmponent.actionID = this.actionID;
		skinCopmponent.stateValue = this.stateValue;
		skinCopmponent.targetGO = this.targetGO;
		skinCopmponent.setTempValue = this.setTempValue;
		Destroy (this);
	}

	public void initStateValueArray(){
		currStateValue = -1;
		stateValue = new StateValueMove[GameStates.gameStateComment [(int)actionID].Length];
		// Kept the same length as stateValue, which setActiveCurrState relies on.
		currSt = new bool[GameStates.gameStateComment [(int)actionID].Length];
		for(int i = 0; i < stateValue.Length; i++){
			stateValue [i] = new StateValueMove ();
			stateValue [i].value = i + 1;
			currSt [i] = false;
		}
		this.targetGO = this.gameObject;
	}

}
