// Level 2, a run: the falling Main Camera (CameraDown), the player (CharacterControl) with its rigidbody, body
// colliders and body parts, the PlatformControl ring, the hazards of the three stages (GodHand, Bean, Boat and
// its cannon balls), the rank traps, health bar, buff icons, costumes, scenery, sky and the in-run menus
// (TouchControl). The game world is around x = 0; the menus sit in front of the touch camera at x = 100.
using UnityEngine;

public static class Level2
{
	/// <summary>
	/// Eleven platform types. The platform table in Platforms is built three times this size, so it
	/// holds 33 textures and 33 collide heights, and PlatformControl gets 11 as platformTypeMax.
	/// </summary>
	const int PlatformTypes = 11;

	/// <summary>
	/// The build order matters because later helpers read what earlier ones made. Player needs the
	/// costume object. Platforms reads the player's CharacterControl.playerLeg. Hazards walks the
	/// PlatformCollide under down.platformBase, so Platforms must run first. Menus takes the sky's
	/// object, so Sky runs before it.
	/// </summary>
	public static void Build ()
	{
		Levels.Common();
		Levels.Ads(true);
		// This touch camera stands at x = 100, as in Level 0, and every menu and HUD object below
		// is placed around that x.
		Camera ui = Scene.TouchCamera("cameraObj", new Vector3(100f, 0f, 0f));
		GameObject digits = Scene.Obj("digitTextures");
		// The digit art is handed to CharacterControl (coinTextureObj), to CameraDown (coin and
		// distance textures) and to the pause menu's score panel.
		Levels.Digits(digits);

		// The main camera falls; a fixed camera of the same view gives the scripts the screen's width.
		GameObject camObj = Scene.Obj("Main Camera");
		// Unity's Camera.main looks up the camera by the MainCamera tag, so only this falling
		// camera carries it.
		camObj.tag = "MainCamera";
		camObj.transform.position = new Vector3(0f, 0f, -10f);
		Camera main = camObj.AddComponent<Camera>();
		main.orthographicSize = 10f;
		GameObject guiObj = Scene.Obj("GuiCameraObj");
		guiObj.transform.position = new Vector3(0f, 0f, -10f);
		Camera gui = guiObj.AddComponent<Camera>();
		gui.orthographicSize = 10f;
		// The disabled camera keeps the same position and size as the main one. It does not follow
		// it, so its view stays fixed while the main camera falls.
		gui.enabled = false;
		CameraDown down = camObj.AddComponent<CameraDown>();
		ShakePosition shake = camObj.AddComponent<ShakePosition>();
		shake.shakeX = true;
		// Only the x shake is switched on, with offsets between -0.3 and 0.3.
		shake.potRangeX = new Vector2(-0.3f, 0.3f);

		// The shared sound object: the scripts pick their sounds by index (0-31) and the music by stage.
		GameObject sound = Scene.Sound("sound", 32);
		AudioVolume volume = sound.AddComponent<AudioVolume>();
		volume.cameraObj = main;
		volume.BGMusic = new GameObject[3];
		// Three music objects, indexed 0 to 2 like the stages elsewhere in this level
		// (unlockStageScore, the scenery groups and the hazards). Each has a single looping
		// AudioSource.
		for (int i = 0; i < 3; i++) {
			volume.BGMusic[i] = Scene.Obj("BGMusic" + i);
			volume.BGMusic[i].AddComponent<AudioSource>().loop = true;
		}

		// The costume object is made before the player because Player dresses its model through
		// this Costume_Control.
		GameObject costume = Scene.Obj("CostumeScript");
		costume.AddComponent<Costume_Control>();
		// The player's CharacterControl comes back through the out parameter. The health bar, buff
		// icons, rank traps and hazards that follow are linked to it.
		GameObject player = Player(main, sound, costume, digits, out CharacterControl character);

		HealthControl health = Scene.Obj("healthBar").AddComponent<HealthControl>();
		// The health bar stands on the HUD at x = 100, near the top of the touch camera's view.
		health.transform.position = new Vector3(100f, 4.6f, 0f);
		health.sound = sound;
		health.blood = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			health.blood[i] = Scene.Obj("blood" + i, health.gameObject);
			// Five blood pips 0.4 apart, at local x 0, 0.4, 0.8, 1.2 and 1.6. Each has its own
			// three-texture table.
			health.blood[i].transform.localPosition = new Vector3(i * 0.4f, 0f, 0f);
			health.blood[i].AddComponent<SpriteRenderer>();
			health.blood[i].AddComponent<TextureSize>().texture = Scene.Textures("blood", 3);
		}
		health.healthChangeSpeed = 10f;
		health.shakeRange = 0.2f;
		health.shakeSpeed = 0.05f;
		health.shakeCountMax = 2;
		health.waringBlood = 1;
		// The character reaches the health bar through this field, and CameraDown gets the same
		// object at down.healthBar.
		character.healthBar = health.gameObject;

		EffLink buffs = Scene.Obj("BuffObj").AddComponent<EffLink>();
		buffs.target = player;
		buffs.player = player;
		buffs.effObj = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			buffs.effObj[i] = Scene.Obj("buffIcon" + i, buffs.gameObject);
			buffs.effObj[i].AddComponent<SpriteRenderer>();
			// All eight buff icons share the same local spot (1, 1), one up and one right of the
			// BuffObj.
			buffs.effObj[i].transform.localPosition = new Vector3(1f, 1f, 0f);
		}
		// In this chained assignment, icon 2's active flag is set to false and that value is then
		// given to icon 0, so both start hidden.
		buffs.effObj[0].active = buffs.effObj[2].active = false;
		buffs.coverSizeUnit = 0.1f;
		character.BuffObj = buffs.gameObject;

		RankTrapControl traps = RankTraps(main, gui, player, sound);
		// The trap control is built with both cameras. CharacterControl and CameraDown
		// (down.rankTrap) both point to its object.
		character.trapControlObj = traps.gameObject;

		down.platformBase = Platforms(main, gui, player, sound, costume);
		// Eight platform slots, all empty here. Only the base platform built in Platforms exists
		// when the level is made.
		down.platform = new GameObject[8];
		down.player = player;
		down.healthBar = health.gameObject;
		down.rankTrap = traps.gameObject;
		down.CostumeScript = costume;
		down.coinTextureObj = down.disTextureObj = digits;
		// The unlock distances per stage: stage 0 is open from the start, and 1000 and 2000 match
		// jbUnlockDis and PirateUnlockDis set in Level0's ScorePanel and Level1's StageSelect2.
		down.unlockStageScore = new[] { 0, 1000, 2000 };
		down.fallSpeed = 3f;
		down.maxFallSpeed = 8f;
		// The fall starts at 3, may rise by 0.5 steps, and is capped at 8.
		down.fallSpeedUp = 0.5f;
		down.disChange = 50f;
		down.distanceResize = 2f;
		down.distanceNumberChangeSpeed = 0.02f;
		down.disNumberMoveSpeed = 5f;
		down.startSize = 10f;
		down.sizeChangeSpeed = 0.5f;
		down.baseTimeScale = 1f;
		down.otherAttStartDis = 100;
		down.devilOnlockDis = 3000;

		// Hazards, Scenery and Sky fill CameraDown fields (godHand, bean, boat, tower, vine, tako,
		// m, frontCloudG) before CameraDown is wired.
		Hazards(down, main, gui, player, sound, character);
		Scenery(down, main, gui, player);
		realTimeColorChange sky = Sky();

		TouchControl touch = Menus(ui, down, player, sound, costume, digits, sky);
		down.touchControlObj = touch.gameObject;
		// Both scripts are wired last, after every helper has set their fields.
		Scene.Wire(down);
		Scene.Wire(character);
	}

	// The player: a rigidbody that falls and lands on the platforms with its foot and body colliders; the
	// ragdoll legs, body parts and effects (its coin counter stands on the HUD, in Menus).
	static GameObject Player (Camera main, GameObject sound, GameObject costume, GameObject digits, out CharacterControl c)
	{
		GameObject player = Scene.Obj("player");
		// The Player tag goes on the root object that has the rigidbody and CharacterControl.
		player.tag = "Player";
		Rigidbody body = player.AddComponent<Rigidbody>();
		// Rotation is frozen so collisions cannot tip the body. Only the ragdoll legs below get
		// free rigidbodies.
		body.freezeRotation = true;
		Animation anim = player.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "run", "air" }) anim.AddClip(clip, 1f);
		// Only idle, run and air are set to loop. The five one-shot clips added next keep the
		// default wrap mode.
		foreach (string clip in new[] { "idle", "run", "air" }) anim[clip].wrapMode = WrapMode.Loop;
		foreach (string clip in new[] { "head_L", "head_R", "jump", "Smash", "grounded" }) anim.AddClip(clip, 0.5f);
		c = player.AddComponent<CharacterControl>();
		c.cameraObj = main;
		c.sound = sound;
		c.CostumeScript = costume;
		c.coinTextureObj = digits;

		// The body box spans y -1 to 1 around the player's centre.
		c.rigBody = Box("rigBody", player, Vector3.zero, new Vector3(0.8f, 2f, 0.8f));
		// The foot box is narrower (0.6 against 0.8). Centred at -0.8 with height 0.4, it spans y
		// -1.0 to -0.6, so its bottom lines up with the body box's bottom.
		c.rigFoot = Box("rigFoot", player, new Vector3(0f, -0.8f, 0f), new Vector3(0.6f, 0.4f, 0.6f));
		c.playerG = Scene.Obj("playerG", player);
		// The body parts are the costume model's, dressed by Costume_Control as in the costume window.
		Costume_Control costumes = costume.GetComponent<Costume_Control>();
		// The model goes under playerG. The part references below are read from Costume_Control
		// after Model has filled them.
		Level5.Model(costumes, c.playerG);
		parts p = c.playerParts;
		p.head = costumes.head;
		p.body = costumes.body;
		p.handL = costumes.Hand_L;
		p.handR = costumes.Hand_R;
		p.legL = costumes.Leg_L;
		p.legR = costumes.Leg_R;
		// The parts are then placed on the body: head 0.6 up, hands 0.4 to each side, legs 0.2 to
		// each side and 0.7 down.
		p.head.transform.localPosition = new Vector3(0f, 0.6f, 0f);
		p.handL.transform.localPosition = new Vector3(-0.4f, 0f, 0f);
		p.handR.transform.localPosition = new Vector3(0.4f, 0f, 0f);
		p.legL.transform.localPosition = new Vector3(-0.2f, -0.7f, 0f);
		p.legR.transform.localPosition = new Vector3(0.2f, -0.7f, 0f);
		c.Head = p.head.transform;
		// playerLeg is the left leg. Platforms reads it from CharacterControl for
		// PlatformControl.playerLeg, so Player must run before Platforms.
		c.playerLeg = p.legL;
		c.rigids = new[] { p.legL, p.legR };
		// Each leg gets its own Rigidbody and a 0.3 × 0.6 × 0.3 box. Unlike the root's, its
		// rotation is not frozen.
		foreach (GameObject limb in c.rigids) {
			limb.AddComponent<Rigidbody>();
			limb.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.6f, 0.3f);
		}
		c.collideHead = Scene.Obj("collideHead", player);
		c.fireParticle = Fire("fireParticle", player);
		c.supermanChangeHalo = Scene.Obj("supermanChangeHalo", player);
		c.supermanChangeHalo.AddComponent<Light>();
		c.DeadReturnHalo = Scene.Obj("DeadReturnHalo", player);
		c.DeadReturnHalo.AddComponent<Light>();
		c.supermanChangeParticle = Scene.Obj("supermanChangeParticle", player);
		c.deadReturnParticle = Scene.Obj("deadReturnParticle", player).AddComponent<ParticleSystem>();
		c.handParticle = Scene.Obj("handParticle", player).AddComponent<ParticleSystem>();
		// breakParticle and handParticle are the same ParticleSystem.
		c.breakParticle = c.handParticle;
		// The break particle base has no parent, so it does not move with the player.
		c.breakParticleBase = Scene.Obj("breakParticleBase");
		c.breakParticleBase.AddComponent<ParticleSystem>();
		c.superManCloth = Scene.Obj("superManCloth", player);
		c.superManCloth.AddComponent<InteractiveCloth>();
		c.superManCloth.AddComponent<SuperManCloth>();

		c.fixSize = 1f;
		c.jumpForce = 900f;
		c.moveDefSpeed = 1f;
		c.moveSen = 0.1f;
		c.playerWeight = 1f;
		c.playerHeight = 2f;
		c.smoothTime = 5f;
		c.defGravity = -40f;
		c.damege = -1;
		c.resume = 1;
		c.warningTime = 2f;
		c.flTime = 0.2f;
		c.poisonTime = 1f;
		c.getCoinTime = 1f;
		c.therapyTime = 1f;
		c.defAddCoin = 1;
		c.coinAddDis = 100;
		c.timeUpValue = 0.5f;
		c.breakEndTime = 0.5f;
		c.supermanEndTime = 6;
		c.supermanChangeEndTime = 1f;
		c.supermanChangeFlyHeigh = 0.1f;
		c.supermanChangeFlashTime = 0.3f;
		c.supermanNorFallSpeed = -10f;
		c.supermanDisPos = 0.5f;
		c.superDownMaxSpeed = -20f;
		// 24 is also the highest character number in the unlock list in Menus. There CameraDown's
		// unlockCharWin array has 25 slots, indices 0 to 24.
		c.superManNumber = 24;
		c.fakeDeadEndTime = 2f;
		c.coinEndTime = 8;
		c.chaosEndTime = 8;
		c.timeUpEndTime = 6;
		c.poisonEndTime = 5;
		c.effTimeUpEndTime = 8;
		c.effTimeSlowEndTime = 8;
		// This chained assignment gives the devil, rabbit and samurai lives all the value 1.
		c.devilLife = c.rabbitLife = c.samuraiLife = 1;
		c.siwmerDefMaxFallSpeed = -8f;
		return player;
	}

	// The ring's first platform with its pieces; CameraDown copies it into the other slots.
	static GameObject Platforms (Camera main, Camera gui, GameObject player, GameObject sound, GameObject costume)
	{
		// 11 types × 3 = 33 entries for both the texture table and the collide-height list.
		int n = PlatformTypes * 3;
		GameObject table = Scene.Obj("platformTextures");
		TextureSize textures = Table(table, "platform", n, new Vector2(256f, 100f));
		// Every one of the 33 collide heights is 1.
		table.AddComponent<PlatformColideHeight>().platformColideHeigh = Fill(n, 1f);
		GameObject rotTable = Scene.Obj("texturePlatformRotRot");
		// The rotating platform's wheel and belt tables hold three entries each: wheels 50 × 50,
		// belts 200 × 25.
		Table(rotTable, "wheel", 3, new Vector2(50f, 50f));
		GameObject upperTable = Scene.Obj("texturePlatformRotUpper");
		Table(upperTable, "beltUpper", 3, new Vector2(200f, 25f));
		GameObject lowerTable = Scene.Obj("texturePlatformRotLower");
		Table(lowerTable, "beltLower", 3, new Vector2(200f, 25f));
		GameObject buffTable = Scene.Obj("buffTexture");
		// Nine buff textures are given with no size table, unlike the tables built through Table.
		buffTable.AddComponent<TextureSize>().texture = Scene.Textures("buff", 9);
		GameObject[] bloodTables = { Scene.Obj("bloodTexture0"), Scene.Obj("bloodTexture1") };
		// Each blood table's texture prefix is its own object name plus an underscore, with two
		// textures each.
		foreach (GameObject t in bloodTables) t.AddComponent<TextureSize>().texture = Scene.Textures(t.name + "_", 2);

		GameObject root = Scene.Obj("Platform0");
		// The base platform starts far left of the world around x = 0, three screen widths in
		// pixels away. For example, a 800-pixel screen puts it at x = -2400.
		root.transform.position = new Vector3(-Screen.width * 3, 0f, 0f);
		PlatformControl p = root.AddComponent<PlatformControl>();
		p.cameraObj = main;
		p.GuiCameraObj = gui;
		p.player = player;
		// This reads CharacterControl from the player, so Player must already have run.
		p.playerLeg = player.GetComponent<CharacterControl>().playerLeg;
		p.sound = sound;
		p.CostumeScript = costume;
		p.textureObj = table;
		p.texturePlatformRotRot = rotTable;
		p.texturePlatformRotUpper = upperTable;
		p.texturePlatformRotLower = lowerTable;
		p.bloodParticleTextureObj = bloodTables;
		p.platformTypeMax = PlatformTypes;
		p.textReSize = new Vector2(100f, 100f);
		p.playerHeigh = 4f;
		p.platformMaxDis = 6f;
		p.PlatformWidthMin = 0.5f;
		p.platformReduce = 20f;
		p.disChange = 50f;
		p.slowSpeed = 0.5f;
		p.platformDefRotSpeed = 0.5f;
		p.lightningRatio = 30f;
		p.bloodParticleMax = 3;
		p.fixXdisMax = 100;

		p.platform = Art("platform", root, Vector3.zero);
		p.platform.AddComponent<BoxCollider>();
		// This is the one PlatformCollide under the base platform. Hazards later finds it with
		// GetComponentsInChildren and gives it the god hand, bean and cannon balls.
		PlatformCollide collide = p.platform.AddComponent<PlatformCollide>();
		collide.player = player;
		p.platformRotUpper = Art("platformRotUpper", root, Vector3.zero);
		p.platformRotLower = Art("platformRotLower", root, Vector3.zero);
		p.platformRotRotL = Art("platformRotRotL", root, Vector3.zero);
		p.platformRotRotR = Art("platformRotRotR", root, Vector3.zero);
		PlatformLiquid liquid = Art("platformLiquid", root, Vector3.zero).AddComponent<PlatformLiquid>();
		liquid.platformParent = root;
		liquid.textureObj = table;
		liquid.speed = 0.1f;
		p.platformLiquid = liquid.gameObject;
		PlatformBack back = Art("platformBack", root, Vector3.zero).AddComponent<PlatformBack>();
		back.platformParent = root;
		back.platform = p.platform;
		back.textureObj = table;
		p.platformBack = back.gameObject;
		GameObject effObj = Art("platformEff", root, Vector3.zero);
		// The effect pulses between 0.9 and 1.1 of its size, as with the touch-me icon in Level 0.
		effObj.AddComponent<SizeAnim>().sizeRange = new Vector2(0.9f, 1.1f);
		PlatformEff eff = effObj.AddComponent<PlatformEff>();
		eff.CostumeScript = costume;
		eff.platformParent = root;
		eff.platform = p.platform;
		eff.textureObj = table;
		eff.pirateHealthEff = Scene.Obj("pirateHealthEff", effObj).AddComponent<ParticleSystem>();
		p.platformEff = effObj;
		p.PlatformBrokenG = Scene.Obj("PlatformBrokenG", root);
		// Both broken forms share the PlatformBrokenG group under the base platform, and each is
		// built by Broken with its own two pieces.
		p.platformBroken = Broken("platformBroken", p.PlatformBrokenG, root, main, table);
		p.platformBombBroken = Broken("platformBombBroken", p.PlatformBrokenG, root, main, table);
		// The buff ball floats 1.5 above the platform at 0.8 scale.
		BuffBall ball = Art("buffBall", root, new Vector3(0f, 1.5f, 0f)).AddComponent<BuffBall>();
		ball.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		ball.player = player;
		ball.playerCollideObj = player;
		ball.cameraObj = main.gameObject;
		ball.CostumeScript = costume;
		ball.buffTexture = buffTable;
		// playerSize 0.8 × 2 matches the width and height of the player's rigBody box.
		ball.playerSize = new Vector2(0.8f, 2f);
		p.buffBall = ball.gameObject;
		p.coinParticle = Scene.Obj("coinParticle", root).AddComponent<ParticleSystem>();
		p.bloodParticle = Art("bloodParticle", root, Vector3.zero);
		p.bloodParticle.AddComponent<ParticleSystem>();
		// The blood particle object starts inactive.
		p.bloodParticle.active = false;
		return root;
	}

	static GameObject Broken (string name, GameObject group, GameObject root, Camera main, GameObject table)
	{
		// A broken platform is three PlatformBroken scripts: one on the whole and one on each of
		// two pieces. All three share the camera, the base platform and the texture table.
		GameObject broken = Art(name, group, Vector3.zero);
		for (int i = 0; i < 2; i++) {
			// i - 0.5 puts the pieces at local x -0.5 and 0.5, the left and right halves.
			PlatformBroken piece = Art(name + "Piece" + i, broken, new Vector3(i - 0.5f, 0f, 0f)).AddComponent<PlatformBroken>();
			piece.cameraObj = main;
			piece.platformParent = root;
			piece.textureObj = table;
		}
		PlatformBroken whole = broken.AddComponent<PlatformBroken>();
		whole.cameraObj = main;
		whole.platformParent = root;
		whole.textureObj = table;
		return broken;
	}

	// The rank traps: a hidden trap that RankTrapControl copies for each leaderboard player passed.
	static RankTrapControl RankTraps (Camera main, Camera gui, GameObject player, GameObject sound)
	{
		RankTrapControl traps = Scene.Obj("trapControlObj").AddComponent<RankTrapControl>();
		traps.cameraObj = main.gameObject;
		traps.player = player;
		// Trap speeds range from 1 to 3, and traps appear from a score of 50.
		traps.moveSpeed = new Vector2(1f, 3f);
		traps.appearScore = 50;
		GameObject trap = Scene.Obj("RankTrap");
		// The kinematic rigidbody lets RankTrapMovement move the trap itself while gravity leaves
		// it alone.
		trap.AddComponent<Rigidbody>().isKinematic = true;
		RankTrapMovement move = trap.AddComponent<RankTrapMovement>();
		move.GuiCameraObj = gui;
		move.player = player;
		move.sound = sound;
		move.cameraObj = main.gameObject;
		move.trapControlObj = traps.gameObject;
		move.size = new Vector2(2f, 2f);
		move.rangeObj = Scene.Obj("rangeObj", trap);
		move.rangeObj.AddComponent<SpriteRenderer>();
		move.userObj = Art("userObj", trap, Vector3.zero);
		move.bombObj = Art("bombObj", trap, Vector3.zero);
		move.rankObj = Scene.Obj("rankObj", trap);
		NumDisplay rank = move.rankObj.AddComponent<NumDisplay>();
		rank.coinG = move.rankObj;
		rank.coinNumberG = Scene.Obj("rankNumberG", move.rankObj);
		// The rank number has two places. Level0.Digits with x = 0 puts them at local x 0 and -1.
		rank.coinNumber = Level0.Digits("rankNumber", rank.coinNumberG, 2);
		Levels.Digits(move.rankObj);
		move.breakParticle = Scene.Obj("trapBreakParticle", trap);
		move.breakParticle.active = false;
		move.smokeParticle = Scene.Obj("trapSmokeParticle", trap);
		// A solid capsule (trapCollide) and a trigger capsule (trapCollideRange) are separate
		// children of the trap.
		move.collide = Scene.Obj("trapCollide", trap);
		move.collide.AddComponent<CapsuleCollider>();
		move.collideRange = Scene.Obj("trapCollideRange", trap);
		move.collideRange.AddComponent<CapsuleCollider>().isTrigger = true;
		traps.trapBase = trap;
		return traps;
	}

	// GodHand (stage 0), Bean (stage 1), Boat with its two cannon balls (stage 2); each removes itself on
	// the other stages.
	static void Hazards (CameraDown down, Camera main, Camera gui, GameObject player, GameObject sound, CharacterControl c)
	{
		GodHand hand = Scene.Obj("godHand").AddComponent<GodHand>();
		// The hand starts 15 above the world's origin.
		hand.transform.position = new Vector3(0f, 15f, 0f);
		// A rigidbody that the script moves, not gravity: it is not kinematic, so its slam meets the platforms.
		hand.gameObject.AddComponent<Rigidbody>().useGravity = false;
		hand.cameraObj = main;
		hand.GuiCameraObj = gui;
		hand.player = player;
		hand.collideHead = c.collideHead;
		hand.hand = Art("hand", hand.gameObject, Vector3.zero);
		Animation clips = hand.hand.AddComponent<Animation>();
		// The three idle clips last 2. The grab, shake and back clips last 0.5.
		foreach (string clip in new[] { "idle1", "idle2", "idleBase" }) clips.AddClip(clip, 2f);
		foreach (string clip in new[] { "GU", "ShakeHand2", "ShakeHand", "Back" }) clips.AddClip(clip, 0.5f);
		// The hand's collider is 2 wide and 1 high, centred 0.5 down, so it spans local y -1 to 0.
		hand.handCollide = Box("handCollide", hand.gameObject, new Vector3(0f, -0.5f, 0f), new Vector3(2f, 1f, 1f));
		hand.fireParticle = Fire("handFire", hand.gameObject);
		hand.handWeight = 2f;
		hand.handStopHeigh = 0.1f;
		hand.moveSpeed = 2f;
		hand.sliderSpped = 0.5f;
		hand.killSpeed = 0.3f;
		hand.killHeigh = 0.3f;
		hand.rotSpeed = 2f;
		// The hand's turn is kept within -20 to 20.
		hand.rotRange = new Vector2(-20f, 20f);
		hand.rotSen = 0.5f;
		hand.callRandTime = 3f;
		down.godHand = hand.gameObject;

		// Faller makes the bean's body, collider and warning mark. Bean is added on top and given
		// the same camera, sound and player links.
		Bean bean = Faller("bean", main, gui, player, sound).AddComponent<Bean>();
		bean.cameraObj = main;
		bean.GuiCameraObj = gui;
		bean.sound = sound;
		bean.player = player;
		bean.particleObj = Particle("beanParticle");
		bean.beanSize = new Vector2(1f, 1f);
		bean.callRandTime = 2f;
		bean.attackVelocity = -1f;
		bean.maxfallSpeed = 10f;
		// CameraDown and CharacterControl point to the same bean object.
		down.bean = c.bean = bean.gameObject;

		Boat boat = Scene.Obj("boat").AddComponent<Boat>();
		// The boat starts 14 above the origin, just below the god hand's 15.
		boat.transform.position = new Vector3(0f, 14f, 0f);
		boat.cameraObj = main;
		boat.GuiCameraObj = gui;
		boat.sound = sound;
		boat.player = player;
		boat.gun = new GameObject[2];
		boat.ball = new GameObject[2];
		boat.fireLight = new Light[2];
		boat.smokeParticle = new ParticleSystem[2];
		for (int i = 0; i < 2; i++) {
			// i * 2 - 1 puts the two guns at local x -1 and 1. Each gun has its own fire light and
			// smoke particle as children.
			boat.gun[i] = Art("gun" + i, boat.gameObject, new Vector3(i * 2f - 1f, 0f, 0f));
			boat.fireLight[i] = Scene.Obj("fireLight" + i, boat.gun[i]).AddComponent<Light>();
			boat.smokeParticle[i] = Scene.Obj("smokeParticle" + i, boat.gun[i]).AddComponent<ParticleSystem>();
			// Each cannon ball is a Faller of its own, not a child of the boat.
			BoatBall ball = Faller("ball" + i, main, gui, player, sound).AddComponent<BoatBall>();
			ball.cameraObj = main;
			ball.GuiCameraObj = gui;
			ball.sound = sound;
			ball.player = player;
			ball.particleObj = Particle("ballParticle" + i);
			ball.ballSize = new Vector2(1f, 1f);
			ball.attackVelocity = -1f;
			ball.maxfallSpeed = 10f;
			boat.ball[i] = ball.gameObject;
		}
		boat.boatStopHeigh = 0.1f;
		boat.moveSpeed = 2f;
		boat.fireBackDis = 0.3f;
		boat.lightChangeSpeed = 2f;
		boat.boatWidth = 4f;
		boat.callRandTime = 2f;
		boat.gunReturnSpeed = 5f;
		boat.rotSpeed = 2f;
		boat.rotRangeX = new Vector2(-10f, 10f);
		boat.sliderSpped = 1f;
		down.boat = boat.gameObject;
		// CharacterControl gets the boat's ball array itself, not a copy, so both see the same two
		// balls.
		c.ball = boat.ball;
		// This needs Platforms to have run, since it searches down.platformBase.
		foreach (PlatformCollide collide in down.platformBase.GetComponentsInChildren(typeof(PlatformCollide))) {
			collide.godHand = hand.gameObject;
			collide.bean = bean.gameObject;
			collide.ball = boat.ball;
		}
	}

	// A falling thing (bean, cannon ball): a rigidbody with a collider and a warning mark above the screen.
	static GameObject Faller (string name, Camera main, Camera gui, GameObject player, GameObject sound)
	{
		// Fallers are made with no parent, 40 below the origin.
		GameObject g = Art(name, null, new Vector3(0f, -40f, 0f));
		g.AddComponent<Rigidbody>();
		g.AddComponent<BoxCollider>();
		Warning warning = g.AddComponent<Warning>();
		warning.target = g;
		// The warning mark is its own object with no parent, 9 above the origin, so it does not
		// follow the faller.
		warning.warningObj = Art(name + "Warning", null, new Vector3(0f, 9f, 0f));
		warning.sizeRange = new Vector2(0.8f, 1.2f);
		warning.scaleDefSpeed = 0.2f;
		return g;
	}

	// The scenery of each stage (its background column and clouds) and the clones of clouds, planets and stars.
	static void Scenery (CameraDown down, Camera main, Camera gui, GameObject player)
	{
		string[] columns = { "tower", "vine", "tako" };
		var controls = new BGObjContorl[3];
		for (int s = 0; s < 3; s++) {
			GameObject group = Scene.Obj("scenery" + s);
			// The Destroy component carries the group's stage number s, and its camera is the
			// falling main camera.
			Destroy byStage = group.AddComponent<Destroy>();
			byStage.cameraObj = main;
			byStage.stage = s;
			BGObjContorl column = Scene.Obj(columns[s], group).AddComponent<BGObjContorl>();
			// The column stands left of the world (x -4) and behind it (z 5).
			column.transform.position = new Vector3(-4f, 0f, 5f);
			column.player = player;
			column.cameraObj = main.gameObject;
			column.speed = 0.5f;
			column.limitOffset = 5f;
			column.parts = new GameObject[3];
			// Three parts are stacked 10 apart, at local y 0, 10 and 20.
			for (int i = 0; i < 3; i++) column.parts[i] = Art(columns[s] + "Part" + i, column.gameObject, new Vector3(0f, i * 10f, 0f));
			controls[s] = column;
		}
		down.tower = controls[0].gameObject;
		down.vine = controls[1].gameObject;
		down.tako = controls[2].gameObject;
		// m is a child of the main camera, 8 below and 20 in front of it, so it falls with the
		// camera.
		down.m = Art("m", main.gameObject, new Vector3(0f, -8f, 20f));

		GameObject cloudTable = Scene.Obj("cloudTextures");
		// The cloud table has three textures, each 200 × 100. The front and back clouds both draw
		// from it.
		Table(cloudTable, "cloud", 3, new Vector2(200f, 100f));
		down.frontCloudG = Scene.Obj("frontCloudG");
		BgCloud cloud = Art("frontCloud", down.frontCloudG, Vector3.zero).AddComponent<BgCloud>();
		cloud.GuiCameraObj = gui;
		cloud.cameraObj = main;
		cloud.player = player;
		// Front clouds stay between z -8 and -4, which is between the camera at z -10 and the
		// world at z 0.
		cloud.RangeZ = new Vector2(-8f, -4f);
		cloud.fallSpeedRange = new Vector2(1f, 2f);
		cloud.rotSpeedRange = new Vector2(5f, 5f);
		cloud.moveSpeedRange = new Vector2(0.5f, 0.5f);
		cloud.alphaRange = new Vector2(0.3f, 1f);
		cloud.scaleRange = new Vector2(0.8f, 1.2f);
		CloneFrontCloud front = down.frontCloudG.AddComponent<CloneFrontCloud>();
		front.BaseObject = cloud.gameObject;
		front.textObj = cloudTable;
		// There are four front cloud clones. The back clouds and planets have three each.
		front.cloneObject = new GameObject[4];
		front.sizeRange = new Vector2(0.8f, 1.2f);
		front.reSize = new Vector2(0.01f, 0.01f);

		// Far away things follow the camera.
		GameObject backG = Scene.Obj("backCloudG", main.gameObject);
		GameObject backBase = Scene.Obj("backCloud", backG);
		backBase.AddComponent<RotationAnim>().rotationZ = true;
		// The picture sits 5 from its base, so any turn of the base about z carries the picture
		// around it. The planet's picture sits 6 from its base.
		Art("backCloudPicture", backBase, new Vector3(0f, 5f, 0f));
		CloneBackCloud back = backG.AddComponent<CloneBackCloud>();
		back.BaseObject = backBase;
		back.textObj = cloudTable;
		back.cloneObject = new GameObject[3];
		back.sizeRange = new Vector2(0.8f, 1.2f);
		back.speedRange = new Vector2(1f, 3f);
		back.reSize = new Vector2(0.01f, 0.01f);
		GameObject planetG = Scene.Obj("planetG", main.gameObject);
		GameObject planetBase = Scene.Obj("planet", planetG);
		planetBase.AddComponent<RotationAnim>().rotationZ = true;
		Art("planetPicture", planetBase, new Vector3(0f, 6f, 0f));
		ClonePlanet planets = planetG.AddComponent<ClonePlanet>();
		planets.BaseObject = planetBase;
		planets.cloneObject = new GameObject[3];
		// Three planet textures are used, with useTexture on, and the planets' heights fall
		// between 3 and 8.
		planets.objectTexture = Scene.Textures("planet", 3);
		planets.useTexture = true;
		planets.positionY = true;
		planets.positionYRange = new Vector2(3f, 8f);
		planets.sizeRange = new Vector2(0.5f, 1.5f);
		planets.RotSppedUnit = 100f;
	}

	// The sky: realTimeeffect turns the sun with the clock (15 degrees an hour, morning at 6:00) and
	// realTimeColorChange colours the lights and shows the stars at night.
	static realTimeColorChange Sky ()
	{
		GameObject skyObj = Scene.Obj("realTimeScript");
		GameObject sun = Scene.Obj("sun");
		realTimeeffect clock = skyObj.AddComponent<realTimeeffect>();
		clock.rotationObj = new[] { sun };
		clock.rotationZ = true;
		clock.hourOffset = -6;
		GameObject starsObj = Scene.Obj("stars");
		RandenPosition stars = starsObj.AddComponent<RandenPosition>();
		// The base star is 30 in front of the origin. Its five clones spread over x -6 to 6 and y
		// -10 to 10.
		stars.BaseObject = Art("star", starsObj, new Vector3(0f, 0f, 30f));
		stars.BaseObject.AddComponent<SizeAnim>().sizeRange = new Vector2(0.8f, 1.2f);
		stars.cloneObject = new GameObject[5];
		stars.objectTexture = Scene.Textures("star", 2);
		stars.positionX = stars.positionY = true;
		stars.positionXRange = new Vector2(-6f, 6f);
		stars.positionYRange = new Vector2(-10f, 10f);
		stars.sizeRange = new Vector2(0.5f, 1f);
		realTimeColorChange sky = skyObj.AddComponent<realTimeColorChange>();
		// The colour script reads the time of day from the sun that realTimeeffect turns.
		sky.timeOBj = sun;
		sky.CloneStarScript = starsObj;
		sky.bgLightObj = Scene.Obj("bgLight").AddComponent<Light>();
		sky.sceneLightObj = Scene.Obj("sceneLight").AddComponent<Light>();
		sky.pathBGLightObj = Scene.Obj("pathBGLight").AddComponent<Light>();
		sky.particleLightObj = Scene.Obj("particleLight").AddComponent<Light>();
		sky.frontCloudLightObj = Scene.Obj("frontCloudLight").AddComponent<Light>();
		sky.sunsetColor = new Color(1f, 0.5f, 0.2f, 1f);
		sky.morningColor = new Color(1f, 0.8f, 0.6f, 1f);
		sky.sceneLightChange = 0.5f;
		sky.particleLightChange = 0.5f;
		sky.frontCloudLightChange = 0.5f;
		return sky;
	}

	// The menus in front of the touch camera: HUD numbers, tutorial, pause menu with its sliders, warning,
	// dead menu, record and unlock windows, score panel, ranking window and the share menu.
	static TouchControl Menus (Camera ui, CameraDown down, GameObject player, GameObject sound, GameObject costume, GameObject digits, realTimeColorChange sky)
	{
		// The numbers of a run: the scripts set each group's local x to centre or align its shown places, so the
		// groups stand on the HUD, centred in front of the touch camera; it is scaled down once they are in it.
		GameObject hud = Scene.Obj("hud");
		hud.transform.position = new Vector3(100f, 0f, 0f);
		down.disNumberG = Hud("disNumberG", hud, 10f);
		down.disNumber = Level0.Digits("disNumber", down.disNumberG, 5);
		// Only the ones digit starts active, so a new run shows a single place.
		for (int i = 1; i < down.disNumber.Length; i++) down.disNumber[i].active = false;
		CharacterControl c = player.GetComponent<CharacterControl>();
		// The distance group sits at local y 10 and the coin group at 8. After the 0.4 scale
		// applied below, they stand at world y 4 and 3.2.
		c.coinNumberObjG = Hud("coinNumberObjG", hud, 8f);
		// The run's coin count has four places, against six for the all-coin count in the pause
		// menu.
		c.coinNumberObj = Level0.Digits("coinNumber", c.coinNumberObjG, 4);
		// The HUD is scaled after its groups and digits are in it, so they all shrink with it.
		hud.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		down.disNumberTarget = Scene.Obj("disNumberTarget");
		// disNumberTarget is a plain object at (100, 1.5), in front of the touch camera.
		down.disNumberTarget.transform.position = new Vector3(100f, 1.5f, 0f);
		down.NewRecord = Scene.Obj("NewRecord");
		down.NewRecord.AddComponent<SizeAnim>().sizeRange = new Vector2(0.9f, 1.1f);

		GameObject touchObj = Scene.Obj("TouchControl");
		touchObj.AddComponent<FBtransControl>();
		TouchControl t = touchObj.AddComponent<TouchControl>();
		t.cameraObj = ui;
		// down is the CameraDown on the Main Camera object, so this is the main camera itself.
		t.cameraDown = down.GetComponent<Camera>();
		t.player = player;
		t.sound = sound;
		t.audioObj = sound;
		t.CostumeScript = costume;
		t.realTimeScript = sky.gameObject;
		t.clickSen = 0.05f;
		t.scaleSize = new Vector2(1.1f, 1.1f);
		t.fbBonusCoin = 100f;
		t.AutoPause = true;
		t.fbBonusCoinParticel = Scene.Obj("fbBonusCoinParticel").AddComponent<ParticleSystem>();

		// Behind every button: the screen area a costume-5 player holds to smash platforms.
		t.touchScreen = Scene.Obj("touchScreen");
		t.touchScreen.transform.position = new Vector3(100f, 0f, 1f);
		// The area is 6 × 10 and has a BoxCollider so touches on it can be found.
		t.touchScreen.transform.localScale = new Vector3(6f, 10f, 0.1f);
		t.touchScreen.AddComponent<BoxCollider>();
		t.pause = Scene.Button("pause");
		// TouchControl and CameraDown share one online-save button.
		t.onlineSaveBtm = down.onlineSaveBtm = Scene.Button("onlineSaveBtm");
		down.tutorialG = Scene.Obj("tutorialG");
		t.tutorialOk = Scene.Button("tutorialOk", down.tutorialG);

		// The pause menu is centred in front of the touch camera; its all-coin count, which CameraDown
		// centres and updates when the game pauses, stands in it.
		t.pauseMenu = Scene.Obj("pauseMenu");
		t.pauseMenu.transform.position = new Vector3(100f, 0f, 0f);
		down.allCoinG = Hud("allCoinG", t.pauseMenu, 2f);
		down.allCoinNumberObjG = Hud("allCoinNumberObjG", down.allCoinG, 0f);
		down.allCoinNumberObj = Level0.Digits("allCoinNumber", down.allCoinNumberObjG, 6);
		// The nine pause-menu buttons are each created under the pause menu and passed to
		// Scene.Set with that same name.
		foreach (string name in new[] { "resume", "restart", "menu", "charShop", "cloth", "coinShop", "score", "exit", "worldRankBtm" })
			Scene.Set(t, name, Scene.Button(name, t.pauseMenu));
		// Row sets world positions: x 100, y -1, -2 and -3, and z -0.5, which is 0.5 nearer the
		// camera than the menu at z 0.
		GameObject[] rows = { Row("musicRow", t.pauseMenu, -1f), Row("soundRow", t.pauseMenu, -2f), Row("senRow", t.pauseMenu, -3f) };
		t.musicBar = Bar("musicBar", rows[0], -1f);
		t.soundBar = Bar("soundBar", rows[1], 1f);
		// The music handle starts at x -1, the sound handle at 1 and the sensitivity handle at the
		// middle, 0.
		t.senBar = Bar("senBar", rows[2], 0f);
		t.musicVolumeObj = Scene.Obj("musicVolumeObj", rows[0]);
		t.soundVolumeObj = Scene.Obj("soundVolumeObj", rows[1]);
		t.senVolumeObj = Scene.Obj("senVolumeObj", rows[2]);
		// The fills start at the track's zero end (the music handle's start) and are stretched to their handle.
		foreach (GameObject fill in new[] { t.musicVolumeObj, t.soundVolumeObj, t.senVolumeObj }) fill.transform.localPosition = new Vector3(-1f, 0f, 0f);

		t.warningWin = Scene.Obj("warningWin");
		t.yes = Scene.Button("yes", t.warningWin);
		t.no = Scene.Button("no", t.warningWin);

		// The dead menu is one object held by both CameraDown and TouchControl.
		down.deadMenuG = t.deadMenuG = Scene.Obj("deadMenuG");
		t.retry = Scene.Button("retry", t.deadMenuG);
		t.deadMenu = Scene.Button("deadMenu", t.deadMenuG);
		down.bonusCoinNumberObjG = Scene.Obj("bonusCoinNumberObjG", t.deadMenuG);
		// The bonus coin group is placed by world position, at (101.5, -2), not relative to
		// deadMenuG.
		down.bonusCoinNumberObjG.transform.position = new Vector3(101.5f, -2f, 0f);
		down.bonusCoinNumberObj = Level0.Digits("bonusCoinNumber", down.bonusCoinNumberObjG, 5);
		down.deadParicle = Scene.Obj("deadParicle");

		down.unlockStageWin = t.unlockStageWin = Scene.Obj("unlockStageWin");
		t.unlockStageWinExit = Scene.Button("unlockStageWinExit", t.unlockStageWin);
		down.unlockStageJB = Scene.Obj("unlockStageJB", t.unlockStageWin);
		down.unlockStagePt = Scene.Obj("unlockStagePt", t.unlockStageWin);
		// The character unlock windows: TouchControl holds them in its own order (the last is the share
		// reward, costume 12), CameraDown by character number.
		int[] unlocks = { 3, 4, 5, 23, 24, 12 };
		t.unlockCharWin = new GameObject[unlocks.Length];
		t.unlockCharWinExit = new GameObject[unlocks.Length];
		// The 25 slots cover characters 0 to 24. Slots not named in the list stay null.
		down.unlockCharWin = new GameObject[25];
		for (int i = 0; i < unlocks.Length; i++) {
			t.unlockCharWin[i] = Scene.Obj("unlockCharWin" + unlocks[i]);
			t.unlockCharWinExit[i] = Scene.Button("unlockCharWinExit" + unlocks[i], t.unlockCharWin[i]);
			if (unlocks[i] != 12) down.unlockCharWin[unlocks[i]] = t.unlockCharWin[i];
			else t.unlockCharWin[i].active = false; // CameraDown hides the others; this one waits for the first share
		}

		// The share menu starts below the screen and slides up to y = 0, where its buttons are in view.
		down.facebookMenu = t.facebookMenu = Scene.Obj("facebookMenu");
		t.facebookMenuFBBtm = Scene.Button("facebookMenuFBBtm", t.facebookMenu);
		t.facebookMenuNoBtm = Scene.Button("facebookMenuNoBtm", t.facebookMenu);
		// The share menu starts 6 below its parent's origin.
		t.facebookMenu.transform.localPosition = new Vector3(0f, -6f, 0f);

		t.scoreScriptObj = Scene.Obj("scoreScriptObj");
		// ScorePanel from Level 0 builds a separate score panel for this level, and its exit
		// button is placed inside that panel.
		t.scoreExit = Scene.Button("scoreExit", Level0.ScorePanel(t.scoreScriptObj, digits).scoreMenu);

		t.worldRankScript = Scene.Obj("worldRankScript");
		worldRanking ranking = Level0.BuildRanking(t.worldRankScript);
		t.worldRankWin = ranking.rankWin;
		t.worldRankWinExit = Scene.Button("worldRankWinExit", ranking.rankWin);
		// 3 stage tabs plus 2 world/friends tabs make 5 buttons. The stage tabs take indices 0 to
		// 2 and the others 3 to 4.
		t.worldRankWinBtm = new GameObject[ranking.subMenu.Length + ranking.sideMenu.Length];
		ranking.subMenu.CopyTo(t.worldRankWinBtm, 0);
		ranking.sideMenu.CopyTo(t.worldRankWinBtm, ranking.subMenu.Length);
		Scene.Wire(t);
		return t;
	}

	/// <summary>
	/// This sets only the local y. The group keeps x 0 under its parent and lines up with it.
	/// </summary>
	static GameObject Hud (string name, GameObject parent, float y)
	{
		GameObject g = Scene.Obj(name, parent);
		g.transform.localPosition = new Vector3(0f, y, 0f);
		return g;
	}

	/// <summary>
	/// Unlike Hud, this sets the world position, so a row's place does not depend on its parent's.
	/// </summary>
	static GameObject Row (string name, GameObject parent, float y)
	{
		GameObject row = Scene.Obj(name, parent);
		row.transform.position = new Vector3(100f, y, -0.5f);
		return row;
	}

	// A slider handle: the music and sound handles start at the two ends of the track.
	static GameObject Bar (string name, GameObject row, float x)
	{
		GameObject bar = Scene.Obj(name, row);
		bar.transform.localPosition = new Vector3(x, 0f, 0f);
		// Handles are a third of full size. A BoxCollider makes them touchable and a
		// SpriteRenderer gives them a picture.
		bar.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		bar.AddComponent<BoxCollider>();
		bar.AddComponent<SpriteRenderer>();
		return bar;
	}

	/// <summary>
	/// A child with a Renderer at that local position. Faller and Particle pass null for the
	/// parent.
	/// </summary>
	static GameObject Art (string name, GameObject parent, Vector3 local)
	{
		GameObject g = Scene.Obj(name, parent);
		g.transform.localPosition = local;
		g.AddComponent<Renderer>();
		return g;
	}

	/// <summary>
	/// A collider-only child with no Renderer: the player's body and foot boxes and the god hand's
	/// collider.
	/// </summary>
	static GameObject Box (string name, GameObject parent, Vector3 local, Vector3 size)
	{
		GameObject g = Scene.Obj(name, parent);
		g.transform.localPosition = local;
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	static GameObject Particle (string name)
	{
		// Particle objects start 60 below the origin and inactive.
		GameObject g = Art(name, null, new Vector3(0f, -60f, 0f));
		g.AddComponent<ParticleSystem>();
		g.active = false;
		return g;
	}

	// A fire trail: two particle systems and a light that ParticleOff fades out.
	static GameObject Fire (string name, GameObject parent)
	{
		ParticleOff fire = Scene.Obj(name, parent).AddComponent<ParticleOff>();
		fire.fireParticle = Scene.Obj(name + "0", fire.gameObject).AddComponent<ParticleSystem>();
		fire.fireParticle1 = Scene.Obj(name + "1", fire.gameObject).AddComponent<ParticleSystem>();
		fire.fireLight = Scene.Obj(name + "Light", fire.gameObject).AddComponent<Light>();
		// The fire's emission rate is 5.
		fire.emissionRate = 5f;
		return fire.gameObject;
	}

	static TextureSize Table (GameObject owner, string prefix, int count, Vector2 size)
	{
		TextureSize table = owner.AddComponent<TextureSize>();
		table.texture = Scene.Textures(prefix, count);
		// Every entry gets the same size.
		table.textureSize = new Vector2[count];
		for (int i = 0; i < count; i++) table.textureSize[i] = size;
		// A new float array is all zeros, so every texture offset starts at 0.
		table.textureOffset = new float[count];
		return table;
	}

	/// <summary>
	/// An array of count copies of value. Platforms uses it for 33 heights of 1.
	/// </summary>
	static float[] Fill (int count, float value)
	{
		var list = new float[count];
		for (int i = 0; i < count; i++) list[i] = value;
		return list;
	}
}
