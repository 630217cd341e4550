/*
 * Keeps one persistent list of level names and a saved map of diamond levels. Awake builds the
 * level order from the four color letters and loads the "DiamondLevels" dictionary, which
 * OnDestroy saves back. A value of 0 means the level's diamond is not taken yet;
 * AddDiamondAcquired increments it, after which ExistsDiamond returns false and DiamondAcquired
 * returns true.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelsToComplete : MonoBehaviour {

    // static
    public static LevelsToComplete instance;

	List<string> levelColors; //G, Y, P, B

	List<string> levelsToPlay;

    Dictionary<string, int> diamondLevels; // mikä taso ja onko diamond

	
	void Awake() {
        // only single instance
        if (instance)
            DestroyObject(gameObject);
        else {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }

        // laitetaan eri värit
        levelColors = new List<string>();
		levelsToPlay = new List<string>();

        // luo diamond taulut
        if (ES2.Exists("DiamondLevels"))
        {
            diamondLevels = ES2.LoadDictionary<string,int>("DiamondLevels");
        }
        else
        {
            diamondLevels = new Dictionary<string, int>();
        }

		alustaLevelColors();

		//Laittaa levelit järjestykseen. Suunta on ylhäältä alas.
		arvoLevels();
	}

	void alustaLevelColors(){
		levelColors.Add ("G");
		levelColors.Add ("Y");
		levelColors.Add ("P");
		levelColors.Add ("B");
	}

	/// <summary>
	/// Each step adds, per color, one level above 20 and one below: i = 0 gives G20, G18, Y20, Y18
	/// and so on, i = 8 gives G28, G10, so each color covers 10 to 28 in even steps, 40 names in
	/// all.
	/// </summary>
	void arvoLevels(){
		int lc = 20;
		if(levelsToPlay.Count <= 0){ // onko memoryssä levelitiedot
			for(int i = 0; i<10; i+=2){
				foreach(string s in levelColors){
					levelsToPlay.Add(s + (lc + i));
					levelsToPlay.Add(s + (lc - i - 2));
				}
			}
		}
	}

    // tarkistetaan löytyykö hedelmiä levelistä
    public bool ExistsDiamond(string levelName)
    {
        if (levelName != string.Empty)
        {
            foreach (var item in diamondLevels)
            {
                if (item.Key == levelName && item.Value < 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // onko diamond jo karttunut?
    public bool DiamondAcquired(string levelName)
    {
        // The level must already be in the map, through AddDiamondLevel or the saved data, or the
        // indexer throws KeyNotFoundException; AddDiamondAcquired has the same rule.
        if (diamondLevels[levelName] > 0)
        {
            return true;
        }
        return false;
    }

    public List<string> GetLevels()
    {
        return this.levelsToPlay;
    }

    public void AddDiamondLevel(string diamondLevelName)
    {
        // onko jo olemassa
        if (diamondLevels.Count > 0)
        {
            // The name is added with count 0 only when absent, so an existing saved count is never
            // reset.
            bool existed = false;
            foreach (var level in diamondLevels)
            {
                if (level.Key != diamondLevelName) continue;
                else
                    existed = true;
            }
            if (!existed)
                diamondLevels.Add(diamondLevelName, 0);
        }
        else
            diamondLevels.Add(diamondLevelName, 0);
    }

    public void AddDiamondAcquired(string levelName)
    {
        diamondLevels[levelName]++;
    }

	void OnDestroy(){
        ES2.Save(diamondLevels, "DiamondLevels");
	}
}
