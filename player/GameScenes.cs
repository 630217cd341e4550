/*
 * Stands for the engine's scene files of the five game scenes (build indexes 2 to 6): the common
 * field, blocks, balls, paddle, texts and sounds, and what each scene adds to them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes {

	/// <summary>
	/// Builds one ball and returns it inactive. Every movement script is added disabled, so the
	/// ball stays still until other code enables one. Game calls this twice, and both balls get the
	/// same trail prefab and the same powerUps list object.
	/// </summary>
	static GameObject Ball(string name, bool small, GameObject paddle, GameObject trail, List<PowerUp> powerUps, int scene) {
		// The ball starts at y -4.1, which is 0.4 above the paddle's centre at -4.5. Its 0.3 size
		// matches the Catchable fruit.
		GameObject ball = Sized(Make(name, 0, -4.1f, null, "PlayerBall"), 0.3f, 0.3f, 0.3f);
		Rigidbody body = ball.AddComponent<Rigidbody>();
		// Only the Flappy scene (4) gives the ball a non-kinematic, falling rigidbody. In every
		// other scene the body is kinematic and has no gravity.
		body.isKinematic = scene != 4;
		body.useGravity = scene == 4;
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<MeshRenderer>().material = new Material(name);
		ball.AddComponent<ConstantForce>().force = new Vector3(0, 15, 0);
		ball.GetComponent<ConstantForce>().enabled = false;
		FreeMove free = ball.AddComponent<FreeMove>();
		free.smallBall = small;
		free.enabled = false;
		// Flappy gets a Glow object, a help text and BallFlappyMove. Every other scene gets
		// BallMove instead, so a ball never carries both movers.
		if(scene == 4) {
			Make("Glow", 0, -4.1f, ball.transform);
			Text("FlappyHelp", "Tap left, tap right", 0, -3, ball.transform);
			BallFlappyMove flappy = ball.AddComponent<BallFlappyMove>();
			flappy.moveForce = 50;
			flappy.touchRadius = 0.45f;
			flappy.enabled = false;
		} else {
			BallMove move = ball.AddComponent<BallMove>();
			move.Speed = 6;
			move.MaxSpeed = 9;
			move.MaxSpeedLimit = 14;
			move.acceleration = 1.5f;
			move.BallPaddleTurn = 200;
			move.maxSlowDownHeight = 1;
			move.trailOrigin = trail;
			move.enabled = false;
		}
		// Only the Enemies scene (6) adds a CutterBall, and it is left enabled, unlike the movers.
		if(scene == 6) {
			CutterBall cutter = ball.AddComponent<CutterBall>();
			cutter.touchRadius = 0.4f;
			cutter.deepOfCutMax = 2;
		}
		ball.AddComponent<PowerUpController>().powerUps = powerUps;
		ball.SetActive(false);
		return ball;
	}

	/// <summary>
	/// Builds one colour-theme object for a level letter. For "G" the materials are G0, G1, G2, the
	/// alt materials are "G alt0" and "G alt1", and the textures are "G wall" and "G paddle". The
	/// colours are stored in the order ball, light, text, and the light colour doubles as the
	/// background. All four themes get the same fruits list and the same diamond prefab.
	/// </summary>
	static GameObject LevelColor(string letter, Color ball, Color light, Color text, List<GameObject> fruits, GameObject diamond) {
		GameObject go = Make(letter);
		LevelColor colour = go.AddComponent<LevelColor>();
		colour.levelName = letter;
		for(int i = 0; i < 3; i++) colour.materials.Add(new Material(letter + i));
		for(int i = 0; i < 2; i++) colour.altMaterials.Add(new Material(letter + " alt" + i));
		colour.wallTextures.Add(new Texture2D(2, 2) { name = letter + " wall" });
		colour.wallTextures.Add(new Texture2D(2, 2) { name = letter + " paddle" });
		colour.colors.AddRange(new[] { ball, light, text });
		colour.backgroundColor = light;
		go.AddComponent<FruitList>().fruits = fruits;
		go.AddComponent<GemList>().gems.Add(diamond);
		return go;
	}

	static PowerUp PowerUp<T>(string message1, string message2, GameObject effect, string sound) where T : PowerUp, new() {
		T powerUp = ScriptableObject.CreateInstance<T>();
		powerUp.activatedMessage = message1;
		powerUp.activatedMessage2 = message2;
		powerUp.shotsMax = 3;
		powerUp.powerUpDuration = 10;
		powerUp.ballEffect = effect;
		powerUp.soundEffect = Clip(sound);
		return powerUp;
	}

	/// <summary>
	/// Makes a short particle effect of 0.3 seconds and returns it as a prefab. Game builds only
	/// one, "Sparks", and hands it to blocks and both power-ups.
	/// </summary>
	static GameObject Effect(string name) {
		GameObject go = Make(name);
		go.AddComponent<ParticleSystem>().duration = 0.3f;
		go.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		go.AddComponent<CFX_ShurikenThreadFix>();
		return Prefab(go);
	}

	// 2 Tutorial, 3 GameScene, 4 Flappy, 5 Golf, 6 Enemies.
	static void Game(int scene) {
		GameObject effect = Effect("Sparks");
		List<GameObject> fruits = Fruits();
		// The diamond is spun about y, made a prefab, and then given to all four level themes.
		GameObject diamond = Catchable("diamond", "DiamondAcquired");
		diamond.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 90, 0);
		Prefab(diamond);
		// This is the block template: 0.55 by 0.3 by 0.5, with a kinematic body and a 0.3-second
		// disappear animation. It holds a Touch child whose collider and BlockTouch both start
		// disabled.
		GameObject block = Sized(Make("Block"), 0.55f, 0.3f, 0.5f);
		block.AddComponent<Destroy>().gfx = effect;
		block.AddComponent<BoxCollider>();
		block.AddComponent<Rigidbody>().isKinematic = true;
		Animated(block, "BlockDisappear", 0.3f);
		block.AddComponent<MeshRenderer>().material = new Material("Block");
		GameObject touch = Make("Touch", 0, 0, block.transform);
		// Scale one, set after parenting, makes the Touch child exactly the block's size.
		touch.transform.localScale = Vector3.one;
		touch.AddComponent<BoxCollider>().enabled = false;
		touch.AddComponent<BlockTouch>().enabled = false;
		// This one prefab feeds both CreateLevel.blockClass and RandomWacky.BlockPrefab.
		Prefab(block);
		GameObject trail = Make("Trail");
		trail.AddComponent<TrailDestroy>();
		Prefab(trail);
		RowDestroy row = (RowDestroy)PowerUp<RowDestroy>("Row", "destroy!", effect, "rowDestroy");
		row.secondaryEffect = effect;
		// Fireball comes first and Row second. The same list object goes to both balls'
		// PowerUpControllers.
		List<PowerUp> powerUps = new List<PowerUp> { PowerUp<Fireball>("Fire", "ball!", effect, "fireball"), row };

		// The main camera carries Sound, with two block-hit clips, one bump clip and one ball-out
		// clip, plus an empty AudioSource and CameraScript.
		GameObject cam = MainCamera();
		Sound sound = cam.AddComponent<Sound>();
		sound.blockHitSounds.AddRange(new[] { Clip("blockHit1"), Clip("blockHit2") });
		sound.blockCollideSounds.Add(Clip("blockBump"));
		sound.ballOutSounds.Add(Clip("ballOut"));
		Audio(cam);
		cam.AddComponent<CameraScript>();

		// The back wall is 7 by 11 and stands at z 1, behind the field at depth Z. Its height
		// spans y -5.5 to 5.5.
		GameObject back = Sized(Make("BackWall", 0, 0), 7, 11, 0.1f);
		back.transform.position = new Vector3(0, 0, 1);
		back.AddComponent<MeshRenderer>().material = new Material("BackWall");
		// The side walls stand at x ±3.3 and the ceiling at y 5.2. Each of the three gets its own
		// AudioSource with the wallHit clip.
		GameObject left = Solid("LeftWall", -3.3f, 0, 0.4f, 11, "Wall");
		GameObject right = Solid("RightWall", 3.3f, 0, 0.4f, 11, "Wall");
		foreach(GameObject wall in new[] { left, right, Solid("Ceiling", 0, 5.2f, 7, 0.4f, "Wall") }) Audio(wall, Clip("wallHit"));
		GameObject paddle = Solid("Player paddle", 0, -4.5f, 1.2f, 0.25f, "Player");
		Audio(paddle, Clip("paddleHit"));
		PaddleMove paddleMove = paddle.AddComponent<PaddleMove>();
		paddleMove.moveArea = 2.7f;
		paddleMove.backWall = back;
		paddleMove.leftWall = left;
		paddleMove.rightWall = right;
		// This texture offset of 0.01 in x is set as it stands. The paddle's own code decides how
		// it is used.
		paddleMove.liikautaTekstuuria = new Vector2(0.01f, 0);

		GameObject colors = Make("Colors");
		DrawForColors draw = colors.AddComponent<DrawForColors>();
		// Themes are added in the order G, Y, P, B, the same order Logo uses for its Green,
		// Yellow, Purple and Blue diamonds.
		draw.colors.Add(LevelColor("G", new Color(0.2f, 0.8f, 0.2f), new Color(0.6f, 1, 0.6f), new Color(0, 0.4f, 0), fruits, diamond));
		draw.colors.Add(LevelColor("Y", new Color(0.9f, 0.8f, 0.1f), new Color(1, 1, 0.6f), new Color(0.5f, 0.4f, 0), fruits, diamond));
		draw.colors.Add(LevelColor("P", new Color(0.6f, 0.2f, 0.8f), new Color(0.9f, 0.7f, 1), new Color(0.3f, 0, 0.4f), fruits, diamond));
		// Blue is kept in draw.Blue and also appended last, so colors[3] and Blue are the same
		// object.
		draw.Blue = LevelColor("B", new Color(0.2f, 0.4f, 0.9f), new Color(0.7f, 0.8f, 1), new Color(0, 0.1f, 0.5f), fruits, diamond);
		draw.colors.Add(draw.Blue);
		// The themes are reparented under Colors, which becomes CreateLevel.levelColors.
		foreach(GameObject c in draw.colors) c.transform.parent = colors.transform;

		GameObject fruitLevel = Make("FruitLevelCounter", 0, 0, null, "FruitLevelCounter");
		// The fruit counter's list is the green theme object, which carries a FruitList.
		fruitLevel.AddComponent<FruitLevelCounter>().fruitList = draw.colors[0];
		GameObject timeControl = Make("TimeControl");
		timeControl.AddComponent<Animator>();
		TextMesh score = Text("Score", "0", -2, 4.6f, null, "HighScores");
		GameObject background = Make("Background");
		background.AddComponent<SpriteRenderer>();

		GameObject notes = Make("Notes", 0, 0, null, "Respawn");
		Text("Line2", "", 0, -0.5f, notes.transform);
		Text("Line1", "", 0, 0.5f, notes.transform);
		TextOutput output = notes.AddComponent<TextOutput>();
		// Only the Tutorial (2) fills in scene notes. In other scenes the TextOutput keeps
		// whatever defaults it has.
		if(scene == 2) {
			output.sceneNote1 = "Follow";
			output.sceneNote2 = "the finger";
		}

		// CreateLevel is given height 4, width 8, block health 30 and a creation probability of
		// 0.6. Its x offset of -0.089 is kept as it stands.
		GameObject blocks = Make("Blocks", -0.089f, 3.6f, null, "Blocks");
		CreateLevel level = blocks.AddComponent<CreateLevel>();
		level.height = 4;
		level.width = 8;
		level.blockClass.Add(block);
		level.blockHealth.Add(30);
		level.levelColors = colors;
		level.backWall = back;
		level.leftWall = left;
		level.rightWall = right;
		level.ballTrail = new Material("BallTrail");
		level.createProbability = 0.6f;
		level.backgroundImage = background.GetComponent<SpriteRenderer>();
		BlockCounter counter = blocks.AddComponent<BlockCounter>();
		counter.scoreCount = score;
		counter.fruitLevelClass = fruitLevel;
		counter.timeScale = timeControl;
		// specialLevel is true only in Golf (5).
		counter.specialLevel = scene == 5;
		blocks.AddComponent<Animator>();
		timeControl.AddComponent<TimeControl>().blocks = blocks;
		// WinningConditions must sit beside BlockCounter on Blocks, because it looks up
		// BlockCounter on its own object when the enemy count drops back to zero.
		if(scene == 6) blocks.AddComponent<WinningConditions>();

		FreeUserInput input = Make("FreeUserInput", 0, 0, null, "FreeUserInput").AddComponent<FreeUserInput>();
		input.PlayerPaddle = paddle;
		// Two balls are made: "PlayerBall", which has smallBall true, and "PlayerBallBigger",
		// which has it false.
		input.PlayerBall = Ball("PlayerBall", true, paddle, trail, powerUps, scene);
		input.PlayerBallBigger = Ball("PlayerBallBigger", false, paddle, trail, powerUps, scene);

		GameObject texts = Make("Texts", 0, 0, null, "Finish");
		TextsScript textsScript = texts.AddComponent<TextsScript>();
		textsScript.tekstit.Add(Text("Message1", "Touch", 0, 1, texts.transform));
		textsScript.tekstit.Add(Text("Message2", "the blocks!", 0, 0.3f, texts.transform));
		Animated(texts, "StartTextAnimation", 0.5f);
		// The Next button starts hidden, and ShowNextButton holds the reference to it.
		GameObject next = Button("NextButton", "Next", -2);
		next.SetActive(false);
		Make("ShowNext").AddComponent<ShowNextButton>().nextButton = next;

		GameObject sounds = Make("Sounds", 0, 0, null, "Sounds");
		Audio(sounds);
		// Enumerable.Range(1, 5) gives 1 to 5, so the clips are fruit1 to fruit5.
		sounds.AddComponent<SimpleSoundPlayer>().fruitSounds.AddRange(Enumerable.Range(1, 5).Select(i => Clip("fruit" + i)));
		sounds.AddComponent<CongratulationSounds>().congratulations = Clip("congratulations", 1.5f);
		GameObject music = Make("Music", 0, 0, null, "Music");
		Audio(music);
		SimpleMusicPlayer player = music.AddComponent<SimpleMusicPlayer>();
		// The clip lengths here are 2, 2 and 30 seconds.
		player.beginnging = Clip("opening", 2);
		player.gameEnd = Clip("gameEnd", 2);
		player.music = Clip("music", 30);
		// The two fade panels sit at y 5.5 and -5.5, the top and bottom edges of the 11-high back
		// wall.
		foreach(float y in new[] { 5.5f, -5.5f }) {
			GameObject panel = Make("FadePanel", 0, y, null, "FadePanel");
			panel.AddComponent<Animator>();
			panel.AddComponent<FadePanelScript>();
		}
		Text("FruitCount", "0", 2, -4.9f, null, "FruitCountUI").gameObject.AddComponent<FruitCountUI>();
		Make("BackCube", 0, 0, null, "BackCube");
		RandomWacky wacky = Make("RandomWacky", 0, 0, null, "RandomWacky").AddComponent<RandomWacky>();
		wacky.numberOfRandomElements = 1;
		wacky.BlockPrefab = block;
		wacky.BackWall = back;
		wacky.Blocks = blocks;
		wacky.SetTextsHere = notes;
		// The bottom trigger is 20 by 2 by 20 at y -9, well below the paddle. Anything that falls
		// that far enters it.
		GameObject bottom = Sized(Make("Bottom", 0, -9), 20, 2, 20);
		bottom.AddComponent<BoxCollider>().isTrigger = true;
		bottom.AddComponent<DestroyObjectOnTrigger>();
		Make("ExitApp").AddComponent<ExitApp>();
		GameObject particles = Make("Bubbles");
		particles.AddComponent<ParticleSystem>();
		Make("ParticleManager").AddComponent<ParticleManager>().particles = Prefab(particles).GetComponent<ParticleSystem>();
		// The invisible wall stands at y 4.6, 6.2 wide. That is 0.6 below the ceiling and at the
		// Score text's height.
		Solid("InvisibleWall", 0, 4.6f, 6.2f, 0.1f).AddComponent<InvisibleWall>();
		// The bumper at (-2.9, -2) refers only to the bigger ball.
		Solid("Bumper", -2.9f, -2, 0.3f, 0.3f).AddComponent<DelegateCollision>().PlayerBall = input.PlayerBallBigger;
		FruitCamera(fruits);

		if(scene == 2) {
			// Finger is 0.4 by 0.4 at y -5.6 and is a child of Hand. The Animator goes on Hand,
			// the parent.
			GameObject finger = Sized(Make("Finger", 0, -5.6f, Make("Hand").transform), 0.4f, 0.4f, 1);
			finger.transform.parent.gameObject.AddComponent<Animator>();
			finger.AddComponent<BoxCollider>();
			Audio(finger);
			finger.AddComponent<MoveFinger>();
			// The finger starts with 20 health.
			Health health = finger.AddComponent<Health>();
			health.health = 20;
			health.fingerHitSounds.Add(Clip("fingerHit"));
			health.fingerComeBack = Clip("fingerComeBack");
			GameObject tutorial = Make("TutorialSounds");
			Audio(tutorial, Clip("tutorial"));
			tutorial.AddComponent<TutorialSounds>();
		}
		if(scene == 5) {
			// Only Golf (5) gets the hole, at (0, 4.2), with the birdie clip.
			GameObject hole = Solid("Hole", 0, 4.2f, 0.6f, 0.3f);
			Audio(hole);
			hole.AddComponent<GolfHoleScript>().audioEffects.Add(Clip("birdie"));
		}
		if(scene == 6) {
			// Only Enemies (6) gets two enemies, at x -1 and 1 and y 0.3, with gravity off.
			foreach(float x in new[] { -1f, 1f }) {
				GameObject enemy = Solid("Enemy", x, 0.3f, 0.4f, 0.4f);
				enemy.AddComponent<Rigidbody>().useGravity = false;
				enemy.AddComponent<EnemyScript>();
			}
		}
	}

	// The fruit camera's corner of the world, far from the field: collected fruit icons on four
	// place holders, a floor for released fruit, and the mixer under its camera.
	static void FruitCamera(List<GameObject> fruits) {
		GameObject fruitCamera = Make("FruitCamera", 1000, 1000, null, "FruitCamera");
		// Make puts every object at depth Z, so the root is moved again here to get z 1000 as
		// well.
		fruitCamera.transform.position = new Vector3(1000, 1000, 1000);
		FruitCameraCreate create = fruitCamera.AddComponent<FruitCameraCreate>();
		for(int i = 0; i < 4; i++) {
			GameObject holder = Make("PlaceHolder" + i, 0, 0, fruitCamera.transform);
			// i % 2 picks x and i < 2 picks y, so holders 0 to 3 sit at (0,0), (8,0), (0,15) and
			// (8,15). For example, i = 3 gives (8, 15).
			holder.transform.localPosition = new Vector3(i % 2 == 0 ? 0 : 8, i < 2 ? 0 : 15, 0);
			holder.transform.localScale = Vector3.one * 0.01f;
			create.fruitPlaceHolders.Add(holder);
		}
		// Seven icons are made, one per name, and are added to showFruits as prefabs in FruitNames
		// order.
		foreach(string name in FruitNames) {
			GameObject icon = Sized(new GameObject(name, typeof(RectTransform)), 0.5f, 0.5f, 0.5f);
			icon.AddComponent<Rigidbody>().isKinematic = true;
			icon.AddComponent<BoxCollider>();
			icon.AddComponent<CollideAndStop>();
			create.showFruits.Add(Prefab(icon));
		}
		// The floor is set 2 units below the root, at y 998, and is 20 wide.
		Solid("Floor", 1000, 998, 20, 1).transform.position = new Vector3(1000, 998, 1000);
		GameObject smoothie = Make("FruitCam", 1000, 1000);
		smoothie.AddComponent<Camera>();
		GameObject mixer = Make("Mixer", 1000, 1000, smoothie.transform);
		// The mixer is a child of the fruit camera, and EnableSmoothie on that camera holds it.
		smoothie.AddComponent<EnableSmoothie>().SmoothieMixer = mixer;
		SmoothieSwipe swipe = mixer.AddComponent<SmoothieSwipe>();
		swipe.SmoothieRocket = Prefab(Make("Rocket"));
		GameObject bubbles = Make("MixerBubbles");
		bubbles.AddComponent<ParticleSystem>();
		swipe.bubbles = Prefab(bubbles).GetComponent<ParticleSystem>();
	}
}
