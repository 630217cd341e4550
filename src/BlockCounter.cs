/*
 * Keeps the tally for one level: blocks left, fruit and other catchables still falling, and the
 * score. Block hits are multiplied by the block combo and catches by a separate catch combo, and
 * paddle hits reset both. A level ends when no blocks and no catchables remain, on a
 * WinningConditions win or a special-level call, when the ball escapes upward or sideways, or with
 * the ball lost below the field. Every ending fades the panels, writes fruit, level and world
 * counters to PlayerPrefs and the score with ES2, then loads a randomly chosen scene. Awake must
 * build the fruit dictionaries before Start wires up the scene objects the counting methods use.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BlockCounter : MonoBehaviour
{

	GameObject playerBall;


	// Muuttujat
	private int blockAmount;
	/// <summary>
	/// Block count the level was built with; SetScreenLevelName sets it and it forms the key of the
	/// completion counter.
	/// </summary>
	private int blockAmountMax;
	private int comboCount;
	private int fruitCatchCombo; // Hedelmien kiinniottojen combo
	/// <summary>
	/// Raised by AddCatchable and lowered on every catch, diamond or DecreaseFruitInTheAir(bool)
	/// call; completion needs it at zero or below.
	/// </summary>
	private int catchablesInTheAir = 0;
	private int playerCurrentScore;
	private bool blockTouchEnabled = false;
	private bool levelCompleted;
	
	private string partialLevelName; // Palikkamäärän tallentaminen
	private string _fullLevelName; // Levyn nimi ja palikkamäärä yhdistettynä
	public bool specialLevel;
	
	// Dictionaryt
	private Dictionary<string, int> fruitCounterCurrent;
	private Dictionary<string, int> fruitCounterOverall;
	
	// TextMeshit 
	public TextMesh scoreCount;
	private TextMesh highScoreCount;
	private HighScoreList highScoreList;
	public GameObject fruitLevelClass;

	// Classit
	private FruitCountUI fruitCountUI;
	private FruitLevelCounter fruitLevel;
	private SimpleSoundPlayer simpleSound;
	private List<GameObject> fadePanels;

	public GameObject timeScale;
	public GameObject touchLight;
	private Animator timeControl;
	
	// Random wacky
	
	private RandomWacky randomWacky;

	private bool nextWorld;
	private GameObject currentBlock;
	private bool arvottu;
	private bool diamondAcquired;

	public string fullLevelName {
		get {
			return _fullLevelName;
		}
	}


	/// Alkuarvot
	void Awake()
	{
		fruitLevel = fruitLevelClass.GetComponent<FruitLevelCounter>();
		InitializeFruitCounter();

	}
	void Start(){
		randomWacky = GameObject.FindGameObjectWithTag("RandomWacky").GetComponent<RandomWacky>();
		// playerBall is read in every LateUpdate, so the FreeUserInput object must already hold
		// its ball when Start runs.
		playerBall = GameObject.FindWithTag("FreeUserInput").GetComponent<FreeUserInput>().currentBall;
		timeControl = timeScale.GetComponent<Animator>();
		// highScoreCount has to be found before InitializeScoreCounter, which takes highScoreList
		// from the same object.
		highScoreCount = FindObjectOfType<HighScoreList>().GetComponent<TextMesh>();
		fruitCountUI = GameObject.FindWithTag("FruitCountUI").GetComponent<FruitCountUI>();
		InitializeFadePanels();
		InitializeLevelCounter();
		InitializeScoreCounter();
		// InitializeLevelCounter reads firstRun before the block below sets it to 1, so the level
		// counters are zeroed only on the very first run.
		InitializePlayerPrefs();
		
		if(PlayerPrefs.GetInt("firstRun") == 0){
			GameObject.FindWithTag("Music").GetComponent<SimpleMusicPlayer>().FirstRun();
			PlayerPrefs.SetInt("firstRun", 1); // Jotta tätä koodiosaa ajetaan vain kerran
			PlayerPrefs.SetInt("Switch", 0);
			SetText("Welcome!", "Tap tap!", 10);
		}
		GameObject.FindWithTag("LevelsToComplete").SendMessage("CheckLevel");

		simpleSound = GameObject.FindWithTag("Sounds").GetComponent<SimpleSoundPlayer>();
	
	}
	private void InitializePlayerPrefs(){
		PlayerPrefs.SetInt("ballOut", 0);
	}
	private void InitializeFadePanels(){
		fadePanels = new List<GameObject>();
		GameObject[] panels = GameObject.FindGameObjectsWithTag("FadePanel");
		if(panels.Length > 0){
			for(int i = 0; i < panels.Length; i++){
			fadePanels.Add(panels[i]);
			}
		} else{
			Debug.Log("No panels found");
		}
	}
	private void InitializeFruitCounter(){ // Luo dictionaryt
		fruitCounterCurrent = new Dictionary<string, int>();
		fruitCounterOverall = new Dictionary<string, int>();
		
		// Overall totals come from PlayerPrefs under the bare fruit name. Only these seven names
		// exist as keys, so catching any other fruitName makes the indexer throw.
		fruitCounterOverall.Add("banana", PlayerPrefs.GetInt("banana", 0));
		fruitCounterOverall.Add("eggplant", PlayerPrefs.GetInt("eggplant", 0));
		fruitCounterOverall.Add("kiwi", PlayerPrefs.GetInt("kiwi", 0));
		fruitCounterOverall.Add("orange", PlayerPrefs.GetInt("orange", 0));
		fruitCounterOverall.Add("pineapple", PlayerPrefs.GetInt("pineapple", 0));
		fruitCounterOverall.Add("watermelon", PlayerPrefs.GetInt("watermelon", 0));
		fruitCounterOverall.Add("apple", PlayerPrefs.GetInt("apple", 0));

		fruitCounterCurrent.Add("banana", 0);
		fruitCounterCurrent.Add("eggplant", 0);
		fruitCounterCurrent.Add("kiwi", 0);
		fruitCounterCurrent.Add("orange", 0);
		fruitCounterCurrent.Add("pineapple", 0);
		fruitCounterCurrent.Add("watermelon", 0);
		fruitCounterCurrent.Add("apple", 0);
	}
	private void InitializeLevelCounter()
	{
		int firstRun = PlayerPrefs.GetInt("firstRun");
		// Cleared at each level start and set by SetLevelCompleted; CheckGameOver treats a lost
		// ball as game over only while it is 0.
		PlayerPrefs.SetInt("missionAccomplished", 0);
		
		if(firstRun == 0){
			Debug.Log("Alustetaan kenttälaskuri");
			foreach(LevelColor lc in GetComponent<CreateLevel>().levelColors.GetComponent<DrawForColors>().GetColors()){
				for(int i = 0; i < 32; i+=2){ // Joka kentän nimelle
					PlayerPrefs.SetInt(lc.levelName + i, 0); // Alustetaan kenttälaskuri
				}
			}
		}
	}
	
	
	private void InitializeScoreCounter()
	{
		 highScoreList = highScoreCount.GetComponent<HighScoreList>();
		
		if(ES2.Exists("playerCurrentScore")){
			playerCurrentScore = ES2.Load<int>("playerCurrentScore");
			scoreCount.text = "" + playerCurrentScore;
			// Each load with a saved score above zero adds 0.1 to getsHarder, so five levels in a
			// row after a reset bring it to about 0.5; a saved score of 0 resets it.
			if(playerCurrentScore > 0){
				PlayerPrefs.SetFloat("getsHarder", PlayerPrefs.GetFloat("getsHarder", 0f) + 0.1f); // Vaikeutetaan peliä
			} else{
				PlayerPrefs.SetFloat("getsHarder", 0f);
			}
		}
		
		highScoreCount.text = "HI " + highScoreList.GetHighestScore();
	}
	// Palikoiden laskua
	
	public int FruitsCatchedOverall(){
		int result = 0;
		foreach(KeyValuePair<string, int> fruitCount in fruitCounterOverall){
			result += fruitCount.Value;
		}
		return result;
	}

	public void SetLevelName(string levelName){
		partialLevelName = levelName;
	}
	
	public void AddCatchable(){
		catchablesInTheAir++;
	}
	
	public void DecreaseFruitInTheAir(bool decrease){
		catchablesInTheAir--;
		CheckIfComplete();
	}
	public void DecreaseFruitInTheAir(Catchable catchable){
		string fruitName = catchable.fruitName;
		fruitLevel.AddBits(fruitName); // Lisätään bittejä, jotta niitä saa tasolle

		// The combo is raised before scoring, so the first catch after a paddle hit scores 100 × 1
		// and the third scores 100 × 3.
		fruitCounterCurrent[fruitName]++;
		fruitCounterOverall[fruitName]++; // Lisätään se kokonaismäärään
		fruitCountUI.AddFruitUI();
		GameObject.FindWithTag("FruitCamera").GetComponent<FruitCameraCreate>().CreateFruit(fruitName, true);
		fruitCatchCombo++; // Lisätään myös comboa
		AddScores(100, fruitCatchCombo);

		simpleSound.PlayFruitCatch(fruitCatchCombo);

		catchablesInTheAir--;
		CheckIfComplete();
	}

	public void DiamondAcquired(){
		// The bool overload adds a flat 5000 whatever the combo.
		AddScores(5000, false); // Ilman comboa
		catchablesInTheAir--;
		GameObject.FindWithTag("LevelsToComplete").GetComponent<LevelsToComplete>().AddDiamondAcquired(_fullLevelName);
		GameObject.FindWithTag("Finish").GetComponent<TextsScript>().ShowMessage("Diamond", "acquired!");
		CheckIfComplete();
	}

	public void CheckIfComplete(){
		if(blockAmount <= 0 &&  catchablesInTheAir <= 0 && !specialLevel){ // Kaikki palikat osuttu ja hedelmät kerätty
			StartCoroutine(LevelCompleted());
		}
		// A WinningConditions component on this object turns all remaining blocks into fruit once
		// its win flag is set.
		if(GetComponent<WinningConditions>() != null){
			if(GetComponent<WinningConditions>().win){
				TurnAllBlocksToFruits();
			}
		}
	}
	public int GetFruitsAmount(){
		return catchablesInTheAir;
	}
	// Palikoiden laskua loppuu

	public void AddBlock(){
		blockAmount++;
	}

	public void AddCombo(){
		comboCount++;
	}

	public void DecreaseBlock()
	{
		blockAmount--;
		// Each block scores 50 × comboCount: with comboCount 3 it gives 150, and right after a
		// paddle reset it gives 0 until AddCombo is called.
		AddScores(50, true);
		// Fires once per level when four or fewer blocks remain, broadcasting SwitchBlockTouch to
		// this object and its children.
		if(blockAmount <= 4 && !blockTouchEnabled){
			BroadcastMessage("SwitchBlockTouch", true);
			GameObject.FindWithTag("Finish").SendMessage("EnableDefaultText");
			blockTouchEnabled = true;
		}
		if(blockAmount <= 0){
			SetLevelCompleted();
		}
		CheckIfComplete();
	}
	
	public void AddScores(int amount, bool comboActive)
	{
		if(comboActive){
			playerCurrentScore = playerCurrentScore + (amount * comboCount);
		} 
		else{
			playerCurrentScore = playerCurrentScore + amount;
		}
	}	

	private void AddScores(int amount, int comboCount){
		playerCurrentScore = playerCurrentScore + (amount * comboCount);
	}

	public int GetComboCount()
	{
		return comboCount;
	}

	public void ResetCombo()
	{
		comboCount = 0;
		fruitCatchCombo = 0;
	}
	
	

	/// <summary>
	/// Runs when the ball falls below the field. It hides the ball and flags ballOut so
	/// CheckGameOver treats the level as lost unless it was cleared. The panels fade after 0.5 s,
	/// and saving and loading follow 1 s later.
	/// </summary>
	private IEnumerator BallOut()
	{
		playerBall.SetActive(false);
		PlayerPrefs.SetInt("ballOut", 1);
		Camera.main.GetComponent<Sound>().PlayBallOutSound();

		yield return new WaitForSeconds(0.5f);
		
		ActivateFadePanels();
		SetTextsOff();
		

		yield return new WaitForSeconds(1.0f);
		SaveNLoad();
	}

	private IEnumerator LevelCompleted()
	{
		LotRandomScene();

		GameObject sounds = GameObject.FindWithTag("Sounds");
		if(sounds.GetComponent<CongratulationSounds>() != null){
			sounds.GetComponent<CongratulationSounds>().Congratulate();
		}
		

		yield return new WaitForSeconds(0.5f);

		ActivateFadePanels();
		SetTextsOff();
		
		yield return new WaitForSeconds(1.0f);
		SaveNLoad();
	}
	private void LotRandomScene(){
		// Integer Random.Range excludes its upper bound, so this gives build index 3 to 6, or 2 to
		// 6 while FingerSeen is still 0; MoveFinger sets FingerSeen to 1.
		int randomScene = UnityEngine.Random.Range(3, 7);
		if(PlayerPrefs.GetInt("FingerSeen") == 0){ // Servaimen esittelyscene mukaan, jos sitä ei ole vielä nähty
			randomScene = UnityEngine.Random.Range(2, 7);
		}
		PlayerPrefs.SetInt("randomScene", randomScene);
	}
	
	public void LevelCompleted(string victoryAnnouncement){ // Specialille
		// Clearing specialLevel first lets CheckIfComplete, here and on later decrements, end the
		// level normally.
		specialLevel = false;
		
		CheckIfComplete();
		TurnAllBlocksToFruits();
		
	}
	private void TurnAllBlocksToFruits(){
		int palikkoja = transform.childCount;
		// Each block's removal starts 0.07 s after the previous one, so the tenth block starts at
		// 0.63 s.
		float delayer = 0.0f;
		for(int i = 0; i < palikkoja; i++){ // Muutetaan palikat hedelmiksi
			if(gameObject.activeSelf){
				StartCoroutine(transform.GetChild(i).GetComponent<Destroy>().DeleteBlockDelayed(delayer));
				delayer += 0.07f;
			}
		}
	}
	
	public void TurnBlocksToFruits(Destroy[] blocks){
		float delayer = 0.0f;
		for(int i = 0; i < blocks.Length; i++){
			if(blocks[i] != null){ // Voi muuten bugittaa
				StartCoroutine(blocks[i].DeleteBlockDelayed(delayer));
				delayer += 0.07f;
			}
		}
	}
	
	
	
	private void SaveNLoad () // Not so atomic save
	{
		foreach(KeyValuePair<string, int> kv in fruitCounterCurrent){
			PlayerPrefs.SetInt(kv.Key + "C", kv.Value); // Lisätään C, jotta nämä voidaan erottaa toisistaan
		}
		foreach(KeyValuePair<string, int> kv in fruitCounterOverall){ // Kokonaismäärät
			PlayerPrefs.SetInt(kv.Key, kv.Value);
		}
		foreach(string fruitString in fruitLevel.fruitList.GetComponent<FruitList>().GetFruitsString()){
			PlayerPrefs.SetInt(fruitString + "Level", fruitLevel.GetLevel(fruitString));
			PlayerPrefs.SetInt(fruitString + "Bits", fruitLevel.GetBits(fruitString));
		}

		// SetLevelCompleted also adds 1 to worldCursor, so a cleared level advances it by two and
		// a lost or escaped ball by one.
		PlayerPrefs.SetInt("worldCursor", PlayerPrefs.GetInt("worldCursor", 1) + 1);
		int currentWorld = PlayerPrefs.GetInt("world");
		// Once the cursor reaches 5, PrepareSmall is set to 1 only if the current world is named
		// Sailing.
		if(PlayerPrefs.GetInt("worldCursor") >= 5){
			if(randomWacky.GetWorldName(currentWorld) == "Sailing"){
				PlayerPrefs.SetInt("PrepareSmall", 1);
			} else {
				PlayerPrefs.SetInt("PrepareSmall", 0);
			}
		}
		
		LoadTheLevel();
		PlayerPrefs.Save();//SAVING
		
	}
	
	
	private void ActivateFadePanels(){ 
		foreach(GameObject fadePanel in fadePanels){
			if(fadePanel != null){ // Exceptionin välttäminen
				fadePanel.GetComponent<Animator>().SetBool("fadeOn", true);
			}
		}
	}
	
	

	private void LoadTheLevel()
	{
		randomWacky.resetDefaultSettings();
		
		CheckGameOver();
		Application.LoadLevel(PlayerPrefs.GetInt("randomScene", 2));
	}
	private void LoadTheLevel(string level){ // Specialille
		randomWacky.resetDefaultSettings();
		CheckGameOver();
		Application.LoadLevel(level);
	}

	private void CheckGameOver()
	{
		// It is game over only when the ball fell and the level was not cleared. Difficulty and
		// streak reset, the score goes to the high-score list and a fresh scene is drawn.
		if(PlayerPrefs.GetInt("ballOut") == 1 && PlayerPrefs.GetInt("missionAccomplished") == 0){
			PlayerPrefs.SetFloat("getsHarder", 0.0f); // Vaikeus palaa normaaliksi uudesta yrityksestä
			PlayerPrefs.SetInt("levelsInARow", 0);
			PlayerPrefs.SetInt("justGameOver", 1);
			PlayerPrefs.SetInt("ballOut", 0);
			highScoreList.AddNewHighScore("player", playerCurrentScore);
			LotRandomScene();
		}
		// justGameOver stays 1 until a later SetLevelCompleted clears it, so the saved score is 0
		// and the next InitializeScoreCounter resets getsHarder.
		if(PlayerPrefs.GetInt("justGameOver") == 1){
			playerCurrentScore = 0;
		}
		ES2.Save<int>(playerCurrentScore, "playerCurrentScore");
	}

	private void SetLevelCompleted()
	{
		if(!levelCompleted){ // Estetään useampi kerta per pelitaso
			// Counts clears per level under the level name followed by its block count, such as
			// the name plus 12 for a 12-block level.
			PlayerPrefs.SetInt(partialLevelName + blockAmountMax, PlayerPrefs.GetInt(partialLevelName + blockAmountMax)+1);
			PlayerPrefs.SetInt("missionAccomplished", 1);
			PlayerPrefs.SetInt("levelsInARow", PlayerPrefs.GetInt("levelsInARow", 0) + 1);
			PlayerPrefs.SetInt("worldCursor", PlayerPrefs.GetInt("worldCursor", 1) + 1);
			PlayerPrefs.SetInt("justGameOver", 0);
		}
		levelCompleted = true;
		
	}
	
	private void SetTextsOff(){
		GameObject[] texts = GameObject.FindGameObjectsWithTag("Finish");
		foreach(GameObject text in texts){
			text.SetActive(false);
		}
	}
	private void SetText(string text1, string text2, int priority){
		foreach(GameObject text in GameObject.FindGameObjectsWithTag("Respawn")){
			if(text.GetComponent<TextOutput>() != null){
				text.GetComponent<TextOutput>().SetText(text1, text2, priority);
			}
		}
	}
	private void SetText(string text1, string text2, int priority, bool diamondLevel){
		foreach(GameObject text in GameObject.FindGameObjectsWithTag("Respawn")){
			if(text.GetComponent<TextOutput>() != null){
				text.GetComponent<TextOutput>().SetText(text1, text2, priority);
				text.GetComponent<TextOutput>().SetDiamond();
			}
		}
	}
	
	public void SetScreenLevelName(int blocks){ // CreateLevel -luokasta kysytään levyn väri
		// The full level name is the colour string from CreateLevel followed by the block count,
		// and the diamond lookup uses the same string.
		_fullLevelName = GetComponent<CreateLevel>().GetLevelColorString() + blocks;
		if(GameObject.FindWithTag("LevelsToComplete").GetComponent<LevelsToComplete>().ExistsDiamond(_fullLevelName)){
			SetText("Diamond", "Level!", 3, true);
		}
		blockAmountMax = blocks;
	}
	public void SetArvottu(){
		arvottu = false;
	}
	
	// Update is called once per frame
	private void LateUpdate()
	{
		// A fall below -6.8 counts as a lost ball unless the level was already cleared. Both endings
		// hide the ball, so each starts once.
		if(playerBall.activeSelf && playerBall.transform.position.y <= -6.8 && !levelCompleted)
			StartCoroutine(BallOut());
		
		// Leaving above y 10 or beyond x ±6 ends the level as if it were cleared, but without
		// SetLevelCompleted, and only while no ball-out is in progress.
		if(playerBall.activeSelf && (playerBall.transform.position.y >= 10 || playerBall.transform.position.x < -6 || playerBall.transform.position.x > 6)){ // Pallo karkasi ylös tai sivulle
			if(PlayerPrefs.GetInt("ballOut") == 0){
				playerBall.SetActive(false);
				StartCoroutine(LevelCompleted());
			}
		}
		scoreCount.text = "" + playerCurrentScore;
	}
}
