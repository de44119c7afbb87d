/*
 * Drives the character controller, the example host and the two button actions through the stubbed
 * engine, then checks positions, hit counts, sorting orders and sent events. Scene, input and time
 * are static and carry over between tests, so each test first loads its own scene or calls
 * Example.Start.
 */
using System;
using CnControls.Playmaker;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the tests share the engine's static state, so they run one at a time.
public class GameTests {
	// Two tiles of one wall 0.1 to the character's right.
	[Theory]
	[InlineData(2, 2, 9, 0.01, 0.19, 2)] // at an angle into it: slides
	[InlineData(2, 0, 9, 0, 0, 2)]       // straight into it: stops
	[InlineData(2, 0, 3, 0.2, 0, 0)]     // off collideLayer: passed through
	public void MoveSlidesStopsAndReportsHits(float vx, float vy, int obstacleLayer, float x, float y, int hits) {
		CharacterController2D character = null;
		int reported = 0;
		SceneManager.buildScenes = new Action[] { () => {
			var player = new GameObject(0, 0, 8);
			player.AddComponent<CircleCollider2D>();
			character = player.AddComponent<CharacterController2D>();
			character.collideLayer = 1 << 8 | 1 << 9;
			character.OnControllerColliderHit += collider => reported++;
			// Two identical colliders share one spot, so one contact reports two hits; reach is 2
			// + 0.5 = 2.5, which leaves a 0.1 gap from centre 2.6.
			for (int n = 0; n < 2; n++) new GameObject(2.6f, 0, obstacleLayer).AddComponent<CircleCollider2D>().radius = 2;
		} };
		SceneManager.LoadScene(0);
		// Set after loading and before moving, so in the free case a velocity of 2 carries the
		// character 2 × 0.1 = 0.2.
		Time.deltaTime = 0.1f;
		character.move(new Vector2(vx, vy));
		Assert.InRange(character.transform.position.x, x - 0.01f, x + 0.01f);
		Assert.InRange(character.transform.position.y, y, y + 0.02f);
		Assert.Equal(hits, reported);
	}

	[Fact]
	public void AxesMoveAndSortAndResetPutsBack() {
		Example.Start();
		Assert.StartsWith("position 0.20 0.10 order -10 background -150 hits 0 ", Example.Frame("1 0.5"));
		Assert.StartsWith("position 0.20 0.10 order -10", Example.Frame("0 0"));
		// Only the position and the order are checked after reset; the hit count is not.
		Assert.StartsWith("position 0.00 0.00 order 0", Example.Frame("reset"));
	}

	[Theory]
	[InlineData(typeof(CnInputGetButtonDown), 1)]
	[InlineData(typeof(CnInputGetButtonUp), 3)]
	public void ButtonActionFiresOnItsFrameOnly(Type type, int frame) {
		// dynamic lets one body serve both action types, which share member names but are passed
		// in as a Type.
		dynamic action = Activator.CreateInstance(type);
		action.Reset();
		Assert.Equal("Fire1", action.ButtonName.Value);
		Assert.Null(action.SendEvent);
		Assert.Null(action.StoreResult);
		var sent = new FsmEvent();
		action.Fsm = new Fsm();
		action.SendEvent = sent;
		action.StoreResult = new FsmBool();
		// Fire1 is held on frames 1 and 2 only, so it goes down on frame 1 and up on frame 3; on
		// frame 2 it is held both before and now, so neither edge fires.
		for (int i = 0; i < 5; i++) {
			// Cleared so that an event from an earlier frame cannot pass as this frame's event.
			action.Fsm.LastEvent = null;
			Input.SetFrame(0, 0, i == 1 || i == 2 ? new[] { "Fire1" } : new string[0]);
			action.OnUpdate();
			Assert.Equal(i == frame, action.StoreResult.Value);
			Assert.Equal(i == frame ? sent : null, action.Fsm.LastEvent);
		}
	}
}
