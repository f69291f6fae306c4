/*
 * Racing mode: reaching the finish wins and running out of time is a loss; stars depend on elapsed
 * time.
 */
using UnityEngine;

public class RacingType : AbstractType {

	public override  void gameStart (){
		
	}
	
	public override  void checkWin(){

	}
	
	public override  void timerFinished(){
		GameManager.instance.doDeathAction();
	}

	public override  void enterPositionEvent(string info){
		if (info == "finish") {
			GameManager.instance.doWinAction();
		}
	}
	
	public override int calculateLevelStars (){
		// With goodFinishTime 60, finishing in 60 s gives 3 stars, up to 75 s gives 2, and slower
		// gives 1.
		if (Time.time - GameManager.instance.gameStartTime <= GameManager.instance.getCurrentLevel().goodFinishTime) {
			return 3;
		}
		if (Time.time - GameManager.instance.gameStartTime <= GameManager.instance.getCurrentLevel().goodFinishTime*1.25f) {
			return 2;
		}
		return 1;
	}
}
