/*
 * Builds a fixed table of nine vehicles with attribute values and star thresholds for unlocking,
 * then answers lookups by name, by position, and by which vehicle a rise in stars unlocks. The
 * single instance is created on first access; its constructor fills the table and then builds the
 * position-to-name map, so index lookups work at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Vehicles {
	
	//singleton
	private static Vehicles _instance;
	
	//list of vehicles
	private Dictionary<string, Vehicle> vehicles = new Dictionary<string, Vehicle>();
	/// <summary>
	/// Position-to-name map for getByIndex, filled once at the end of the constructor.
	/// </summary>
	private Dictionary<int, string> vehicleNameMap = new Dictionary<int, string>();
	
	private Vehicles(){

		int counter;
		string key;
		Vehicle vehicle;
		
		//Jeep
		counter = 0;
		key = "Jeep";
		vehicle = new Vehicle(counter, key, 0.5f, 0.5f, 0.25f, 0.8f);
		vehicle.minStarsToUnlock = 0;
		vehicles.Add(key, vehicle);
		// counter serves both as each Vehicle's id and as the input to the unlock formula below.
		counter++;
		
		//BMWX5
		key = "BMW X5";
		vehicle = new Vehicle(counter, key, 0.7f, 0.7f, 0.5f, 0.7f);
		vehicle.minStarsToUnlock = 0;
		vehicles.Add(key, vehicle);
		counter++;
		
		//Mitsu
		key = "Mitsubishi";
		vehicle = new Vehicle(
				counter,
				key,
				0.4f,
				0.5f,
				0.5f,
				0.5f);
		// Counters 0 and 1 give 0, matching the explicit zeros above; from 2 on the counter is
		// multiplied by 6 and 2.35 and rounded. Mitsubishi has counter 2: 2 × 6 × 2.35 = 28.2, so
		// 28 stars.
		vehicle.minStarsToUnlock = Mathf.RoundToInt((counter>1?counter:0) * 6 * 2.35f);	//every 6 levels after free
		vehicle.achievementName = "achievement_mitsubishi";
		vehicles.Add(key, vehicle);
		counter++;
		
		//Dodge
		key = "Dodge";
		vehicle = new Vehicle(
				counter,
				key,
				0.75f,
				0.7f,
				0.5f,
				0.5f);
		// Counter 3: 3 × 6 × 2.35 = 42.3, so Dodge needs 42 stars.
		vehicle.minStarsToUnlock = Mathf.RoundToInt((counter>1?counter:0) * 6 * 2.35f);	//every 6 levels after free
		vehicle.achievementName = "achievement_dodge";
		vehicles.Add(key, vehicle);
		counter++;
		
		
		//HMM3
		key = "MilitaryHummer";
		vehicle = new Vehicle(
				counter,
				key,
				0.5f,
				0.5f,
				0.5f,
				0.5f);
		vehicle.minStarsToUnlock = Mathf.RoundToInt((counter>1?counter:0) * 6 * 2.35f);	//every 6 levels after free
		vehicle.achievementName = "achievement_military_hummer";

		vehicles.Add(key, vehicle);
		counter++;
		
		//Mitsu2
		key = "Mitsubishi2";
		vehicle = new Vehicle(
				counter,
				key,
				1f,
				0.3f,
				0.2f,
				0.7f);
		vehicle.minStarsToUnlock = Mathf.RoundToInt((counter>1?counter:0) * 6 * 2.35f);	//every 6 levels after free
		vehicle.achievementName = "achievement_mitsubishi_2";
		vehicles.Add(key, vehicle);
		counter++;
		
		
		//Coupe
		key = "SportCoupe";
		vehicle = new Vehicle(
				counter,
				key,
				0.8f,
				0.9f,
				0.5f,
				0.5f);
		vehicle.minStarsToUnlock = Mathf.RoundToInt((counter>1?counter:0) * 6 * 2.35f);	//every 6 levels after free
		vehicle.achievementName = "achievement_sport_coupe";
		vehicles.Add(key, vehicle);
		counter++;
		
		//HMM2
		key = "Hummer";
		vehicle = new Vehicle(
				counter,
				key,
				0.7f,
				0.5f,
				0.5f,
				0.5f);
		vehicle.minStarsToUnlock = Mathf.RoundToInt((counter>1?counter:0) * 6 * 2.35f);	//every 6 levels after free
		vehicle.achievementName = "achievement_hummer";
		vehicles.Add(key, vehicle);
		counter++;
		
		key = "Mustang";
		vehicle = new Vehicle(
				counter,
				key,
				1f,
				1f,
				0.5f,
				0.5f);
		vehicle.minStarsToUnlock = Mathf.RoundToInt((counter>1?counter:0) * 6 * 2.35f);	//every 6 levels after free
		vehicle.achievementName = "achievement_mustang";
		vehicles.Add(key, vehicle);
		counter++;

		// Runs after every Add so each vehicle gets a position, 0 to 8.
		createVehicleNameMap();
	}
	
	public static Vehicles instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new Vehicles();
			}
			
			return _instance;
		}
	}
	
	/// <summary>
	/// Returns the first vehicle whose threshold is above starsBefore and at most starsAfter; going
	/// from 40 to 45 stars returns Dodge at 42. If one rise crosses several thresholds only the
	/// first in enumeration order is returned, and threshold-0 vehicles need a negative
	/// starsBefore.
	/// </summary>
	public Vehicle getUnlockedVehicle(int starsBefore, int starsAfter){
		foreach(KeyValuePair<string, Vehicle> vehicle in vehicles){
			if(starsBefore < vehicle.Value.minStarsToUnlock && vehicle.Value.minStarsToUnlock <= starsAfter){
				return vehicle.Value;
			}
		}
		
		return null;
	}



	private void createVehicleNameMap(){
		int counter = 0;
		vehicleNameMap = new Dictionary<int, string>();
		foreach(KeyValuePair<string, Vehicle> vehicleInfo in vehicles){
			vehicleNameMap.Add(counter, vehicleInfo.Value.name);
			counter++;
		}
		
	}
	
	/// <summary>
	/// Despite its name, returns the live vehicle dictionary.
	/// </summary>
	public Dictionary<string, Vehicle> getLevels(){
		return vehicles;
	}
	
	/// <summary>
	/// Same two-step lookup as in Levels; indexes outside 0 to 8 give null.
	/// </summary>
	public Vehicle getByIndex(int index){
		string vehicleName;
		Vehicle vehicle;
		if(vehicleNameMap.TryGetValue(index, out vehicleName)){
			if(vehicles.TryGetValue(vehicleName, out vehicle)){
				return vehicle;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Exact, case-sensitive key match; an unknown name gives null.
	/// </summary>
	public Vehicle getByName(string name){
		Vehicle vehicle;
		if(vehicles.TryGetValue(name, out vehicle)){
			return vehicle;
		}
		
		return null;
	}
}
