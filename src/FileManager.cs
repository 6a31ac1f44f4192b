/*
 * Restores the saved game in Start and writes it back in Save, using one PlayerPrefs key per
 * value. Start reads each key, with its default, and hands it to the matching singleton's init.
 * Save reads the same singletons' fields and writes them under the same keys, then flushes. Tables
 * go through encode and getTable, which undo each other for int and enum values; single enums go
 * through ToString and getEnum. Tree is restored first, and Shop before Cargo, because Cargo is
 * given the shop's current cargo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ItemShop;

// Keeps the game in PlayerPrefs. Tables are stored as "key:value;key:value;", enums by name.
// The scene creates this object first, so Start loads after every Awake and before the other Starts.
public class FileManager : Singleton<FileManager> {
	void Start() {
		// Height and level default to 1 on a fresh game and HP to -1; all three go to Tree.init as
		// they are.
		Singleton<Tree>.Instance.init(PlayerPrefs.GetInt("TreeHeight", 1), PlayerPrefs.GetInt("TreeLevel", 1), PlayerPrefs.GetFloat("TreeHP", -1f));
		Singleton<Shop>.Instance.init(getTable("ItemStates", typeof(ITEMSTATE)));
		// Money and Vibranium are ulong, which PlayerPrefs has no type for, so they are kept as
		// decimal strings and parsed back. A missing Fruits table becomes an empty one, while the
		// other getTable results here go on as they are, which is null on a fresh game.
		Singleton<Cargo>.Instance.Init(Singleton<Shop>.Instance.getCurUseCargo(), ulong.Parse(PlayerPrefs.GetString("Money", "0")), ulong.Parse(PlayerPrefs.GetString("Vibranium", "0")), getTable("Fruits", typeof(int)) ?? new Hashtable());
		Singleton<QuestCenter>.Instance.init(getTable("QuestStates", typeof(QuestCenter.qState)));
		Singleton<StoneState>.Instance.init(getTable("StoneStates", typeof(stoneState.STONESTATE)));
		Singleton<DragonballState>.Instance.init(getTable("DragonballStates", typeof(DragonballState.DRAGONBALLSTATE)));
		// When the key is missing, getEnum parses the name of default(T), the enum's zero value,
		// so a fresh game starts each of these states there.
		Singleton<birdExpert>.Instance.init(getTable("BirdStates", typeof(birdState.BIRDSTATE)), getEnum<birdExpert.birdExpertState>("BirdExpertState"));
		Singleton<ufo_event>.Instance.init(getEnum<ufo_event.UFOSTATE>("UfoState"));
		// GetInt and GetFloat without a default give 0 for a missing key, so the levels, counts,
		// times and scores below start at zero; MySunLevel alone defaults to 1.
		Singleton<King>.Instance.init(getEnum<King.State>("KingState"), PlayerPrefs.GetInt("KingRatNumber"));
		Singleton<BussinessMan>.Instance.init(getEnum<BussinessMan.State>("BussinessManState"));
		Singleton<Conceit>.Instance.init(getEnum<Conceit.State>("ConceitState"));
		Singleton<LightMan>.Instance.init(getEnum<LightMan.State>("LightManState"));
		Singleton<Drunken>.Instance.init(getEnum<Drunken.State>("DrunkenState"));
		Singleton<LittlePrince>.Instance.init(getEnum<LittlePrince.PrinceState>("PrinceState"));
		Singleton<Dende>.Instance.init(getEnum<Dende.State>("DendeState"));
		Singleton<license>.Instance.init(PlayerPrefs.GetInt("LicenseLevel"));
		Singleton<VibChanger>.Instance.init(PlayerPrefs.GetInt("VibChangerLevel"));
		Singleton<vibDetector>.Instance.init(PlayerPrefs.GetInt("VibDetectorLevel"), PlayerPrefs.GetFloat("VibDetectorRemainTime"));
		Singleton<amplifier>.Instance.init(PlayerPrefs.GetInt("AmplifierLevel"), PlayerPrefs.GetFloat("AmplifierRemainTime"));
		Singleton<timeMachine>.Instance.init(PlayerPrefs.GetInt("TimeMachineLevel"), PlayerPrefs.GetFloat("TimeMachineRemainTime"));
		Singleton<cloudMachine>.Instance.init(PlayerPrefs.GetInt("CloudMachineLevel"), PlayerPrefs.GetFloat("CloudMachineRemainTime"));
		Singleton<birdCatcher>.Instance.Init(PlayerPrefs.GetInt("BirdCatcherLevel"), PlayerPrefs.GetInt("BirdCatcherMoney"), PlayerPrefs.GetFloat("BirdCatcherY"));
		Singleton<mySun>.Instance.init(PlayerPrefs.GetInt("MySunLevel", 1), PlayerPrefs.GetFloat("MySunLastShootTime"), PlayerPrefs.GetFloat("MySunLastEvolutionTime"));
		Singleton<orora>.Instance.init(PlayerPrefs.GetFloat("OroraLastCloudTime"));
		Singleton<AdsBox>.Instance.init(PlayerPrefs.GetFloat("AdsBoxLastPlayTime"));
		Singleton<AdsBox2>.Instance.init(PlayerPrefs.GetFloat("AdsBox2LastPlayTime"));
		Singleton<PlayTimeSave>.Instance.init(PlayerPrefs.GetFloat("PlayTime"));
		Singleton<WormRaceManager>.Instance.init(PlayerPrefs.GetInt("WormHighScore"));
		List<struct_string_float> butterflies = new List<struct_string_float>();
		// An empty or missing Butterflies string yields no entries; each ';'-separated piece is
		// parsed in stored order.
		foreach (string each in PlayerPrefs.GetString("Butterflies").Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries)) {
			butterflies.Add(struct_string_float.parse(each));
		}
		Singleton<butterflyManager>.Instance.init(butterflies);
		Singleton<blackhallManager>.Instance.init(getTable("Blackholes", typeof(int)) ?? new Hashtable());
		Singleton<FruitPlanetManager>.Instance.init(getTable("FruitPlanetLevels", typeof(int)) ?? new Hashtable());
	}

	public void Save() {
		// Writes the same keys Start reads; a key renamed in only one of the two methods makes
		// Start fall back to its default.
		PlayerPrefs.SetInt("TreeHeight", Singleton<Tree>.Instance.CurHeight);
		PlayerPrefs.SetInt("TreeLevel", Singleton<Tree>.Instance.CurLevel);
		// PlayerPrefs holds only int, float and string, hence the cast.
		PlayerPrefs.SetFloat("TreeHP", (float)Singleton<Tree>.Instance.CurHP);
		PlayerPrefs.SetString("ItemStates", encode(Singleton<Shop>.Instance.itemStates));
		PlayerPrefs.SetString("Money", Singleton<Cargo>.Instance.Money.ToString());
		PlayerPrefs.SetString("Vibranium", Singleton<Cargo>.Instance.Vibranium.ToString());
		Hashtable fruits = new Hashtable();
		// Only fruit0 to fruit49 are scanned, and only those with a positive load are kept, so an
		// emptied fruit drops out of the table.
		for (int i = 0; i < 50; ++i) {
			if (Singleton<Cargo>.Instance.curLoaded("fruit" + i) > 0) {
				fruits["fruit" + i] = Singleton<Cargo>.Instance.curLoaded("fruit" + i);
			}
		}
		PlayerPrefs.SetString("Fruits", encode(fruits));
		PlayerPrefs.SetString("QuestStates", encode(Singleton<QuestCenter>.Instance.states));
		PlayerPrefs.SetString("StoneStates", encode(Singleton<StoneState>.Instance.stoneStates));
		PlayerPrefs.SetString("DragonballStates", encode(Singleton<DragonballState>.Instance.dragonballStates));
		PlayerPrefs.SetString("BirdStates", encode(Singleton<birdExpert>.Instance.hash_birdStates));
		// Enums are saved by their ToString name for getEnum to parse back; Enum.Parse throws on a
		// name the enum no longer has, so renaming a member breaks older saves.
		PlayerPrefs.SetString("BirdExpertState", Singleton<birdExpert>.Instance.curEventState.ToString());
		PlayerPrefs.SetString("UfoState", Singleton<ufo_event>.Instance.curEventState.ToString());
		PlayerPrefs.SetString("PrinceState", Singleton<LittlePrince>.Instance.curEventState.ToString());
		PlayerPrefs.SetString("KingState", Singleton<King>.Instance.curstate.ToString());
		PlayerPrefs.SetInt("KingRatNumber", Singleton<King>.Instance.curRatNumber);
		PlayerPrefs.SetString("BussinessManState", Singleton<BussinessMan>.Instance.curstate.ToString());
		PlayerPrefs.SetString("ConceitState", Singleton<Conceit>.Instance.curstate.ToString());
		PlayerPrefs.SetString("LightManState", Singleton<LightMan>.Instance.curstate.ToString());
		PlayerPrefs.SetString("DrunkenState", Singleton<Drunken>.Instance.curstate.ToString());
		PlayerPrefs.SetString("DendeState", Singleton<Dende>.Instance.curstate.ToString());
		PlayerPrefs.SetInt("LicenseLevel", Singleton<license>.Instance.Level);
		PlayerPrefs.SetInt("VibChangerLevel", Singleton<VibChanger>.Instance.level);
		PlayerPrefs.SetInt("VibDetectorLevel", Singleton<vibDetector>.Instance.level);
		PlayerPrefs.SetFloat("VibDetectorRemainTime", Singleton<vibDetector>.Instance.remainTime);
		PlayerPrefs.SetInt("AmplifierLevel", Singleton<amplifier>.Instance.level);
		PlayerPrefs.SetFloat("AmplifierRemainTime", Singleton<amplifier>.Instance.remainTime);
		PlayerPrefs.SetInt("TimeMachineLevel", Singleton<timeMachine>.Instance.level);
		PlayerPrefs.SetFloat("TimeMachineRemainTime", Singleton<timeMachine>.Instance.remainTime);
		PlayerPrefs.SetInt("CloudMachineLevel", Singleton<cloudMachine>.Instance.level);
		PlayerPrefs.SetFloat("CloudMachineRemainTime", Singleton<cloudMachine>.Instance.remainTime);
		PlayerPrefs.SetInt("BirdCatcherLevel", Singleton<birdCatcher>.Instance.level);
		PlayerPrefs.SetInt("BirdCatcherMoney", Singleton<birdCatcher>.Instance.money);
		// Only the catcher's world y is kept, and Start hands it back to birdCatcher.Init.
		PlayerPrefs.SetFloat("BirdCatcherY", Singleton<birdCatcher>.Instance.transform.position.y);
		PlayerPrefs.SetInt("MySunLevel", Singleton<mySun>.Instance.level);
		PlayerPrefs.SetFloat("MySunLastShootTime", Singleton<mySun>.Instance.lastShootTime);
		PlayerPrefs.SetFloat("MySunLastEvolutionTime", Singleton<mySun>.Instance.lastEvolutionTime);
		PlayerPrefs.SetFloat("OroraLastCloudTime", Singleton<orora>.Instance.lastCloudTime);
		PlayerPrefs.SetFloat("AdsBoxLastPlayTime", Singleton<AdsBox>.Instance.lastPlayTime);
		PlayerPrefs.SetFloat("AdsBox2LastPlayTime", Singleton<AdsBox2>.Instance.lastPlayTime);
		PlayerPrefs.SetFloat("PlayTime", Singleton<PlayTimeSave>.Instance.playtime);
		PlayerPrefs.SetInt("WormHighScore", Singleton<WormRaceManager>.Instance.highScore);
		string butterflies = string.Empty;
		foreach (butterfly_unit unit in Singleton<butterflyManager>.Instance.list_current) {
			butterflies = unit.getStruc() + ";" + butterflies;	//reversed, as init reverses the list
		}
		PlayerPrefs.SetString("Butterflies", butterflies);
		PlayerPrefs.SetString("Blackholes", encode(Singleton<blackhallManager>.Instance.getBlackholeInfoHash()));
		PlayerPrefs.SetString("FruitPlanetLevels", encode(Singleton<FruitPlanetManager>.Instance.getLevels()));
		// Flushes PlayerPrefs to storage now rather than when the application quits.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves first, then shows the "save" text; Lang gives back the id itself if no text exists for
	/// it.
	/// </summary>
	public void saveWithMsg() {
		Save();
		Singleton<Notice>.Instance.Msg_Black(Singleton<Lang>.Instance.getString("save"));
	}

	/// <summary>
	/// Each entry is written as Key:Value; through ToString, so enums come out as names and ints as
	/// digits. For example, {fruit12: 7} gives "fruit12:7;". Hashtable order is not fixed, and
	/// getTable does not depend on it.
	/// </summary>
	string encode(Hashtable table) {
		string str = string.Empty;
		foreach (DictionaryEntry each in table) {
			str += each.Key + ":" + each.Value + ";";
		}
		return str;
	}
	// null when nothing is saved under key; values are enums of type, or ints
	Hashtable getTable(string key, System.Type type) {
		if (!PlayerPrefs.HasKey(key)) {
			return null;
		}
		Hashtable table = new Hashtable();
		// RemoveEmptyEntries drops the empty piece after the last ';', so "fruit12:7;" gives one
		// pair; an empty saved string gives an empty table, not null.
		foreach (string each in PlayerPrefs.GetString(key).Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries)) {
			string[] pair = each.Split(':');
			// Ints are boxed as int, so callers can cast them back with (int), as
			// FruitPlanetManager.getLevel does.
			table[pair[0]] = type.IsEnum ? System.Enum.Parse(type, pair[1]) : (object)int.Parse(pair[1]);
		}
		return table;
	}
	T getEnum<T>(string key) where T : struct {
		return (T)System.Enum.Parse(typeof(T), PlayerPrefs.GetString(key, default(T).ToString()));
	}
}
