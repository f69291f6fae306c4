/*
 * Keeps player settings and star counts in PlayerPrefs behind a lazily created single instance
 * whose constructor writes default settings the first time the game runs.
 */
using UnityEngine;

public class PlayerModel{

	private static PlayerModel _instance;
	
	private PlayerModel(){
		// GetInt returns 0 for a missing key, so this branch runs only until the flag has been
		// stored as 1.
		if(PlayerPrefs.GetInt("player_first_run") == 0){
			PlayerPrefs.SetInt("player_first_run", 1);
			setSensetivity("Fast");
			
			GameSettings.setControlType(GameSettings.controlType.LRButtons);
			GameSettings.setSpeedUnits(GameSettings.speedUnits.KMH);
		}
	}
	
	public static PlayerModel instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new PlayerModel();
			}
			
			return _instance;
		}
	}

	public string getSensetivity(){
		return PlayerPrefs.GetString("sensetivity");
	}

	public void setSensetivity(string type){
		PlayerPrefs.SetString("sensetivity", type);
	}

	public int getLevelStars(string levelGroupName, int level_id){
		// Group "Jeep" with id 3 reads "level_stars_Jeep_3"; levels never set read 0.
		return PlayerPrefs.GetInt("level_stars_" + levelGroupName + "_" + level_id, 0);
	}
	
	public void setLevelStars(string levelGroupName, int level_id, int starCount){
		PlayerPrefs.SetInt("level_stars_" + levelGroupName + "_" + level_id, starCount);
	}

	public int getTotalStars(){
		return PlayerPrefs.GetInt("total_stars", 0);
	}

	public void setTotalStars(int starCount){
		PlayerPrefs.SetInt("total_stars", starCount);
	}

}
