/*
 * Plain data record for one level; the constructors set only identity and scene fields, so times,
 * counts and hints stay zero or null until assigned.
 */
using UnityEngine;

public class Level {
	public int id;
	public string name;
	public string description;
	public string hintMessage1;
	public string hintMessage2;
	public string place;
	public string country;
	public int neededStarsCount;
	/// <summary>
	/// Read by GameManager.awakeGame to pick the mode: offroad, racing, checkpoints, jump or free.
	/// </summary>
	public string gameType;
	public string scene;
	public float goodFinishTime;
	public float gameTimeLimit;
	public float checkPointTimeToAdd;
	public int neededCheckpointsCount;
	public Level (int id,string name,string gameType,string scene,string place,string country){
		this.id = id;
		this.gameType = gameType;
		this.name = name;
		this.scene = scene;
		this.place = place;
		this.country = country;
	}
	public Level (int id,string name,string gameType,string scene){
		this.id = id;
		this.gameType = gameType;
		this.name = name;
		this.scene = scene;
	}

}
