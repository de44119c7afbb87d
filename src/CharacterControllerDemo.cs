/*
 * Drives the character from the Horizontal and Vertical axes each frame, and depth-sorts sprites
 * so that objects lower on screen draw in front.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class CharacterControllerDemo : MonoBehaviour {

	[SerializeField]
	CharacterController2D controller;

	[SerializeField]
	SpriteRenderer[] bgSpriteRenderer;

	[SerializeField]
	SpriteRenderer[] characterSpriteRenderer;

	[SerializeField]
	float moveSpeed=2f;

	void Awake(){
		// Subscribing gives the controller's hit delegate a target before move invokes it.
		controller.OnControllerColliderHit += ControllerCollide;
	}

	void Update () {
		Vector2 tp = Vector2.zero;
			
		tp.x += Input.GetAxis ("Horizontal");

		tp.y += Input.GetAxis ("Vertical");
	

		if (tp.sqrMagnitude > 0) {

			controller.move (tp*moveSpeed);

				for (int i = 0; i < characterSpriteRenderer.Length; i++) {
						// Sorting order is -100 times local y: y 1.5 gives -150, while y 0.5 gives
						// -50 and is drawn above it.
						characterSpriteRenderer [i].sortingOrder = (int)(controller.transform.localPosition.y * -100);
				}
		}

		for (int i = 0; i < bgSpriteRenderer.Length; i++) {
			bgSpriteRenderer [i].sortingOrder = (int)(bgSpriteRenderer [i].transform.localPosition.y * -100);
		}
	}

	public void ControllerCollide (Collider2D cols){

	}
		
		
	public void ResetLevel ()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex );
	}
}
