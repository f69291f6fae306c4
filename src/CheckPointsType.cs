/*
 * Checkpoint mode: each passed checkpoint raises a counter and the "passed/needed" label, and the
 * game is won once the level's needed count is reached; running out of time is a loss.
 */
using UnityEngine;

public class CheckPointsType : AbstractType {
	public int passedCheckpointsCount; 
	
	public override  void gameStart (){
		GameManager.instance.checkPointInfo = ""+0+"/"+GameManager.instance.getCurrentLevel().neededCheckpointsCount;
	}

	public override  void checkWin(){
		if (passedCheckpointsCount >= GameManager.instance.getCurrentLevel ().neededCheckpointsCount) {
			GameManager.instance.doWinAction();
		}
	}
	
	public override  void timerFinished(){
		GameManager.instance.doDeathAction();
	}


	public override  void enterPositionEvent(string info){
		if (info == "checkpoint") {
			SoundEffects.instance.playSound (SoundEffects.instance.checkPointSound);
			passedCheckpointsCount ++;
			GameManager.instance.checkPointInfo = ""+passedCheckpointsCount+"/"+GameManager.instance.getCurrentLevel().neededCheckpointsCount;
			checkWin ();
		}
	}

	/// <summary>
	/// Stars come from the time left on the countdown: with goodFinishTime 20, 20 or more left
	/// gives 3, 13 up to 20 gives 2, and less gives 1.
	/// </summary>
	public override int calculateLevelStars (){
		if (GameManager.instance.timerTime >= GameManager.instance.getCurrentLevel().goodFinishTime) {
						return 3;
				}
		if (GameManager.instance.timerTime >= GameManager.instance.getCurrentLevel().goodFinishTime*0.65) {
			return 2;
		}
		return 1;
	}

}
