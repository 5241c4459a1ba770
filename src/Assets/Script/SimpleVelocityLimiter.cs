/*
 * Limits a rigidbody's speed during physics steps whenever GameData.isStop is false. Drag rises
 * linearly in squared speed, from its original value at dragStartVelocity to maxDrag at
 * dragMaxVelocity. Any speed above maxVelocity is cut back along the same direction.
 */
using UnityEngine;

public class SimpleVelocityLimiter : MonoBehaviour
{
	
	public float dragStartVelocity;
	public float dragMaxVelocity;
	public float maxVelocity;
	public float maxDrag = 1.0f	;
	
	private float originalDrag;
	Rigidbody rb;
	float sqrDragStartVelocity;
	float sqrDragVelocityRange;
	float sqrMaxVelocity;
	
	/// <summary>
	/// The drag set in the editor is captured before any adjustment, and is restored whenever the
	/// body slows down.
	/// </summary>
	void Awake()
	{
		originalDrag = rigidbody.drag;
		rb = rigidbody;
		Initialize(dragStartVelocity, dragMaxVelocity, maxVelocity, maxDrag);
	}			

	/// <summary>
	/// Can be called again to retune at runtime. Squares are precomputed so FixedUpdate compares
	/// sqrMagnitude and avoids a square root.
	/// </summary>
	public void Initialize(float dragStartVelocity, float dragMaxVelocity, float maxVelocity, float maxDrag)
	{
		this.dragStartVelocity = dragStartVelocity;
		this.dragMaxVelocity = dragMaxVelocity;
		this.maxVelocity = maxVelocity;
		this.maxDrag = maxDrag;
		
		sqrDragStartVelocity = dragStartVelocity * dragStartVelocity;
		sqrDragVelocityRange = dragMaxVelocity * dragMaxVelocity - sqrDragStartVelocity;
		sqrMaxVelocity = maxVelocity * maxVelocity;
	}

	
	
	void FixedUpdate()
	{
		if(GameData.isStop == false)
		{
			
			float sqrVel = rb.velocity.sqrMagnitude;
			if (sqrVel > sqrDragStartVelocity)
			{
				// For a start speed of 10 and max of 20, the range is 300. A speed of 15 gives
				// (225 - 100) / 300 = 0.417 of the way to maxDrag.
				rigidbody.drag = Mathf.Lerp(originalDrag, maxDrag, Mathf.Clamp01((sqrVel - sqrDragStartVelocity) / sqrDragVelocityRange));
				if (sqrVel > sqrMaxVelocity)
				{
					rb.velocity = rb.velocity.normalized * maxVelocity;
				}
			}
			else
			{
				rb.drag = originalDrag;	
			}
		}
		
	}
}
