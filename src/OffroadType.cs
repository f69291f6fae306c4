/*
 * Offroad mode: every spawned checkpoint registers itself and raises the target count, and each
 * pass raises the done count. Reaching the finish wins only if all registered checkpoints were
 * passed; otherwise the finish does nothing.
 */
using UnityEngine;

public class OffroadType : AbstractType {
	public int registeredCheckpointsCount; 
	public int passedCheckpointsCount; 
	
	public override void gameStart (){
		
	}

	public override void registerCheckpoint(){
		this.registeredCheckpointsCount ++;
		GameManager.instance.checkPointInfo = ""+passedCheckpointsCount+"/"+registeredCheckpointsCount;

	}

	public override  void checkWin(){
		if (passedCheckpointsCount >= registeredCheckpointsCount) {
			GameManager.instance.doWinAction();
		}
	}
	
	public override void timerFinished(){
		GameManager.instance.doDeathAction();
	}

	public override void enterPositionEvent(string info){
		if (info == "finish") {
			checkWin();
		} else
		if (info == "checkpoint") {
			SoundEffects.instance.playSound (SoundEffects.instance.checkPointSound);
			passedCheckpointsCount ++;
			GameManager.instance.checkPointInfo = ""+passedCheckpointsCount+"/"+registeredCheckpointsCount;
		}
	}
	
	/// <summary>
	/// Same time-left star scale as checkpoint mode: 3 when goodFinishTime or more is left, 2 from
	/// 65% of it, else 1.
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
