/*
 * Holds one game-state ID, a table of StateValue entries and a target object. At Start it hands
 * all three to an ActivePropSkinComponentInPlay added to the object named VC_container, then
 * removes itself. initStateValueArray builds the table with one entry per comment line of that
 * state.
 */
using UnityEngine;

[AddComponentMenu("skinComp/Active")]
public class ActivePropSkinComponent : MonoBehaviour
{
	public GameStates.gameStates actionID;
	public StateValue[] stateValue;
	public GameObject targetGO;
	[HideInInspector]
	public string gameStateCommentText = string.Empty;


	public ActivePropSkinComponent(){
	}


	/// <summary>
	/// Joins the lines with newline separators and no trailing one: {"a","b"} gives "a\nb", and an
	/// empty array gives an empty string.
	/// </summary>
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
		ActivePropSkinComponentInPlay skinCopmponent = GameObject.Find ("VC_container").AddComponent<ActivePropSkinComponentInPlay>();
		skinCopmponent.actionID = this.actionID;
		skinCopmponent.stateValue = this.stateValue;
		skinCopmponent.targetGO = this.targetGO;
		Destroy (this);
	}

	public void initStateValueArray(){

		stateValue = new StateValue[GameStates.gameStateComment [(int)actionID].Length];

		for(int i = 0; i < stateValue.Length; i++){
			stateValue [i] = new StateValue ();
			// Entry values run from 1 to n, so entry i matches game-state value i+1.
			stateValue [i].value = i + 1;
		}
		this.targetGO = this.gameObject;
	}

}
