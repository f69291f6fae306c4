/*
 * Base for game-mode rules that GameManager forwards events to; every hook does nothing by
 * default, and stars default to 3.
 */
using UnityEngine;

public abstract class AbstractType {
	
	public bool isGoodTime = true;

	public virtual void gameStart (){

	}

	public virtual void checkWin(){

	}

	public virtual void timerFinished(){

	}

	public virtual void registerCheckpoint(){

	}

	public virtual void enterPositionEvent(string info){

	}

	public virtual int calculateLevelStars(){
		return 3;
	}

}
