/*
 * Build makes the main camera first and keeps its transform in camera, because Hud places every
 * HUD object relative to it. It then makes the HUD and hands those objects to the scripts on the
 * camera. After that come the ground and the player's tank, the chunks and shell prefabs and the
 * firing script. Five enemies follow from the local Enemy function, and last the vehicle, the
 * walker, the wood and the target.
 */
using UnityEngine;

/// <summary>
/// Builds the level in code, as the engine would load it from its scene: every object that the
/// scripts' fields and tags need, named after the field or after the name that the code matches.
/// The camera looks along +z; its HUD hangs just in front of it.
/// </summary>
public static class Level
{
	/// <summary>
	/// Set once by Build; a Hud call made before it is set would throw on the null camera.
	/// </summary>
	static Transform camera;

	/// <summary>
	/// Position is set before the parent, so the parent's position setter never shifts the new
	/// object.
	/// </summary>
	static GameObject Add(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = position;
		g.transform.parent = parent;
		return g;
	}

	static GameObject Box(GameObject g, float x, float y, float z)
	{
		g.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
		return g;
	}

	/// <summary>A HUD object at that screen point; a button has a collider and draws no fire unless tagged otherwise.</summary>
	static GameObject Hud(string name, float x, float y, bool active = true, bool button = true, string tag = "extra", Transform parent = null)
	{
		// Maps a screen point to a spot 1 unit in front of the unturned camera. For (760, 560): x
		// = (760 - 400) * 0.1 = 36 and y = (560 - 300) * 0.1 = 26. With the camera at (0, 10, -60)
		// that gives (36, 36, -59), and WorldToScreenPoint maps it back to (760, 560).
		Vector3 offset = new Vector3((x - Screen.width / 2f) * Camera.UnitsPerPixel, (y - Screen.height / 2f) * Camera.UnitsPerPixel, 1);
		// Children of the camera by default, so a move of the camera by CameraFollow carries them
		// along.
		GameObject g = Add(name, camera.position + offset, parent ?? camera, tag);
		if (button)
			Box(g, 3, 3, 0.2f);
		// Deactivated only after the collider is added; inactive objects' boxes are left out of
		// collisions.
		g.SetActive(active);
		return g;
	}

	static TextMesh Text(string name, float x, float y)
	{
		return Hud(name, x, y, true, false).AddComponent<TextMesh>();
	}

	public static void Build()
	{
		GameObject main = Add("Main Camera", new Vector3(0, 10, -60), null, "MainCamera");
		camera = main.transform;
		Camera cam = main.AddComponent<Camera>();

		GameObject pause = Hud("pause", 760, 560, tag: "pause");
		pause.collider.enabled = false;
		GameObject fireIcon = Hud("fire", 40, 560);
		// Sits on the same spot as fire, but starts hidden.
		GameObject firepause = Hud("firepause", 40, 560, false);
		GameObject fixCrane = Hud("fixCrane", 120, 560);
		GameObject fixAnim = Hud("fixAnim", 200, 560);
		// With a 2-second clip, animation.isPlaying stays true for 2 seconds of game time after
		// Play.
		fixAnim.AddComponent<Animation>().clip = new AnimationClip { length = 2 };
		GameObject mycrane = Hud("mycrane", 280, 560, false);
		GameObject diggerIcon = Hud("diggerIcon", 360, 560);
		GameObject pizzaboy = Hud("pizzaboy", 440, 560, false);
		GameObject controls = Hud("controls", 520, 560, false);
		TextMesh timeTM = Text("timeTM", 600, 560), cashh = Text("cashh", 680, 560);
		TextMesh count = Text("count", 600, 520), tankcount = Text("tankcount", 680, 520);
		GameObject[] lifegreen = new GameObject[7], red = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// Seven icons spaced 40 pixels (4 units) apart on one row. Each green one starts shown
			// and each red one starts hidden at the same spot.
			lifegreen[i] = Hud("lifegreen" + i, 40 + 40 * i, 520, true, false);
			red[i] = Hud("red" + i, 40 + 40 * i, 520, false, false);
		}
		GameObject message = Hud("MessageDialog", 400, 300);

		TimeController timer = main.AddComponent<TimeController>();
		// While disabled, the engine neither starts nor updates it.
		timer.enabled = false;
		timer.cam = cam;
		timer.buttonPaused = pause;
		timer.fire = fireIcon;
		timer.firepause = firepause;
		timer.fixCrane = fixCrane;
		timer.fixAnim = fixAnim;
		timer.mycrane = mycrane;
		timer.diggerIcon = diggerIcon;
		timer.pizzaboy = pizzaboy;
		timer.controls = controls;
		timer.timeTM = timeTM;
		timer.cashh = cashh;
		GameDialogs dialogs = main.AddComponent<GameDialogs>();
		dialogs.PausedDialog = Hud("PausedDialog", 400, 300, false, false);
		dialogs.FailedDialog = Hud("FailedDialog", 400, 300, false, false);
		dialogs.TimesUpDialog = Hud("TimesUpDialog", 400, 300, false, false);
		LevelStart start = main.AddComponent<LevelStart>();
		start.cam = cam;
		start.MessageDialog = message;
		// As a child of message, it is hidden whenever message is, since activeness checks
		// parents.
		start.LevelStartButton = Hud("LevelStartButton", 400, 260, parent: message.transform);

		// A 400 by 10 by 500 slab whose top is at y 0.
		Box(Add("ground", new Vector3(0, -5, 200), null, "ground"), 400, 10, 500);
		GameObject tank1 = Box(Add("tank1", new Vector3(0, 1, 0)), 4, 2, 4);
		GameObject tankmouth = Add("tankmouth", new Vector3(0, 2.5f, 0), tank1.transform);
		GameObject chunks = Add("chunks", new Vector3(0, 0, 0));
		// Removed from the scene, so only copies made by Instantiate take part.
		Engine.Prefab(chunks);
		GameObject shell = Box(Add("shell", new Vector3(0, 0, 0)), 0.5f, 0.5f, 0.5f);
		// The shell's copies share this same chunks prefab.
		shell.AddComponent<sphereray>().chunks = chunks;
		Engine.Prefab(shell);
		firearea shooting = main.AddComponent<firearea>();
		shooting.cam = cam;
		shooting.fire = shell;
		shooting.tankmouth = tankmouth;
		shooting.dragonMouthPosition = Add("dragonMouthPosition", new Vector3(0, 2.5f, 3), tankmouth.transform);
		shooting.count = count;
		shooting.speed2 = 1;

		AudioClip blast = new AudioClip("blast");
		float[] across = { -32, -16, 10, 22, 34 };
		// Each enemy patrols 20 units along z, 80 units behind the one before it.
		void Enemy<T, M>(int i) where T : MonoBehaviour, new() where M : MonoBehaviour, new()
		{
			string name = "tank" + (i + 2);
			// For i = 2: tank4 at x 10, z 70 + 160 = 230, patrolling to z 250.
			float x = across[i], z = 70 + 80 * i;
			GameObject tank = Box(Add(name, new Vector3(x, 1, z), null, "tank"), 4, 2, 4);
			tank.AddComponent<AudioSource>();
			Add(name + "smoke", new Vector3(x, 3, z), tank.transform).SetActive(false);
			for (int bar = 1; bar <= 3; bar++)
				Add(name + "bar" + bar, new Vector3(x - 3 + 1.5f * bar, 4, z), tank.transform);
			GameObject cube = Add(name + "cube", new Vector3(x, 1.5f, z), tank.transform);
			Add(name + "fire", new Vector3(x, 2.5f, z), tank.transform).SetActive(false);
			Add(name + "arrow", new Vector3(x, 6, z), tank.transform);
			tank.AddComponent<CharterScript>().path = new[] { Add(name + "path0", new Vector3(x, 1, z)).transform, Add(name + "path1", new Vector3(x, 1, z + 20)).transform };
			GameObject missile = Add("missile" + (i + 2), new Vector3(0, 0, 0));
			((dynamic)missile.AddComponent<M>()).chunks = chunks;
			Engine.Prefab(missile);
			// Each field below is bound by name at run time, so every tankdistance type must
			// declare all of them.
			dynamic script = tank.AddComponent<T>();
			script.tank = tank1;
			script.tank2 = tank;
			script.tank2cube = cube;
			script.firemissile = missile;
			script.lifegreen = lifegreen;
			script.red = red;
			script.count = tankcount;
			script.blast = blast;
			script.speed2 = 10f;
		}
		Enemy<tankdistance, enemyclone>(0);
		Enemy<tankdistance3, enemyclone3>(1);
		Enemy<tankdistance4, enemyclone4>(2);
		Enemy<tankdistance5, enemyclone5>(3);
		Enemy<tankdistance6, enemyclone6>(4);

		GameObject vehicle = Box(Add("vehicle", new Vector3(-10, 1, 20), null, "digger"), 4, 2, 4);
		vehicle.AddComponent<heicalcollision>().diggerIcon = diggerIcon;
		main.AddComponent<CameraFollow>().target = vehicle.transform;
		// The walker's box spans x -5.5 to -4.5 and the vehicle's spans -12 to -8, so they first
		// touch only after a move.
		Box(Add("walker", new Vector3(-5, 1, 20), null, "Player"), 1, 2, 1);
		Box(Add("wood", new Vector3(20, 3, 10)), 2, 1, 2).AddComponent<woodcol>();
		Add("target", new Vector3(-25, 5, 40)).AddComponent<targetrotate>();
	}
}
