/*
 * Lazily created singleton that holds the running game's level, timer, finish flags and UI text.
 * awakeGame resets this state and picks a mode handler from the level's gameType. Trigger scripts
 * then call the forwarding methods, which the handler turns into doWinAction or doDeathAction. A
 * win updates saved stars, submits achievements and a leaderboard score, and appends messages to
 * gameInfo.
 */
using UnityEngine;

public class GameManager {

	private static GameManager _instance;

	/// <summary>
	/// Shared by every forwarding method; awakeGame must run first, because they call it without a
	/// null check.
	/// </summary>
	public static AbstractType gameTypeHandler;
	private Level currentLevel;

	public bool isGameFinished = false;
	public bool isWin = false;

	public float gameStartTime;

	/// <summary>
	/// Countdown value: it starts at the level's time limit and passed checkpoints add to it; the
	/// time-left star rules read it.
	/// </summary>
	public float timerTime;
	public int defaultLevel = 6;
	public string defaultCar = "BMW X5";

	public Vector3 goalPosition;

	public string gameInfo;
	public string checkPointInfo = string.Empty;

	public static GameManager instance{
		get{
			if (_instance == null){
				_instance = new GameManager();
			}
			return _instance;
		}
	}

	public void awakeGame() {
		Application.targetFrameRate = 40;
		if (Registry.getSelectedCar() == string.Empty) {
			Registry.setSelectedCar(defaultCar);
		}
		Time.timeScale = 1f;
		isGameFinished = false;
		isWin = false;

		checkPointInfo = string.Empty;
		gameInfo = string.Empty;

		this.timerTime = getCurrentLevel().gameTimeLimit;
		this.gameStartTime = Time.time;

		if (GameManager.instance.currentLevel.gameType == "offroad") {
			gameTypeHandler = new OffroadType();
			gameTypeHandler.gameStart();
		} else 
			if (GameManager.instance.currentLevel.gameType == "racing") {
			gameTypeHandler = new RacingType();
			gameTypeHandler.gameStart();
		} else 
			if (GameManager.instance.currentLevel.gameType == "checkpoints"){
			gameTypeHandler = new CheckPointsType();
			gameTypeHandler.gameStart();
		} else
			if (GameManager.instance.currentLevel.gameType == "jump"){
			gameTypeHandler = new JumpType();
			gameTypeHandler.gameStart();
		} else if (GameManager.instance.currentLevel.gameType == "free"){
			gameTypeHandler = new FreeType();
			gameTypeHandler.gameStart();
		}
		else {

		}
	}

	public void timerFinished(){
		gameTypeHandler.timerFinished ();
	}

	public void enterPositionEvent(string info){
		gameTypeHandler.enterPositionEvent (info);
	}

	public void registerCheckpoint(){
		gameTypeHandler.registerCheckpoint ();
	}

	public  void doWinAction(){
		// Guards against a second win and against a win after a death.
		if (this.isGameFinished) {
			return;
		}
		this.isGameFinished = true;
		this.isWin = true;
		int levelStars = gameTypeHandler.calculateLevelStars ();
		SoundEffects.instance.playSound (SoundEffects.instance.winSound);

		// Stars change only when this run beats the saved stars for this car and level; the total
		// grows by the difference, e.g. saved 1 and new 3 adds 2.
		if (levelStars > PlayerModel.instance.getLevelStars(Registry.getSelectedCar(),currentLevel.id)){
			int totalBefore = PlayerModel.instance.getTotalStars();
			PlayerModel.instance.setTotalStars(PlayerModel.instance.getTotalStars()+levelStars-PlayerModel.instance.getLevelStars(Registry.getSelectedCar(),currentLevel.id));
			PlayerModel.instance.setLevelStars(Registry.getSelectedCar(),currentLevel.id, levelStars);


			int totalNow = PlayerModel.instance.getTotalStars();


			// Comparing totalBefore with totalNow makes each unlock and achievement fire only when
			// this win crosses its threshold, not on later wins.
			Vehicle unlockedVehicle = Vehicles.instance.getUnlockedVehicle(totalBefore,totalNow);
			if (unlockedVehicle != null) {
				PlayServiceUtilScript.submitAchievement (unlockedVehicle.achievementName);
				this.gameInfo += "New Achievement: "+unlockedVehicle.name+"\n";
			}
			PlayServiceUtilScript.submitLeaderboardScore (totalNow);

			if (totalBefore < 40 && 40 <= totalNow){
				PlayServiceUtilScript.submitAchievement("achievement_professional");
				this.gameInfo += "New Achievement: Professional "+"\n";
			}

			if (totalBefore < 140 && 140 <= totalNow){
				PlayServiceUtilScript.submitAchievement("achievement_champion");
				this.gameInfo += "New Achievement: Champion "+"\n";
			}

			if (totalBefore < 162 && 162 <= totalNow){
				PlayServiceUtilScript.submitAchievement("achievement_absolute_champion");
				this.gameInfo += "New Achievement: Absolute Champion "+"\n";
			}
		} else {
		}

	}


	/// <summary>
	/// A loss ends the game without touching stars, and it is ignored if a win or loss already
	/// happened.
	/// </summary>
	public  void doDeathAction(){
		if (this.isGameFinished) {
			return;
		}
		this.isGameFinished = true;
		SoundEffects.instance.playSound (SoundEffects.instance.deathSound);
	}

	

	public static void showHint(string hint){

	}


	/// <summary>
	/// A timer display is not needed only when the level has both a zero time limit and a zero good
	/// finish time.
	/// </summary>
	public bool isTimeTrackerNeeded(){

		if (currentLevel.gameTimeLimit == 0 && currentLevel.goodFinishTime == 0){
			return false;
		}

		return true;

	}

	public void setCurrentLevel (int id){
		this.currentLevel = Levels.instance.getByIndex(id);
	}
	public void setCurrentLevel (Level level){
		this.currentLevel = level;
	}
	public Level getCurrentLevel () {
		if (this.currentLevel == null){
			Levels.instance.setGroup (Registry.getSelectedCar());
			currentLevel = Levels.instance.getByIndex(this.defaultLevel);
		}
		return this.currentLevel;
	}

	/// <summary>
	/// Offers the same car's next level, shown as id+2 because the first level has index 0. When
	/// there is no next level, or it has id 6, it offers level 1 of the next vehicle by id, but
	/// only if total stars reach that vehicle's unlock threshold; otherwise it returns empty.
	/// </summary>
	public string getNextLevelName (){
		Level level = Levels.instance.getByIndex (getCurrentLevel().id+1);
		if (level == null || level.id == 6) {
						Vehicle vehicle = Vehicles.instance.getByIndex (Vehicles.instance.getByName (Registry.getSelectedCar ()).id + 1);
						if (vehicle == null) {
								return string.Empty;
						}
						if (vehicle.minStarsToUnlock <= PlayerModel.instance.getTotalStars ()) {
								return vehicle.name + " - Level 1";
						} else {
								return string.Empty;
						}
				} else {
			return Registry.getSelectedCar ()+" - Level "+(getCurrentLevel().id+2);
		}

	}

	/// <summary>
	/// Moves to the next vehicle under the same rule as getNextLevelName, selecting that vehicle,
	/// loading its level group and starting at index 0; with no next vehicle the level stays
	/// unchanged.
	/// </summary>
	public void setToNextLevel (){
		Level level = Levels.instance.getByIndex (getCurrentLevel().id+1);
		if (level == null || level.id == 6) {
						Vehicle vehicle = Vehicles.instance.getByIndex (Vehicles.instance.getByName (Registry.getSelectedCar ()).id + 1);
						if (vehicle == null) {
								return;
						}
						Registry.setSelectedCar (vehicle.name);
						Levels.instance.setGroup (vehicle.name);
						level = Levels.instance.getByIndex (0);
						currentLevel = level;
				} else {
			currentLevel = level;
		}
	}




}
