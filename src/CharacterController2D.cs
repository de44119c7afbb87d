/*
 * Moves a circle-shaped object by a requested per-second velocity and turns blocked movement into
 * sliding along surfaces. move casts the circle ahead, subtracts from the move each part that
 * points into a hit surface, then casts again along the adjusted path and cancels the step if
 * something still blocks it. Every hit collider other than its own is reported through
 * OnControllerColliderHit.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(CircleCollider2D))]
public class CharacterController2D:MonoBehaviour
{
	public LayerMask collideLayer;

	[HideInInspector]
	public CircleCollider2D characterCollider;

	public delegate void colliderDelegate (Collider2D collider);

	Vector2 moveDirection;

	public colliderDelegate OnControllerColliderHit;

	/// <summary>
	/// Shared by both casts in move; at most 20 hits are read per cast.
	/// </summary>
	RaycastHit2D[] hits = new RaycastHit2D[20];

	RaycastHit2D hit;

	void Awake ()
	{
		if (characterCollider == null) {
			characterCollider = GetComponent<CircleCollider2D>();
		}
	}

	public void move (Vector2 _moveDirection)
	{
		Vector2 normalizedVector;

		float colToMovementAngle;

		Vector2 movDistance;

		Vector2 constrainMovDistance = Vector2.zero;

		int hitCount;

		float length = _moveDirection.magnitude;

		//将_moveDirection标准化
		moveDirection = _moveDirection.normalized;
	
		movDistance = moveDirection * length;

		//碰撞检测
		hitCount = Physics2D.CircleCastNonAlloc (characterCollider.transform.position + (Vector3)characterCollider.offset, characterCollider.radius + 0.05f, moveDirection, hits , Time.deltaTime * length, collideLayer);


		//遍历检测到的碰撞物
		for (int i = 0; i < hits.Length && i < hitCount; i++) {
			hit = hits [i];

			if (hit.collider != null && hit.collider != characterCollider) {



				//消息
				OnControllerColliderHit (hit.collider);
			

				//法线
				normalizedVector = hit.normal;
			

				//碰撞面与剩余移动的夹角 
				colToMovementAngle = Vector2.Dot (normalizedVector, (movDistance - constrainMovDistance));
			

				//改变物体的轨迹
				if (colToMovementAngle < 0) {
					// The normal scaled by the negative dot product is added, which removes only
					// the part of the move pushing into the surface: moving (2,2) against normal
					// (-1,0) gives dot -2 and constraint (2,0), leaving (0,2) to slide along the
					// wall.
					constrainMovDistance += normalizedVector * colToMovementAngle;
																	

				}
			}
		}

		movDistance = movDistance - constrainMovDistance;

		// The second cast uses a slightly smaller margin along the slid path; a hit facing against
		// it beyond the -0.01 tolerance zeroes the whole step.
		hitCount = Physics2D.CircleCastNonAlloc (characterCollider.transform.position + (Vector3)characterCollider.offset, characterCollider.radius + 0.03f, movDistance, hits, Time.deltaTime * length, collideLayer);

				for (int i = 0; i < hits.Length && i < hitCount; i++) {
						hit = hits [i];

				if (hit.collider != characterCollider) {
				
					//碰撞就发送消息
					OnControllerColliderHit (hit.collider);

					normalizedVector = hit.normal;

					colToMovementAngle = Vector2.Dot (normalizedVector, (length * movDistance)) ;

								if (colToMovementAngle < -0.01f) {
							movDistance = Vector2.zero;
										break;

								}

						}
				}
		
		// The input is a velocity, so the step is scaled by frame time.
		transform.position = (Vector2)transform.position + movDistance*Time.deltaTime;
		     
	}


}
