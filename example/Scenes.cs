/*
 * Builds the two scenes by hand. Splash puts the splash script and a GUITexture on one object.
 * Game makes every object of a run, adds the game's components and fills their fields with the
 * objects they point at, keeping the main ones on a Scenes instance for the host and the tests.
 * Each script added joins the engine's list and gets Awake, Main and Start on the next frame that
 * it is live. The spawnable originals stay inactive, so their scripts and boxes take no part until
 * a copy of one is switched on.
 */
using UnityEngine;

// Lays out the splash and game scenes from the game's classes, as the scene files would. Art is
// blank: named clips, no meshes. The buttons stand at fixed screen points (see the README).
public class Scenes
{
	/// <summary>
	/// Button centres a 60 by 60 box on each of these points, so a tap hits within 30 pixels either
	/// way. For example, Pause covers x 870 to 930 and y 670 to 730.
	/// </summary>
	public static readonly Vector2 Rate = new Vector2(100, 100), Like = new Vector2(200, 100);
	public static readonly Vector2 Home = new Vector2(100, 300), Play = new Vector2(200, 300);
	public static readonly Vector2 Pause = new Vector2(900, 700);

	public GameObject player, eric, pelvis;
	public PONMenu menu;
	public pause1 buttons;
	public UpdaterScript updater;
	public GUIText score, meat, highscore, totalcoin, goscore, gocoin;
	public GameObject car, lion, spider, dog, tiger, spider2, jaguar, cheetah, enemy, water, whale;

	public static splash Splash()
	{
		var go = new GameObject("splash");
		go.AddComponent<GUITexture>();
		return go.AddComponent<splash>();
	}

	/// <summary>
	/// Position is set before the parent because the parent setter keeps the world position, so x,
	/// y and z are world coordinates. For example, Eric made under the player at y 1.2 stays at
	/// world y 1.2 with a zero local offset.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		go.transform.parent = parent;
		return go;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static GUIText Text(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<GUIText>();
	}

	static Transform Button(string name, Transform parent, Vector2 at)
	{
		var go = Make(name, parent, at.x, at.y);
		// The box is one unit deep and centred on z 0, where a tap's ray starts, so
		// Physics.Raycast finds it.
		go.AddComponent<Collider>().size = new Vector3(60, 60, 1);
		return go.transform;
	}

	static void Box(GameObject go, float x, float y, float z)
	{
		// Two boxes touch when their centres are closer than half the sum of their sizes on every
		// axis.
		go.AddComponent<Collider>().size = new Vector3(x, y, z);
	}

	// A spawnable original: inactive until UpdaterScript copies it, wiped by killwater.
	GameObject Original(string name, bool animal = false)
	{
		var go = Make(name);
		// Inactive, so the engine neither starts its scripts nor counts its box; a copy keeps this
		// state and must be switched on.
		go.active = false;
		go.AddComponent<killwater>().iRadar = player;
		if (!animal) return go;
		// With the 2 by 3 by 2 box below, an animal meets the player's 1-unit pelvis box when
		// their centres are under 1.5 apart along z.
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		Box(go, 2, 3, 2);
		return go;
	}

	public static Scenes Game()
	{
		var s = new Scenes();
		var front = Make("front camera").AddComponent<Camera>();
		var back = Make("back camera").AddComponent<Camera>();
		var menuGui = Make("menu").transform;
		s.highscore = Text("high score", menuGui);
		s.totalcoin = Text("total meat", menuGui);
		Button("rate", menuGui, Rate);
		Button("like", menuGui, Like);
		var gameGui = Make("game gui").transform;
		s.score = Text("score text", gameGui);
		s.score.gameObject.AddComponent<scoresize>();
		s.meat = Text("meat text", gameGui);
		s.meat.gameObject.AddComponent<taptextsize>();
		var overGui = Make("game over gui").transform;
		s.goscore = Text("game over score", overGui);
		s.gocoin = Text("game over meat", overGui);
		Button("homeButton", overGui, Home);
		Button("playButton", overGui, Play);
		var record = Make("record title");
		var pause = Button("pause", null, Pause);
		// Hidden until a run begins; while inactive its box is left out of raycasts, so tapping
		// Pause on the home menu hits nothing.
		pause.gameObject.active = false;
		var label = pause.gameObject.AddComponent<TextMesh>();
		var t1 = Make("t1").AddComponent<GUITexture>();
		var t2 = Make("t2").AddComponent<GUITexture>();

		var buttonsGo = Make("buttons");
		buttonsGo.AddComponent<AudioSource>();
		// The engine calls scripts in the order they were added, so the text-size scripts and
		// pause1 run before the player's scripts each frame.
		s.buttons = buttonsGo.AddComponent<pause1>();

		s.player = Make("Player", null, 0, 1.2f, 0);
		s.player.AddComponent<AudioSource>();
		s.menu = s.player.AddComponent<PONMenu>();
		s.updater = s.player.AddComponent<UpdaterScript>();
		s.player.AddComponent<myFirstPersonController>();
		s.eric = Make("Eric", s.player.transform, 0, 1.2f, 0);
		s.eric.AddComponent<Animation>();
		s.pelvis = Make("Bip01 Pelvis", s.player.transform, 0, 1.2f, 0);
		// The pelvis box is the only box under the player, so animal and water contacts are made
		// with it.
		Box(s.pelvis, 1, 1, 1);
		var arm = Make("arm", s.player.transform, 0, 1.2f, 0);
		arm.AddComponent<Renderer>();

		var m = s.menu;
		m.start = Clip("menu music");
		m.tap = Clip("tap music");
		m.camfront = front;
		m.camback = back;
		m.Eric = s.eric.transform;
		m.highscore = s.highscore;
		m.totalcoin = s.totalcoin;
		m.thisscore = s.score;
		m.thiscoin = s.meat;
		m.arm = arm.transform;
		m.pause = pause;
		m.t1 = t1;
		m.t2 = t2;
		m.menu = menuGui;
		m.gamegui = gameGui;
		m.gameovergui = overGui;
		m.goscore = s.goscore;
		m.gocoin = s.gocoin;
		m.hstitle = record.transform;

		var b = s.buttons;
		b.guiPause = label;
		b.drop = Clip("drop");
		b.thisscore = s.score;
		b.thiscoin = s.meat;
		b.Eric = s.eric;
		b.Player = s.player;
		b.arm = arm.transform;
		b.gamegui = gameGui;
		b.gameovergui = overGui;

		var u = s.updater;
		u.guiscore = s.score;
		u.coinscore = s.meat;
		AudioClip mancry = Clip("man cry"), kick = Clip("kick"), cry = Clip("animal cry"), attack = Clip("animal attack");

		s.car = s.Original("car");
		s.car.AddComponent<Car>();
		Box(s.car, 2, 2, 4);
		u.builtCar0 = s.car.transform;

		s.lion = s.Original("lion", true);
		var lion = s.lion.AddComponent<LIONCOLLIDER>();
		lion.killSound = Clip("lion roar");
		lion.kickSound = kick;
		lion.iRadar = s.eric;
		lion.player = s.player;
		// As a child, the pounce part is copied with the lion. Its 12-long box meets the pelvis
		// box within 6.5 units along z, well before the lion's own box at 1.5.
		var pounce = Make("lion pounce", s.lion.transform);
		pounce.AddComponent<Animation>();
		pounce.AddComponent<AudioSource>();
		pounce.AddComponent<lionjump>().killSound = lion.killSound;
		Box(pounce, 2, 3, 12);
		u.builtLyncon = s.lion.transform;

		s.spider = s.Spider("green spider", mancry, kick);
		u.builtSpider = s.spider.transform;
		s.spider2 = s.Spider("spider", mancry, kick);
		u.builtspider2 = s.spider2.transform;

		s.dog = s.Original("dog", true);
		var dog = s.dog.AddComponent<dogcollider>();
		dog.mancry = mancry;
		dog.kickSound = kick;
		dog.Eric = s.eric;
		dog.outter = s.dog;
		u.builtdog = s.dog.transform;

		s.tiger = s.Original("tiger", true);
		var tiger = s.tiger.AddComponent<tigercollider>();
		tiger.mancry = mancry;
		tiger.tigercry = cry;
		tiger.tigerattack = attack;
		tiger.kickSound = kick;
		tiger.Eric = s.eric;
		tiger.outter = s.tiger;
		u.builttiger = s.tiger.transform;

		s.jaguar = s.Original("jaguar", true);
		var jaguar = s.jaguar.AddComponent<jaguarcollider>();
		jaguar.mancry = mancry;
		jaguar.tigercry = cry;
		jaguar.tigerattack = attack;
		jaguar.kickSound = kick;
		jaguar.Eric = s.eric.transform;
		jaguar.outter = s.jaguar.transform;
		u.ojaguar = s.jaguar.transform;

		s.cheetah = s.Original("cheetah", true);
		var cheetah = s.cheetah.AddComponent<cheetahcollider>();
		cheetah.mancry = mancry;
		cheetah.tigercry = cry;
		cheetah.tigerattack = attack;
		cheetah.kickSound = kick;
		cheetah.Eric = s.eric.transform;
		cheetah.outter = s.cheetah.transform;
		u.ocheetah = s.cheetah.transform;

		s.enemy = s.Original("enemy", true);
		var enemy = s.enemy.AddComponent<Agentcollider>();
		enemy.ticSound = Clip("tic");
		enemy.kickSound = kick;
		enemy.iRadar = s.eric;
		u.builtenemy1 = s.enemy.transform;

		u.builtRock = s.Original("rock").transform;
		u.builtCoin0 = s.Original("meat").transform;
		u.builtbaricade1 = s.Original("barricade").transform;
		u.builtbaricade2l = s.Original("barricade left").transform;
		u.builtbaricade2r = s.Original("barricade right").transform;
		u.builthydro1 = s.Original("hydrant").transform;
		u.builttrash = s.Original("trash").transform;
		u.builthotdogsleft = s.Original("hot dogs left").transform;
		u.builthotdogsright = s.Original("hot dogs right").transform;

		s.water = s.Original("water");
		s.water.AddComponent<AudioSource>();
		var into = s.water.AddComponent<intowater>();
		into.Eric = s.eric;
		into.man = mancry;
		into.blum = Clip("splash");
		// The pelvis box enters this box within 30.5 units along z and 6.5 along x, which covers
		// the lanes at -3.5, 0 and 3.5.
		Box(s.water, 12, 4, 60);
		u.oWater = s.water.transform;

		s.whale = Make("whale");
		// Made with Make, not Original, so the whale gets no killwater, Animation or box.
		s.whale.active = false;
		s.whale.AddComponent<killerwhale>().iRadar = s.player;
		u.oWhale = s.whale.transform;
		return s;
	}

	GameObject Spider(string name, AudioClip mancry, AudioClip kick)
	{
		var go = Original(name, true);
		var spider = go.AddComponent<greenspidercollider>();
		spider.mancry = mancry;
		spider.kickSound = kick;
		spider.spiderbite = Clip("spider bite");
		spider.spiderdie = Clip("spider die");
		spider.Eric = eric;
		spider.outter = go;
		return go;
	}
}
