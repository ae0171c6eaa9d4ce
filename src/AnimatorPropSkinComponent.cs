/*
 * Sets up animator-driven props. It stores a state ID, a table of StateValueAnimator entries, an
 * Animator integer parameter name and a target. At Start it copies all four into an
 * AnimatorPropSkinComponentInPlay on VC_container and then removes itself.
 */
using System;
using UnityEngine;

/// <summary>
/// One table row: the game-state value it matches, and the integer to write to the animator
/// parameter, where -1 means do nothing. It also holds a delay and sound for the switch, and an
/// optional integer used instead only when the state is applied at start.
/// </summary>
[System.Serializable]
public class StateValueAnimator{
	public int value;
	public int animatorState;
	public float animationDelay;
	public bool needDelayOnStart = false;
	public int sound;
	/// <summary>
	/// -1 keeps animatorState at start; any other value replaces it.
	/// </summary>
	public int animatorStateOnStart = -1;
}

[AddComponentMenu("skinComp/Animator")]
public class AnimatorPropSkinComponent : MonoBehaviour
{
	public GameStates.gameStates actionID;
	[Header("val- значение игрового состояния  anSt- значение параметра аниматора  '-1' - ничего не делать  ")]
	[Header("startSt - если надо на старте в особое состояние перевести \"-1\" - не учитывать")]
	[Header("delay- задержка перед переключением аниматора  isStartDelay- нужна ли задержка на старте  sound- звук))")]
	public StateValueAnimator[] stateValue;
	public string animatorParameterName;
	public GameObject targetGO;
	[HideInInspector]
	public string gameStateCommentText = string.Empty;

	public AnimatorPropSkinComponent(){
	}


	public void setGameStateCommentText(string[] _sAr){
		gameStateCommentText = string.Empty;
		for (int i = 0; i < _sAr.Length; i++) {
			gameStateCommentText += _sAr [i];
			if(i != _sAr.Length-1){
				gameStateCommentText += "\n";
			}
		}
	}


	void Start () {
		AnimatorPropSkinComponentInPlay skinCopmponent = GameObject.Find ("VC_container").AddComponent<AnimatorPropSkinComponentInPlay>();
		skinCopmponent.actionID = this.actionID;
		skinCopmponent.stateValue = this.stateValue;
		skinCopmponent.targetGO = this.targetGO;
		skinCopmponent.animatorParameterName = this.animatorParameterName;
		Destroy (this);
	}

	public void initStateValueArray(){
		
		stateValue = new StateValueAnimator[GameStates.gameStateComment [(int)actionID].Length];

		for(int i = 0; i < stateValue.Length; i++){
			stateValue [i] = new StateValueAnimator ();
			// As in the other setup components, entry i matches game-state value i+1.
			stateValue [i].value = i + 1;
		}
		this.targetGO = this.gameObject;
	}

}
