/*
 * Drives an animator integer parameter from one game state. For the entry matching the current
 * value, it writes animatorState to the named parameter on targetGO's Animator. At start the value
 * may be swapped for animatorStateOnStart, and it is applied at once unless a start delay is
 * requested. Later changes play the entry's sound and wait animationDelay seconds when that is
 * non-zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AnimatorPropSkinComponentInPlay : BasicSkinComponent
{
	public GameStates.gameStates actionID;
	public StateValueAnimator[] stateValue;
	public string animatorParameterName;
	public GameObject targetGO;

	bool isOnStart = false;
	/// <summary>
	/// Last delayed switch started. A later change stops it, so a stale value cannot overwrite the
	/// new one.
	/// </summary>
	Coroutine animatorActionCoroutine;


	public AnimatorPropSkinComponentInPlay(){}


	void Start () {
		EventManager.StartListening(((int)actionID).ToString(), changeStateFunction);
		isOnStart = true;
		loadState (this.actionID);
		changeStateFunction (((int)actionID).ToString(), true);
		isOnStart = false;
	}

	public void changeStateFunction(string _s, bool isHeroMadeEvent = true){
		int stateInd = int.Parse (_s);
		if (stateInd == (int)actionID) {
			for(int i = 0; i < stateValue.Length; i++){
				if(stateValue[i].value == getState(actionID)){
					// An animatorState of -1 matches the entry but leaves the animator untouched.
					if(stateValue[i].animatorState != -1){
						if(isOnStart == true){
							int anSt = stateValue[i].animatorState;
							//если есть необходимость поменять анимацию при условиях на старте
							if(stateValue[i].animatorStateOnStart != -1){
								anSt =  stateValue[i].animatorStateOnStart;
							}
							if(stateValue[i].needDelayOnStart == true){
								// With a start delay the coroutine also plays the sound after the
								// wait, because isHeroMadeEvent takes its default of true here.
								animatorActionCoroutine = StartCoroutine(animatorAction (anSt, stateValue[i].animationDelay, stateValue[i].sound));
							}
							else{
								targetGO.GetComponent<Animator>().SetInteger(animatorParameterName, anSt);
								if(stateValue[i].sound.ToString() != "none"){
								}
							}
						}
						else{
							// A newer change cancels a pending delayed one.
							if(animatorActionCoroutine != null){
								StopCoroutine(animatorActionCoroutine);
							}
							//без задержки вдруг не подойдет для обратного переключения
							if(stateValue[i].animationDelay == 0f){
								targetGO.GetComponent<Animator>().SetInteger(animatorParameterName, stateValue[i].animatorState);
								if(stateValue[i].sound.ToString() != "none"){
									SoundManager.PlaySound(stateValue[i].sound);
								}
							}
							else{
								// The hero flag is passed on so the delayed switch plays the sound
								// only for hero-made events.
								animatorActionCoroutine = StartCoroutine(animatorAction (stateValue[i].animatorState, stateValue[i].animationDelay, stateValue[i].sound, isHeroMadeEvent));
							}
						}
					}
					break;
				}
			}
		}

	}

	IEnumerator animatorAction(int _animatrState, float _animationDelay, int _sound, bool isHeroMadeEvent = true){
		yield return new WaitForSeconds (_animationDelay);
		targetGO.GetComponent<Animator>().SetInteger(animatorParameterName, _animatrState);
		// Plays the sound only when its id is non-zero and the change came from a hero event.
		if (_sound != 0 && isHeroMadeEvent == true) {
			SoundManager.PlaySound(_sound);
			}
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
		EventManager.StopListening(((int)actionID).ToString(), changeStateFunction);
	}
}
