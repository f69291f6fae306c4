/*
 * One vehicle's id, name, four attribute values, unlock star threshold and achievement name; the
 * two-argument constructor leaves attributes at zero, as these fields have no initializers.
 */
using UnityEngine;

public class Vehicle {

		//vars
		public int id;
		public string name;
		
		//attr
		public float engine;
		public float speed;
		public float brakes;
		public float controls;
		
		public int minStarsToUnlock;
		public string achievementName;
		
		public Vehicle(int id, string name, float engine, float speed, float brakes, float controls){
			this.id = id;
			this.name = name;
			
			this.engine = engine;
			this.speed = speed;
			this.brakes = brakes;
			this.controls = controls;
		}

		public Vehicle(int id, string name){
				this.id = id;
				this.name = name;
		}

}
