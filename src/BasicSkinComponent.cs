/*
 * Base class for the in-play skin components. Each wrapper passes a state ID, cast to int, to the
 * GameStates singleton to load a state, read its current or previous value, or set its temp or
 * previous value.
 */
using UnityEngine;

public class BasicSkinComponent : MonoBehaviour {
	
 	public BasicSkinComponent(){}

	public void loadState(GameStates.gameStates _state){
		GameStates.Instance.loadGameStateValue ((int)_state);
	}

	public int getState(GameStates.gameStates _state){
		return GameStates.Instance.getGameStateValue((int)_state);
	}

	public int getPrevState(GameStates.gameStates _state){
		return GameStates.Instance.getPrevGameStateValue((int)_state);

	}

	public void setTempGameStateValue(int _state){
		GameStates.Instance.setTempGameStateValue (_state);
	}
	public void setPrevGameStateValue(int _state){
		GameStates.Instance.setPrevGameStateValue (_state);
	}


}
