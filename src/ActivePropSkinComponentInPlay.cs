/*
 * Drives a prop's active flag at runtime. On Start it subscribes to the event named after its
 * state ID, loads that state and applies the matching entry's flag at once. Later events for the
 * same ID find the entry whose value equals the current state, play its sound and switch targetGO
 * on or off, after actionDelay seconds if one is set. A newer switch stops the delayed one still
 * waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivePropSkinComponentInPlay : BasicSkinComponent
{
	public GameStates.gameStates actionID;
	public StateValue[] stateValue;
	public GameObject targetGO;

	/// <summary>
	/// True only while Start applies the loaded state, so that first pass sets the object directly,
	/// with no sound or delay.
	/// </summary>
	bool isOnStart = false;

	bool inWaitActionDelrayCorooutine;
	Coroutine waitActionDewlayCoroutine;


	public ActivePropSkinComponentInPlay(){}


	void Start () {
		EventManager.StartListening(((int)actionID).ToString(), changeStateFunction);
		isOnStart = true;
		loadState (this.actionID);
		changeStateFunction (((int)actionID).ToString(), true);
		isOnStart = false;
	}

	/// <summary>
	/// _s is the state ID as text, and events for other IDs are ignored. The first entry whose
	/// value equals the current state wins; if none matches, nothing changes.
	/// </summary>
	public void changeStateFunction(string _s, bool isHeroMadeEvent = true){
		int stateInd = int.Parse (_s);
		if (stateInd == (int)actionID) {
			for(int i = 0; i < stateValue.Length; i++){
			if(stateValue[i].value == getState(actionID)){


					if(isOnStart == true){
						targetGO.SetActive (stateValue[i].actState);
					}
					else{
						if(stateValue[i].sound.ToString() != "none" && isHeroMadeEvent == true){
							SoundManager.PlaySound(stateValue[i].sound);
						}
					StartCoroutine (setActiveState(stateValue[i].actState, stateValue[i].actionDelay));
					}
				break;
				}
			}
		}

	}



	IEnumerator setActiveState(bool _sctState, float actionDelay){
		yield return new WaitForEndOfFrame();
		// A newer change cancels a pending delayed one, so only the latest state is applied.
		if(inWaitActionDelrayCorooutine == true){
			StopCoroutine(waitActionDewlayCoroutine);
			inWaitActionDelrayCorooutine = false;
		}
		// A delay of exactly 0 switches at once; any other value waits that many seconds in
		// waitActionDewlay.
		if (actionDelay == 0f) {
			targetGO.SetActive (_sctState);
		} else {
			inWaitActionDelrayCorooutine = true;
			this.waitActionDewlayCoroutine = StartCoroutine (waitActionDewlay (_sctState, actionDelay));
		}

	}

	IEnumerator waitActionDewlay(bool _sctState, float actionDelay){
		yield return new WaitForSeconds (actionDelay);
		// The flag is cleared first, so a later change does not try to stop a coroutine that has
		// already finished.
		inWaitActionDelrayCorooutine = false;
		targetGO.SetActive (_sctState);
	}
		
	void OnEnable()
	{
	}

	void OnDisable()
	{
		EventManager.StopListening(((int)actionID).ToString(), changeStateFunction);
	}

}
