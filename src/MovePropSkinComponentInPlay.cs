/*
 * Tweens a prop between stored poses as a game state changes. After each change event for its ID,
 * at the end of the frame, it finds the entry for the current state and moves targetGO toward that
 * entry's position and rotation over tweenTime. During a tween the state can be switched to
 * GameStates' temp value and restored afterwards; lookups read the previous value while the temp
 * one is set. Update advances both tweens each frame, and the first apply after Start snaps
 * instead of animating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class MovePropSkinComponentInPlay : BasicSkinComponent
{
	public GameObject targetGO;
	public GameStates.gameStates actionID;
	public StateValueMove[] stateValue;
	/// <summary>
	/// Set by Start so the first apply snaps to the stored pose; cleared after that first pass.
	/// </summary>
	bool isMomentMove = false;


	Quaternion startRotation;
	Quaternion targetRotation;
	float startTimeRot;
	/// <summary>
	/// Starting values only; each rotation tween replaces this with its own degrees per second.
	/// </summary>
	float speedRotate = 600f;
	bool  needRotate;

	Vector3 startPosition;
	Vector3 targetPosition;
	float startTimePos;
	/// <summary>
	/// Starting value only; each move replaces it with 1/tweenTime.
	/// </summary>
	float speedMove = 10f;
	bool  needMove;

	/// <summary>
	/// When false, the state is never switched to the temp value during a tween.
	/// </summary>
	public bool setTempValue = true;




	public MovePropSkinComponentInPlay(){}

	void Start () {
		EventManager.StartListening(((int)actionID).ToString(), changeStateFunction);
		this.isMomentMove = true;
		loadState (this.actionID);
		changeStateFunction (((int)actionID).ToString(), true);
	}
		
	public void changeStateFunction(string _s, bool isHeroMadeEvent = true){
		// Defers the work to a coroutine, so the lookup runs at the end of the frame.
		StartCoroutine (changeStateFunctionNumerator(_s, isHeroMadeEvent));
	}


	IEnumerator changeStateFunctionNumerator(string _s, bool isHeroMadeEvent = true){
		yield return new WaitForEndOfFrame();

		int stateInd = int.Parse (_s);
		if (stateInd == (int)actionID) {
			for(int i = 0; i < stateValue.Length; i++){
				int searchState = getState(actionID);
				// While a tween holds the temp value, the entry is chosen by the value the state
				// had before it.
				if(searchState == GameStates.tempGameStateValue){
					searchState = this.getPrevState(actionID);
				}
				if(stateValue[i].value == searchState){
					// Entries with tweenTime 0 match but neither move nor snap the object.
					if(stateValue[i].tweenTime != 0f){	
						if(isMomentMove == false){	
							if(stateValue[i].sound.ToString() != "none" && isHeroMadeEvent == true){
								SoundManager.PlaySound(stateValue[i].sound);
							}
							// Sets the temp value and schedules restoring the previous one after
							// tweenTime; skipped when the state already equals the temp value.
							if(getState(actionID) != GameStates.tempGameStateValue && this.setTempValue == true){
								setTempGameStateValue((int)actionID);
								StartCoroutine(setPrevGameStateValueCoroutine(stateValue[i].tweenTime));
							}
							if (stateValue [i].needMove == true) {
								startTimePos = Time.time;
								startPosition = this.targetGO.transform.position;
								targetPosition = stateValue [i].pos;
								// Speed is the fraction of the path per second for the Lerp in
								// Update: a move over 2 s gives 0.5 of the path a second.
								speedMove = 1f/stateValue [i].tweenTime;
								needMove = true;
							}

							if (stateValue [i].needRotate == true) {
								startTimeRot = Time.time;
								startRotation = this.targetGO.transform.rotation;
								targetRotation = Quaternion.Euler (stateValue [i].rot.x, stateValue [i].rot.y, stateValue [i].rot.z);
								// Degrees per second for RotateTowards: a 90° turn over 0.5 s
								// gives 180°/s.
								speedRotate = Math.Abs (Quaternion.Angle (startRotation, targetRotation)) / stateValue [i].tweenTime;
								needRotate = true;
							}
						}
						else{
							if (stateValue [i].needMove == true) {
								this.targetGO.transform.position = stateValue [i].pos;
							}
							if (stateValue [i].needRotate == true) {
								// Resets the rotation, then applies rot as Euler angles.
								this.targetGO.transform.rotation = Quaternion.identity;
								this.targetGO.transform.Rotate (stateValue [i].rot);
							}
						}
					}
					break;
				}
			}
		}
		// Runs even when the ID did not match, so only the first pass after Start snaps.
		if(isMomentMove == true){
			isMomentMove = false;
		}
}

	IEnumerator setPrevGameStateValueCoroutine(float _tweenTime){
		yield return new WaitForSeconds (_tweenTime);
		// Restores the previous value on a timer equal to the tween time; it does not wait for
		// Update to finish the move.
		setPrevGameStateValue ((int)actionID);
	}

	void Update(){
		//плавно вращаем в нужные углы
		if (needRotate) {
			// Turns at most speedRotate × deltaTime degrees per frame; within 2° it snaps to the
			// exact target.
			this.targetGO.transform.rotation = Quaternion.RotateTowards (this.targetGO.transform.rotation, targetRotation, Time.deltaTime * speedRotate);
			//если достигнут целевой угол - прекращаем движение
			if (Math.Abs(Quaternion.Angle (this.targetGO.transform.rotation, targetRotation)) < 2f) {
				//для получения идеально правильного значения в Инспекторе
				needRotate = false;
				this.targetGO.transform.rotation = targetRotation;
			}
		}

		//аналогично для naadMove
		if (needMove) {
			// Elapsed time × speedMove is the Lerp fraction and reaches 1 at tweenTime: 1 s into a
			// 2 s move, the object is halfway. It snaps once within 0.02 units.
			this.targetGO.transform.position = Vector3.Lerp (startPosition, targetPosition, (Time.time - startTimePos) * speedMove);
			if (Vector3.Distance (this.targetGO.transform.position, targetPosition) < 0.02f) {
				needMove = false;
				this.targetGO.transform.position = targetPosition;
			}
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
