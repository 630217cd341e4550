/*
 * Builds a brick level whose right half mirrors its left half. Awake picks a random colour set,
 * takes the block spacing from the first prefab and draws a random left-half mask. Start clones
 * two blocks for each set cell as children of this object, may mark one child as a diamond block,
 * and then paints walls, ball, trail, paddle and UI in the chosen colours. The mask is drawn once
 * in Awake from height, width and createProbability, so those values must be set before then.
 */
using UnityEngine;
using System.Collections.Generic;
public class CreateLevel : MonoBehaviour {
	//Mapille
	public int height, width;
	public List<GameObject> blockClass;
	public List<float> blockHealth;
	
	//Muotoillu
	float marginal, blockWidth;
	private bool[,] symmetry;
	public GameObject levelColors;
	private GameObject arvottuColorObject;
	private LevelColor arvottu;
	int blockAmount, blockNumber;
	
	public GameObject backWall, rightWall, leftWall;
	public Material ballTrail;
	
	public float createProbability;
	public bool speci;
	public List<GameObject> uiText;
	
	GameObject backCube;
	GameObject player;
	public List<GameObject> fadePanels;
	public SpriteRenderer backgroundImage;
	
	// Use this for initialization
	void Awake () {
		arvottuColorObject = levelColors.GetComponent<DrawForColors>().DrawForColor();
		arvottu = arvottuColorObject.GetComponent<LevelColor>();
		blockWidth = blockClass[0].transform.localScale.x;
		// The negative marginal pulls neighbouring blocks closer together, so cells are 1 +
		// marginal apart. With blockWidth 1 that gives a spacing of 0.305.
		marginal = -blockWidth * 0.695f;
		backCube = GameObject.FindGameObjectWithTag("BackCube");
		player = GameObject.FindGameObjectWithTag("Player");
		// Each true cell counts once here, and the total is then doubled for its mirror copy.
		symmetry = VerticallMirroring();
	}
	
	void Start(){
		uiText.Add(GameObject.FindWithTag("HighScores"));
		// blockAmount already holds the doubled count from Awake, so the screen gets the final
		// number of blocks before any block exists.
		SendMessage("SetScreenLevelName", blockAmount);
		InstantiateLevel();
	}
	
	public LevelColor GetArvottu(){
		return arvottu;
	}
	
	bool CreateOrNot(float probability){
		// A probability of 1 always creates a cell, because the float range includes 1.0; a
		// probability of 0 still creates one when the draw is exactly 0.
		return (Random.Range(0.0f, 1.0f) <= probability);
	}
	
	public void SetCreateProbability(float probability){
		// Values outside (0, 1] are ignored. Because the mask is built in Awake, a later call only
		// matters if the mask is drawn again.
		if(probability > 0 && probability <= 1){
			createProbability = probability;
		}
	}
	
	//Vasemmalle symmetrinen.
	public bool[,] VerticallMirroring(){
		// Only the left half is stored. With width 7, columns 0 to 2 are drawn and mirrored to
		// columns 6 to 4, so middle column 3 stays empty.
		bool[,] genLevel = new bool[height, width/2];
		
		for(int i=0; i<width/2; i++){
			for(int j=0; j<height; j++){
				if(CreateOrNot(createProbability)){
					genLevel[j, i] = true;
					blockAmount++;
				}
			}
		}
		
		blockAmount = blockAmount * 2;
				
		return genLevel;
	}
	
	void InstantiateLevel(){ 
			BlockCounter counter = GetComponent<BlockCounter>();
			counter.SetLevelName(arvottu.levelName);
		
			// This is the offset that centres the grid on this object. Height 6 gives 2.5, and it
			// is used for both axes.
			float valienMaara = ((float)height/2) - 0.5f;
			
			for(int i=0; i<width/2; i++){
				for(int j=0; j<height; j++){
					// The modulo keeps the lookup in bounds if height or width changed after Awake
					// built the mask.
					if(symmetry[j%symmetry.GetLength(0), i%symmetry.GetLength(1)])
					{	
						// About 70% of the drawn cells use the main palette and the rest use the
						// alternate one.
						List<Material> materials = CreateOrNot(0.7f) ? arvottu.materials : arvottu.altMaterials;
						// The integer range excludes both index 0 and Count, so each palette needs
						// at least two entries.
						Material arvottuMateriaali = materials[Random.Range(1,materials.Count)];
						createBlock (i, j, valienMaara, arvottuMateriaali);
						// The mirror block gets the same material, so both halves match in colour.
						createBlock (width - 1 - i, j, valienMaara, arvottuMateriaali);	
					}
				}
			}
			
		if(GameObject.FindWithTag("LevelsToComplete").GetComponent<LevelsToComplete>().ExistsDiamond(counter.fullLevelName)){
			// Any child can be picked, and every child must carry a Destroy component.
			int diamondIndex = Random.Range(0, transform.childCount);
			transform.GetChild(diamondIndex).GetComponent<Destroy>().diamondBlock = true;
		}
		SetColors(arvottu);	}
								
	void SetColors(LevelColor lColor){

		backWall.renderer.material.SetTexture("_MainTex", lColor.wallTextures[0]);
		leftWall.renderer.material.SetTexture("_MainTex", lColor.wallTextures[0]);
		rightWall.renderer.material.SetTexture("_MainTex", lColor.wallTextures[0]);
		ballTrail.SetColor("_TintColor", lColor.colors[1]);
		
		GameObject fruitCanvas = GameObject.FindWithTag("FruitCanvas");
		// The ghost and level images are found by child order 2 and 3 under the canvas, so
		// reordering that canvas changes which image gets which colour.
		GameObject ghostLevel = fruitCanvas.transform.GetChild(2).gameObject;
		GameObject levelText = fruitCanvas.transform.GetChild(3).gameObject;
		
		// Each image keeps its own alpha: this colour takes levelText's alpha and is applied to
		// levelText, and the next colour does the same for ghostLevel. The colour set needs at
		// least three colours and two wall textures.
		Color newGhostColor = new Color(
			lColor.colors[1].r, 
			lColor.colors[1].g, 
			lColor.colors[1].b,
			levelText.GetComponent<UnityEngine.UI.Image>().color.a
		);
		
		Color newLevelColor = new Color(
			lColor.colors[2].r, 
			lColor.colors[2].g, 
			lColor.colors[2].b,
			ghostLevel.GetComponent<UnityEngine.UI.Image>().color.a
		);
		
		levelText.GetComponent<UnityEngine.UI.Image>().color = newGhostColor;
		ghostLevel.GetComponent<UnityEngine.UI.Image>().color = newLevelColor;
		
		if(lColor.background != null)
			backgroundImage.sprite = lColor.background;
		backgroundImage.color = lColor.backgroundColor;	
		 
		GameObject.FindGameObjectWithTag("PlayerBall").renderer.material.color = lColor.colors[0];
		
		foreach(GameObject text in uiText)
			text.GetComponent<TextMesh>().color = lColor.colors[2];
			
		player.renderer.material.SetTexture("_MainTex", lColor.wallTextures[1]);
	}
	
	public void SetHeightWidth(int height, int width){
		// A zero or negative value leaves both dimensions unchanged.
		if(height > 0 && width > 0){
			this.height = height;
			this.width = width;
		}
	}
	
	void createBlock(int i, int j, float valienMaara, Material material){ //Aika vanha tapa testattu, mutta muuan tavoin käytetty. Koordinaatiston muutos.
		GameObject block;
		int genIndex = 0;
		
		if(blockClass.Count > 1)
		{
			// When more than one prefab exists, about 30% of blocks use the second prefab; any
			// prefab after the second is never used.
			genIndex = CreateOrNot(0.3f) ? 1 : 0;
			block = GameObject.Instantiate(blockClass[genIndex]) as GameObject;
		}
		else
			block = GameObject.Instantiate(blockClass[0]) as GameObject;
		// The offset is i·(1 + marginal) − valienMaara·(1 − marginal). With blockWidth 1 and
		// height 6, i 0 lands at −4.2375 and i 1 at −3.9325.
		block.transform.position = new Vector3(transform.position.x+(i - valienMaara*-marginal - valienMaara) + i*marginal,transform.position.y+(j - valienMaara*-marginal - valienMaara) + j*marginal, -3.510119f);
		block.transform.rotation = Quaternion.identity;
		Destroy destroy = block.GetComponent<Destroy>();
		destroy.blockNumber = blockNumber;
		destroy.gridX = i;
		destroy.gridY = j;
		// blockHealth is indexed like blockClass, so it needs an entry for each prefab index used.
		destroy.healthPoints = blockHealth[genIndex];
		block.transform.parent = transform;
		block.renderer.material = material;
		// The number rises by one for each block, so blocks are numbered in creation order.
		blockNumber++;
		}
	
	public void SetBlue()
	{
		// This replaces the random pick from Awake. It must run before Start, where the blocks and
		// colours read arvottu.
		arvottuColorObject = levelColors.GetComponent<DrawForColors>().GetBlue();
		arvottu = arvottuColorObject.GetComponent<LevelColor>();
	}
	
	public GameObject GetLevelColorObject(){
			return arvottuColorObject;
		}
		
	public LevelColor GetLevelColor(){
			return arvottu;
		}
		
	public string GetLevelColorString(){
			return arvottu.levelName;
		}
}
