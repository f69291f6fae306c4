/*
 * Builds a fixed catalog of levels grouped by vehicle name, exposes one selected group for lookup
 * by position, and keeps the player's current level number in PlayerPrefs. The single instance is
 * created lazily, and its constructor fills every group at once after loading the current level
 * number. setGroup is the step that makes a group usable: it points levels at the chosen
 * dictionary and rebuilds the position-to-name map, so getByIndex returns null until it has been
 * called with a known name. The current level number is static and is written back to the "Level"
 * key on every change.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels{
	
	//singleton
	private static Levels _instance;
	
	/// <summary>
	/// Static, so every caller sees one value; setupCurrentLevel loads it from the "Level" key,
	/// while increaseLevel and setLevel change it and save it to that key in the same call.
	/// </summary>
	private static int currentLevelID;
	
	//list of levels
	private Dictionary<string, Dictionary<string, Level>> levelGroups = new Dictionary<string, Dictionary<string, Level>>();
	/// <summary>
	/// The selected group's dictionary. It starts empty, so getLevels returns an empty dictionary
	/// before any setGroup call, and it becomes null after setGroup is given an unknown name. After
	/// a known name it is the very dictionary stored in levelGroups, not a copy.
	/// </summary>
	private Dictionary<string, Level> levels = new Dictionary<string, Level>();
	
	/// <summary>
	/// Maps a 0-based position to a level name for getByIndex; empty until the first successful
	/// setGroup, null after a failed one.
	/// </summary>
	private Dictionary<int, string> levelNameMap = new Dictionary<int, string>();
	
	/// <summary>
	/// Private, so it runs only through the instance getter, once per run; it loads the saved level
	/// number first and then fills all ten groups.
	/// </summary>
	private Levels(){
		// Runs before the catalog is built; on a first run with no "Level" key it also writes 1 to
		// PlayerPrefs, so constructing the catalog has that side effect.
		setupCurrentLevel();

		// counter goes to each Level as its first argument; it is reset to 0 at the start of every
		// group and raised by one after each entry, so within a group of seven the free mode entry
		// gets 6.
		int counter;
		string key;
		Level level;
		
		// Each group is its own dictionary keyed by the display string; Dictionary.Add throws
		// ArgumentException on a repeated key, so keys must differ within a group, though the same
		// key such as "1 - Offroad" appears in many groups.
		Dictionary<string, Level> jeepLevels = new Dictionary<string, Level>();
		
		//offRoadGround
		counter = 0;
		
		// The leading number exists only inside the key string; nothing here parses it, and
		// positional lookups go through levelNameMap instead.
		key = "1 - Offroad";
		// Across the catalog the third argument is one of "offroad", "racing", "jump",
		// "checkpoints" or "free", and the fourth is one of "mountains_small", "winter_small" or
		// "desert_small"; Level decides what they select.
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		// PlayerScript counts a level down and calls timerFinished only while the level's
		// gameTimeLimit is above zero, so assigning 120 here makes this level a timed one.
		level.gameTimeLimit = 120;
		// goodFinishTime is assigned independently of gameTimeLimit; here 20 sits beside a limit
		// of 120.
		level.goodFinishTime = 20;
		jeepLevels.Add(key, level);
		
		counter++;
		//raceground
		key = "2 - Race";
		// Race entries assign goodFinishTime but no gameTimeLimit, so whether they are counted
		// down depends on the value Level starts with.
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 80;
		jeepLevels.Add(key, level);
		
		counter++;
		
		key = "3 - Jump";
		// Jump entries in this group assign only a description, leaving every timing field at
		// whatever Level starts with.
		level = new Level(counter, key, "jump", "mountains_small");
		level.description = "Drive, jump, pass the finish line";
		jeepLevels.Add(key, level);
		
		
		counter++;
		
		key = "4 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 10 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		// Checkpoint entries set four values together: the count needed, the starting time limit,
		// checkPointTimeToAdd and goodFinishTime; here 10, 50, 15 and 25.
		level.neededCheckpointsCount = 10;
		level.gameTimeLimit = 50;
		level.checkPointTimeToAdd = 15;
		level.goodFinishTime = 25;
		jeepLevels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "5 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 90;
		level.goodFinishTime = 25;
		jeepLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "6 - Race";
		level = new Level(counter, key, "racing", "mountains_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 70;
		jeepLevels.Add(key, level);
		
		counter++;
		//freeGround
		key = "Free Mode : Jeep";
		// The free mode key ends with the group's name, which makes it the only key in the group
		// that no other group shares; no timing values are set.
		level = new Level(counter, key, "free", "mountains_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		jeepLevels.Add(key, level);

		counter++;

		// "Jeep" is also the key Vehicles uses for this vehicle; the dictionary is stored by
		// reference, so setGroup("Jeep") later hands out this same object.
		levelGroups.Add("Jeep", jeepLevels);
		
		//X5
		counter = 0;
		
		// Unlike the Jeep group, this one opens with a checkpoint level: 7 checkpoints, a 50 limit
		// and 20 per checkpoint.
		Dictionary<string, Level> BMWX5Levels = new Dictionary<string, Level>();
		
		key = "1 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "winter_small");
		level.description = "Pass 7 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 7;
		level.gameTimeLimit = 50;
		level.checkPointTimeToAdd = 20;
		level.goodFinishTime = 30;
		BMWX5Levels.Add(key, level);
		
		counter++;

		//offRoadGround
		key = "2 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 100;
		level.goodFinishTime = 10;
		BMWX5Levels.Add(key, level);
		
		counter++;
		//raceground
		key = "3 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		// goodFinishTime here is 420.
		level.goodFinishTime = 420;
		BMWX5Levels.Add(key, level);
		
		counter++;
		//checkpointsGround
		key = "4 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 4 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 4;
		level.gameTimeLimit = 60;
		level.checkPointTimeToAdd = 30;
		level.goodFinishTime = 35;
		BMWX5Levels.Add(key, level);
		
		counter++;
		//winterJumpGround
		key = "5 - Jump";
		// Jump levels are the only non-free entries with no timing fields assigned in this group.
		level = new Level(counter, key, "jump", "winter_small");
		level.description = "Drive, jump, pass the finish line";
		BMWX5Levels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "6 - Offroad";
		level = new Level(counter, key, "offroad", "winter_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 105;
		level.goodFinishTime = 15;
		BMWX5Levels.Add(key, level);
		
		counter++;
		//freeGround
		key = "Free Mode : X5";
		level = new Level(counter, key, "free", "winter_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		BMWX5Levels.Add(key, level);
		
		// The group key contains a space, and the default string comparer is exact and
		// case-sensitive, so setGroup must receive "BMW X5" exactly or it falls into its null
		// branch.
		levelGroups.Add("BMW X5", BMWX5Levels);
		
		
		//Mitsu
		counter = 0;
		
		// Mitsubishi group: two offroad, one race, one jump, one checkpoint and a second race
		// before free mode.
		Dictionary<string, Level> mitsuLevels = new Dictionary<string, Level>();
		//offRoadGround
		key = "1 - Offroad";
		level = new Level(counter, key, "offroad", "desert_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 95;
		level.goodFinishTime = 15;
		mitsuLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "2 - Race";
		level = new Level(counter, key, "racing", "mountains_small");
		// This race assigns only goodFinishTime, 100; the description text is not read anywhere in
		// this class.
		level.description = "Finish race in 1 minute";
		level.hintMessage1 = "Be fast";
		level.goodFinishTime = 100;
		mitsuLevels.Add(key, level);
		
		counter++;
		//jump
		key = "3 - Jump";
		level = new Level(counter, key, "jump", "mountains_small");
		level.description = "Finish race in 1 minute";
		level.hintMessage1 = "Be fast";
		mitsuLevels.Add(key, level);
		
		counter++;
		//offroad
		key = "4 - Offroad";
		level = new Level(counter, key, "offroad", "desert_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 120;
		level.goodFinishTime = 20;
		mitsuLevels.Add(key, level);
		
		counter++;
		//checkpointsGround
		key = "5 - Checkpoints";
		// 8 checkpoints with a 50 limit and 20 per checkpoint.
		level = new Level(counter, key, "checkpoints", "mountains_small");
		level.description = "Pass 8 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 8;
		level.gameTimeLimit = 50;
		level.checkPointTimeToAdd = 20;
		level.goodFinishTime = 30;
		mitsuLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "6 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 160;
		mitsuLevels.Add(key, level);
		
		counter++;
		//freeGround
		key = "Free Mode : Mitsubishi";
		level = new Level(counter, key, "free", "desert_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		mitsuLevels.Add(key, level);
		
		// Stored under "Mitsubishi", again matching a Vehicles key.
		levelGroups.Add("Mitsubishi", mitsuLevels);
		
		
		counter = 0;
		
		
		// Dodge group, built in the same pattern from counter 0.
		Dictionary<string, Level> dodgeLevels = new Dictionary<string, Level>();
	
		//offRoadGround
		key = "1 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		// A 180 limit, larger than any other offroad level before this group.
		level.gameTimeLimit = 180;
		level.goodFinishTime = 20;
		dodgeLevels.Add(key, level);
		
		counter++;
		//"raceground"
		key = "2 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 350;

		dodgeLevels.Add(key, level);
		
		counter++;
		//"checkpointsGround"
		key = "3 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 4 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 4;
		level.gameTimeLimit = 70;
		// checkPointTimeToAdd here is 50, against a starting limit of 70 and 4 needed checkpoints.
		level.checkPointTimeToAdd = 50;
		level.goodFinishTime = 60;
		dodgeLevels.Add(key, level);
		
		counter++;
		//"jump"
		key = "4 - Jump";
		level = new Level(counter, key, "jump", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		dodgeLevels.Add(key, level);
		
		counter++;
		//"jump"
		key = "5 - Jump";
		level = new Level(counter, key, "jump", "desert_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		// This second assignment replaces the first, so the level's hint ends as "Be fast".
		level.hintMessage1 = "Be fast";
		dodgeLevels.Add(key, level);
		
		counter++;
		//"checkpointsGround"
		key = "6 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "winter_small");
		level.description = "Pass 5 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 5;
		level.gameTimeLimit = 40;
		level.checkPointTimeToAdd = 10;
		level.goodFinishTime = 30;
		dodgeLevels.Add(key, level);
		
		counter++;
		//freeGround
		key = "Free Mode : Dodge";
		level = new Level(counter, key, "free", "mountains_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		dodgeLevels.Add(key, level);
		
		// Stored under "Dodge".
		levelGroups.Add("Dodge", dodgeLevels);
		
		
		
		counter = 0;
		
		
		// Group later stored under "MilitaryHummer".
		Dictionary<string, Level> hmm3Levels = new Dictionary<string, Level>();
		
		//offRoadGround
		key = "1 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 90;
		level.goodFinishTime = 30;
		hmm3Levels.Add(key, level);
		
		counter++;
		//raceground
		key = "2 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 160;
		hmm3Levels.Add(key, level);
		
		counter++;
		//checkpointsGround
		key = "3 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "mountains_small");
		level.description = "Pass 7 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 7;
		level.gameTimeLimit = 50;
		level.checkPointTimeToAdd = 10;
		level.goodFinishTime = 15;
		hmm3Levels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "4 - Offroad";
		level = new Level(counter, key, "offroad", "winter_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 150;
		level.goodFinishTime = 30;
		hmm3Levels.Add(key, level);
		
		counter++;
		//jump
		key = "5 - Jump";
		level = new Level(counter, key, "jump", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		// As in the Dodge group, the later assignment wins and the hint is "Be fast".
		level.hintMessage1 = "Be fast";
		hmm3Levels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "6 - Offroad";
		level = new Level(counter, key, "offroad", "desert_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 90;
		level.goodFinishTime = 30;
		hmm3Levels.Add(key, level);
		
		counter++;
		//freeGround
		key = "Free Mode : MilitaryHummer";
		level = new Level(counter, key, "free", "desert_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		hmm3Levels.Add(key, level);
		
		// Key "MilitaryHummer" has no space, unlike "BMW X5"; callers must match each spelling
		// exactly.
		levelGroups.Add("MilitaryHummer", hmm3Levels);
		
		
		
		counter = 0;
		
		
		
		// Group later stored under "Mitsubishi2", a key distinct from "Mitsubishi".
		Dictionary<string, Level> mitsu2Levels = new Dictionary<string, Level>();
		
		//offRoadGround
		key = "1 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 150;
		level.goodFinishTime = 20;
		mitsu2Levels.Add(key, level);
		
		counter++;
		//checkpointsGround
		key = "2 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 10 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 10;
		level.gameTimeLimit = 60;
		level.checkPointTimeToAdd = 30;
		level.goodFinishTime = 40;
		mitsu2Levels.Add(key, level);
		
		counter++;
		//winterJumpGround
		key = "3 - Jump";
		level = new Level(counter, key, "jump", "winter_small");
		level.description = "Drive, jump, pass the finish line";
		mitsu2Levels.Add(key, level);
		
		counter++;
		//checkpointsGround
		key = "4 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 5 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 5;
		level.gameTimeLimit = 60;
		// checkPointTimeToAdd 65 is larger than the 60 starting limit here.
		level.checkPointTimeToAdd = 65;
		level.goodFinishTime = 75;
		mitsu2Levels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "5 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 140;
		level.goodFinishTime = 30;
		mitsu2Levels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "6 - Offroad";
		level = new Level(counter, key, "offroad", "winter_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		// A 185 limit for this winter offroad level.
		level.gameTimeLimit = 185;
		level.goodFinishTime = 25;
		mitsu2Levels.Add(key, level);
		
		counter++;
		
		//freeGround
		key = "Free Mode : Mitsubishi2";
		level = new Level(counter, key, "free", "mountains_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		mitsu2Levels.Add(key, level);
		
		// Stored under "Mitsubishi2".
		levelGroups.Add("Mitsubishi2", mitsu2Levels);
		
		
		
		counter = 0;
		
		// This group holds no offroad level: three races, two jumps, one checkpoint level and free
		// mode, so its checkpoint level is the only one here that assigns gameTimeLimit.
		Dictionary<string, Level> coupeLevels = new Dictionary<string, Level>();
		
		//raceGround
		key = "1 - Race";
		level = new Level(counter, key, "racing", "mountains_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 85;
		coupeLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "2 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 170;
		coupeLevels.Add(key, level);
		
		counter++;
		//jump
		key = "3 - Jump";
		level = new Level(counter, key, "jump", "desert_small");
		level.description = "Drive, jump, pass the finish line";
		coupeLevels.Add(key, level);
		
		counter++;
		//checkpointsGround
		key = "4 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 10 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 10;
		// A 30 starting limit for 10 checkpoints, the lowest limit among checkpoint levels in the
		// catalog.
		level.gameTimeLimit = 30;
		level.checkPointTimeToAdd = 25;
		level.goodFinishTime = 35;
		coupeLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "5 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 130;
		coupeLevels.Add(key, level);
		
		counter++;
		//jump
		key = "6 - Jump";
		level = new Level(counter, key, "jump", "mountains_small");
		level.description = "Drive, jump, pass the finish line";
		coupeLevels.Add(key, level);
		
		counter++;
		//freeGround
		key = "Free Mode : SportCoupe";
		level = new Level(counter, key, "free", "desert_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		coupeLevels.Add(key, level);
		
		// Stored under "SportCoupe".
		levelGroups.Add("SportCoupe", coupeLevels);
		
		
		
		counter = 0;
		
		// Group later stored under "Hummer".
		Dictionary<string, Level> hmm2Levels = new Dictionary<string, Level>();
		
		//checkpointsGround
		key = "1 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 7 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 7;
		level.gameTimeLimit = 60;
		level.checkPointTimeToAdd = 50;
		level.goodFinishTime = 55;
		hmm2Levels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "2 - Offroad";
		level = new Level(counter, key, "offroad", "winter_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		// 260 is the largest gameTimeLimit in the catalog.
		level.gameTimeLimit = 260;
		level.goodFinishTime = 25;
		hmm2Levels.Add(key, level);
		
		counter++;
		//jump
		key = "3 - Jump";
		level = new Level(counter, key, "jump", "desert_small");
		level.description = "Drive, jump, pass the finish line";
		hmm2Levels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "4 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 120;
		level.goodFinishTime = 20;
		hmm2Levels.Add(key, level);
		
		counter++;
		//raceground
		key = "5 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 150;
		hmm2Levels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "6 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 240;
		level.goodFinishTime = 20;
		hmm2Levels.Add(key, level);
		
		counter++;
		//freeGround
		key = "Free Mode : Hummer";
		level = new Level(counter, key, "free", "winter_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		hmm2Levels.Add(key, level);
		
		// Stored under "Hummer".
		levelGroups.Add("Hummer", hmm2Levels);
		
		
		
		counter = 0;

		// This group has six entries and no free mode entry, so after setGroup("Bus")
		// getByIndex(6) returns null where other groups return their free mode level.
		Dictionary<string, Level> busLevels = new Dictionary<string, Level>();
		
		//offRoadGround
		key = "1 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 100;
		level.goodFinishTime = 20;
		busLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "2 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 80;
		busLevels.Add(key, level);
		
		counter++;
		//jump
		key = "3 - Jump";
		level = new Level(counter, key, "jump", "mountains_small");
		level.description = "Drive, jump, pass the finish line";
		busLevels.Add(key, level);
		
		counter++;
		//checkpointsGround
		key = "4 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 10 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 10;
		level.gameTimeLimit = 50;
		level.checkPointTimeToAdd = 15;
		level.goodFinishTime = 15;
		busLevels.Add(key, level);
		
		counter++;
		//offRoadGround
		key = "5 - Offroad";
		level = new Level(counter, key, "offroad", "mountains_small");
		level.description = "Pass all checkpoints and go finish line";
		level.hintMessage1 = "Finish on time to get stars";
		level.gameTimeLimit = 90;
		level.goodFinishTime = 25;
		busLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "6 - Race";
		level = new Level(counter, key, "racing", "mountains_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 110;
		busLevels.Add(key, level);
		
		// "Bus" is the only group key with no matching vehicle key in Vehicles.
		levelGroups.Add("Bus", busLevels);
		
		
		
		counter = 0;
		// Last group, built from counter 0 like the others.
		Dictionary<string, Level> mustangLevels = new Dictionary<string, Level>();
		
		//raceground
		key = "1 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 160;
		mustangLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "2 - Race";
		level = new Level(counter, key, "racing", "mountains_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 80;
		mustangLevels.Add(key, level);
		
		counter++;
		//jump
		key = "3 - Jump";
		level = new Level(counter, key, "jump", "mountains_small");
		level.description = "Drive, jump, pass the finish line";
		mustangLevels.Add(key, level);
		
		counter++;
		//checkpointsGround
		key = "4 - Checkpoints";
		level = new Level(counter, key, "checkpoints", "desert_small");
		level.description = "Pass 10 checkpoints";
		level.hintMessage1 = "Each checkpoint will give more time";
		level.neededCheckpointsCount = 10;
		level.gameTimeLimit = 40;
		level.checkPointTimeToAdd = 20;
		level.goodFinishTime = 35;
		mustangLevels.Add(key, level);
		
		counter++;
		//raceGround
		key = "5 - Race";
		level = new Level(counter, key, "racing", "winter_small");
		level.description = "Follow the road and pass the finish line";
		level.hintMessage1 = "Be fast to get more stars";
		level.goodFinishTime = 120;
		mustangLevels.Add(key, level);
		
		counter++;
		//jump
		key = "6 - Jump";
		level = new Level(counter, key, "jump", "desert_small");
		level.description = "Drive, jump, pass the finish line";

		mustangLevels.Add(key, level);
		
		
		counter++;
		//freeGround
		key = "Free Mode : Mustang";
		level = new Level(counter, key, "free", "desert_small");
		level.description = "Free Mode";
		level.hintMessage1 = "You can train your driving skills in free mode";
		mustangLevels.Add(key, level);
		
		// After this the catalog holds ten groups; none is selected until setGroup runs.
		levelGroups.Add("Mustang", mustangLevels);
		
	}
	
	/// <summary>
	/// The first read builds the whole catalog and loads the saved level number; every later read
	/// returns that same object.
	/// </summary>
	public static Levels instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new Levels();
			}
			
			return _instance;
		}
	}

	/// <summary>
	/// On a known name, levels becomes that group's dictionary and the name map is rebuilt to match
	/// it. On an unknown name both are set to null, after which getLevels returns null and
	/// getByIndex throws NullReferenceException until a known name is set again.
	/// </summary>
	public void setGroup(string groupName){
		Dictionary<string, Level> targetLevels;
		if(levelGroups.TryGetValue(groupName, out targetLevels)){
			levels = targetLevels;
			createLevelNameMap();
		}else{
			levelNameMap = null;
			levels = null;
		}
	}
	
	/// <summary>
	/// Numbers levels in the dictionary's enumeration order from 0; for a seven-entry group
	/// positions 0 to 6 are mapped. It stores each Level's name field rather than the dictionary
	/// key, so getByIndex only succeeds when that name equals the key the level was added under.
	/// </summary>
	private void createLevelNameMap(){
		int counter = 0;
		levelNameMap = new Dictionary<int, string>();
		foreach(KeyValuePair<string, Level> levelInfo in levels){
			levelNameMap.Add(counter, levelInfo.Value.name);
			counter++;
		}
		
	}
	
	/// <summary>
	/// Returns the live selected dictionary, so changes made by callers alter the stored group.
	/// </summary>
	public Dictionary<string, Level> getLevels(){
		return levels;
	}
	
	/// <summary>
	/// Two lookups: position to name through levelNameMap, then name to Level through levels. A
	/// position outside 0 to count-1, or a name that is not a key, gives null; for the Bus group
	/// index 6 gives null.
	/// </summary>
	public Level getByIndex(int index){
		string levelName;
		Level level;
		if(levelNameMap.TryGetValue(index, out levelName)){
			if(levels.TryGetValue(levelName, out level)){
				return level;
			}
		}

		return null;
	}

	/// <summary>
	/// Returns the value held in memory; PlayerPrefs is not read again here.
	/// </summary>
	public int getCurrentLevelID(){
		return currentLevelID;
	}
	
	/// <summary>
	/// HasKey separates a missing key from a stored value; with no key it stores 1, so a second run
	/// reads 1 back through GetInt.
	/// </summary>
	public void setupCurrentLevel(){
		if (PlayerPrefs.HasKey ("Level")) {
			currentLevelID = PlayerPrefs.GetInt ("Level");
		} else {
			currentLevelID = 1;
			PlayerPrefs.SetInt ("Level", 1);
		}
	}

	/// <summary>
	/// Raises the value by one and saves it in the same call: from 3, both the static field and the
	/// "Level" key become 4.
	/// </summary>
	public void increaseLevel(){
		currentLevelID++;
		PlayerPrefs.SetInt ("Level", currentLevelID);
	}
	
	/// <summary>
	/// Stores the given id unchanged and saves it at once.
	/// </summary>
	public void setLevel(int id){
		currentLevelID = id;
		PlayerPrefs.SetInt ("Level", currentLevelID);
	}
}
