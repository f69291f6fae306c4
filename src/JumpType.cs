/*
 * Jump mode: reaching the finish wins, running out of time is a loss, and any win gets 3 stars.
 */
using UnityEngine;

public class JumpType : AbstractType {

	public override void gameStart (){

	}

	public override void checkWin(){

	}
	
	public override void timerFinished(){
		GameManager.instance.doDeathAction();
	}

	public override void enterPositionEvent(string info){
		if (info == "finish") {
			GameManager.instance.doWinAction();
		}
	}

	public override int calculateLevelStars (){
		return 3;
	}

}
