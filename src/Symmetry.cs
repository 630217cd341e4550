/*
 * Builds a left-right mirrored grid of level slots. On the first run it randomly picks which cells
 * of the left half exist and sets a PlayerPrefs flag; later runs rebuild the pattern from the "S"
 * keys saved while drawing. Each chosen cell is drawn twice, at column i and at width-1-i, and
 * takes the next level name from LevelsToComplete. A slot whose diamond has been acquired gets a
 * diamond model; otherwise its text turns red. CheckLevel recounts diamonds and toggles renderers
 * for the current scene, and it runs again after every scene load.
 */
using UnityEngine;
using System.Collections.Generic;

public class Symmetry : MonoBehaviour {
    
    public int height;
    public int width;
    public float marginal;
    public List<GameObject> itemSlotEmpty;
    public List<GameObject> itemSlotFilled;
    private List<string> levels;
    private LevelsToComplete levelsToComplete;
    private int createThingIndex = 0;
    private int _diamondsCurrent = 0;

    public int diamondsCurrent
    {
        get { return _diamondsCurrent; }
    }

	// Use this for initialization
    void Awake()
    {
        // This must be set before DrawSymmetry, because NameAndSave reads level names through it.
        levelsToComplete = GetComponent<LevelsToComplete>();
        InitializeLevels();
        bool[,] symmetry;
        if (!PlayerPrefs.HasKey("SymmetryCreated"))
        {
            symmetry = CreateNewVerticalSymmetry(height, width);    
        }
        else
        {
            symmetry = LoadSymmetry(height, width);
        }
        DrawSymmetry(symmetry);
        CheckLevel();
	}

    private void InitializeLevels()
    {
        levels = new List<string>();
                
        levels.Add(string.Empty);
    }

    private bool[,] LoadSymmetry(int height, int width)
    {
        // The array covers only the left half, width/2 columns; the right half is always its
        // mirror.
        var symmetry = new bool[height, width / 2];
        for (int i = 0; i < width / 2; i++)
        {
            for (int j = 0; j < height; j++)
            {
                // A cell counts as present when its key exists at all; the stored value is never
                // read here.
                if (PlayerPrefs.HasKey("S" + i + j))
                    symmetry[j, i] = true;
            }
        }
        return symmetry;
    }

    public void DrawSymmetry(bool[,] symmetry){
        // Centres the grid. For example, height 4 gives 1.5, so rows sit at (j - 1.5) * (1 +
        // marginal): with marginal 0.2 that is -1.8 to 1.8 around the transform. DrawItemSlot centres
        // the columns the same way by the width.
        float valienMaara = height / 2f - 0.5f;
        // With an odd width, integer division leaves the middle column out: width 5 draws columns
        // 0, 1 and their mirrors 4, 3, but never 2.
        for (int i = 0; i < width / 2; i++)
        {
            for (int j = 0; j < height; j++)
            {
                // Arrays built here already measure height by width/2, so the modulo leaves
                // indices unchanged; a smaller array passed in from outside is repeated across the
                // grid.
                if(symmetry[j % symmetry.GetLength(0), i % symmetry.GetLength(1)])
                {
                    DrawItemSlot(i, j, valienMaara);
                    DrawItemSlot(width - 1 - i, j, valienMaara);
                }
            }
        }
    }

    private void DrawItemSlot(int i, int j, float valienMaara)
    {
        float sarakeMaara = width / 2f - 0.5f;
        var itemSlot = Instantiate(itemSlotEmpty[0], new Vector3(transform.position.x + (i - sarakeMaara * marginal - sarakeMaara) + (i * marginal), transform.position.y + (j - valienMaara * marginal - valienMaara) + (j * marginal), -3.510119f), Quaternion.identity) as GameObject;
        itemSlot.transform.parent = transform;
        NameAndSave(itemSlot, i, j);
    }

    private void NameAndSave(GameObject itemSlot, int i, int j)
    {
        // createThingIndex rises once per drawn slot, mirrors included, so GetLevels must hold at
        // least twice as many names as chosen cells.
        string name = levelsToComplete.GetLevels()[createThingIndex++];
        PlayerPrefs.SetString("S" + i + j, itemSlot.name);
        
        // When no DiamondLevels save exists yet, every drawn level name is registered as a diamond
        // level.
        if (!ES2.Exists("DiamondLevels"))
            levelsToComplete.AddDiamondLevel(name);
        itemSlot.GetComponent<TextMesh>().text = name;
        
        if (levelsToComplete.DiamondAcquired(name))
        {
            CreateItem(itemSlot);
        }
        else
        {
            itemSlot.GetComponent<TextMesh>().color = Color.red;
        }
    }

    private void CreateItem(GameObject itemSlot)
    {
        // The slot's own mesh is hidden, and the diamond gets an empty anchor at a fixed local
        // offset. The slot's child count then becomes non-zero, which CheckLevel and
        // UpdateChildren treat as already filled.
        itemSlot.renderer.enabled = false;
        GameObject itemToCreate = GetItem(itemSlot);
        GameObject instance = (GameObject)Instantiate(itemToCreate, Vector3.zero, itemToCreate.transform.rotation);
        GameObject anchor = new GameObject();
        anchor.transform.parent = itemSlot.transform;
        anchor.transform.localPosition = new Vector3(0.62f, -1f, 0);

        instance.transform.parent = anchor.transform;

        instance.transform.localPosition = Vector3.zero;
    }

    private GameObject GetItem(GameObject accordingTo)
    {
        // The first letter of the slot text, in any case, picks the prefab: g, y, p or b map to
        // indexes 0 to 3, so "P..." gives itemSlotFilled[2]. Any other letter returns null, and an
        // empty text makes Substring throw.
        string itemTag = accordingTo.GetComponent<TextMesh>().text.Substring(0, 1).ToLower();

        switch (itemTag)
        {
            case "g":
                return itemSlotFilled[0];
            case "y":
                return itemSlotFilled[1];
            case "p":
                return itemSlotFilled[2];
            case "b":
                return itemSlotFilled[3];
            default:
                Debug.Log("Diamond not found");
                return null;
        }
    }

    private GameObject GetItem(string accordingTo)
    {
        // Same letter-to-prefab mapping as the overload above, taking the name itself instead of a
        // slot.
        string itemTag = accordingTo.Substring(0, 1).ToLower();

        switch (itemTag)
        {
            case "g":
                return itemSlotFilled[0];
            case "y":
                return itemSlotFilled[1];
            case "p":
                return itemSlotFilled[2];
            case "b":
                return itemSlotFilled[3];
            default:
                Debug.Log("Diamond not found");
                return null;
        }
    }

    public bool[,] CreateNewVerticalSymmetry(int height, int width)
    {
        Debug.Log("Luodaan pelattavat kentät");
        var symmetry = new bool[height, width / 2];
        for (int i = 0; i < width / 2; i++)
        {
            for (int j = 0; j < height; j++)
            {
                // Each left-half cell is kept with probability 0.65.
                if (CreateOrNot(0.65f))
                    symmetry[j, i] = true;
            }
        }
        // Only the flag is written here; the per-cell "S" keys come from NameAndSave when
        // DrawSymmetry runs later in the same Awake.
        PlayerPrefs.SetInt("SymmetryCreated", 1);
        return symmetry;
    }

    private bool CreateOrNot(float probability)
    {
        // The float Range includes both ends, so the result is true for roughly 65% of draws at
        // 0.65.
        if (Random.Range(0f, 1f) <= probability)
            return true;
        return false;
    }

    void CheckLevel()
    {
        // In the LevelCounter scene, the renderer of every mesh without children is turned back
        // on. That covers empty slots and the diamond models themselves. In every other scene all
        // renderers under this object are hidden.
        if (Application.loadedLevelName == "LevelCounter")
        {
            UpdateChildren();
            
            // render all uncompleted lvls
            MeshRenderer[] childs = transform.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < childs.Length; i++)
            {
                if (childs[i].transform.childCount == 0)
                    childs[i].enabled = true;
            }
        }
        else
        {
            UpdateChildren();
            
            
            // remove all renders
            MeshRenderer[] childs = transform.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < childs.Length; i++)
            {
                childs[i].enabled = false;
            }
        }

    }

    private void UpdateChildren()
    {
        // The count is rebuilt from zero on every call, so it always matches the current acquired
        // set.
        _diamondsCurrent = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            string name = child.GetComponent<TextMesh>().text;

            if (levelsToComplete.DiamondAcquired(name))
            {
                _diamondsCurrent++;
                // Adds a diamond to a slot whose level was acquired after it was drawn; slots that
                // already have an anchor are skipped.
                if (child.transform.childCount == 0)
                {
                    CreateItem(child);
                }
            }
        }     
    }
    
    void OnLevelWasLoaded(int level)
    {
        // Refreshes the count and visibility after each scene load.
        if(level > -1)
            CheckLevel();
    }
}
