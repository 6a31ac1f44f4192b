/*
 * Keeps the license level, shows body once the level is above zero, and saves after each LevelUp.
 */
using UnityEngine;

public class license : Singleton<license> {
	public int Level;
	public GameObject body;
	// Use this for initialization
	public void init (int level) {
		Level = level;

		if (level > 0) {
		
			body.SetActive(true);
		}


	
	}
	

	public void LevelUp(){
		Level++;
		if (Level > 0) {
			body.SetActive(true);
		}
		Singleton<FileManager>.Instance.Save (); 

	}

	public int getRate(){
		// Level 0 gives -8, which is clamped to 1. Level 1 gives 2, and level 3 gives 22.
		return 	Mathf.Clamp (2+10*(Level -1), 1, 1000000000);

	} 
}
