// The start: does the engine's and PlayMaker's part (see README).
using System;
using System.Reflection;
using CnControls.Playmaker;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Example {
	static CharacterController2D character;
	static CharacterControllerDemo demo;
	static SpriteRenderer background;
	static int hits;
	/// <summary>
	/// Both actions are polled once per frame, after the scene's components have run Update; Frame
	/// reads their results and the event they sent.
	/// </summary>
	static CnInputGetButtonDown down = new();
	static CnInputGetButtonUp up = new();

	/// <summary>
	/// Runs one frame per line of standard input until input ends, and prints each frame's state
	/// line.
	/// </summary>
	public static void Main() {
		Start();
		for (string line; (line = Console.ReadLine()) != null; )
			Console.WriteLine(Frame(line));
	}

	/// <summary>
	/// Each action is Reset before its fields are set, because Reset clears SendEvent and
	/// StoreResult, as the tests assert.
	/// </summary>
	public static void Start() {
		Time.deltaTime = 0.1f;
		SceneManager.buildScenes = new Action[] { BuildScene0 };
		SceneManager.LoadScene(0);
		down.Reset();
		up.Reset();
		// One Fsm is shared, so the event that Frame shows comes from whichever action sent last;
		// up polls after down.
		down.Fsm = up.Fsm = new Fsm();
		down.SendEvent = new FsmEvent { Name = "pressed" };
		up.SendEvent = new FsmEvent { Name = "released" };
		down.StoreResult = new FsmBool();
		up.StoreResult = new FsmBool();
	}

	// The character collides with layer 9, the obstacle's.
	static void BuildScene0() {
		var player = new GameObject(0, 0, 8);
		player.AddComponent<CircleCollider2D>();
		player.AddComponent<Rigidbody2D>();
		var sprite = player.AddComponent<SpriteRenderer>();
		character = player.AddComponent<CharacterController2D>();
		character.collideLayer = 1 << 9;
		character.OnControllerColliderHit += collider => hits++;
		// The obstacle sits 1.5 to the right, and both radii are 0.5, so the two circles touch
		// once the player's centre reaches x 0.5.
		new GameObject(1.5f, 0, 9).AddComponent<CircleCollider2D>();
		background = new GameObject(0, 1.5f, 0).AddComponent<SpriteRenderer>();
		demo = new GameObject(0, 0, 0).AddComponent<CharacterControllerDemo>();
		// Its private [SerializeField] fields, as the engine's scene loader fills them.
		foreach (var (field, value) in new (string, object)[] { ("controller", character), ("characterSpriteRenderer", new[] { sprite }), ("bgSpriteRenderer", new[] { background }) })
			typeof(CharacterControllerDemo).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(demo, value);
	}

	/// <summary>
	/// A line is either "reset" or the two axes followed by held button names, as in "1 0.5 Fire1";
	/// an empty line fails on words[0], and a single number fails on words[1].
	/// </summary>
	public static string Frame(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Cleared each frame, so the output shows only an event sent this frame, or "-".
		down.Fsm.LastEvent = null;
		if (words[0] == "reset") {
			// Nothing is polled here: the axes, the held buttons and both stored results keep
			// their last values.
			demo.ResetLevel();
		} else {
			Input.SetFrame(float.Parse(words[0]), float.Parse(words[1]), words[2..]);
			GameObject.SendToAll("Update");
			down.OnUpdate();
			up.OnUpdate();
		}
		var p = character.transform.position;
		return $"position {p.x:0.00} {p.y:0.00} order {character.GetComponent<SpriteRenderer>().sortingOrder} background {background.sortingOrder} hits {hits} event {down.Fsm.LastEvent?.Name ?? "-"} down {down.StoreResult.Value} up {up.StoreResult.Value}";
	}
}
