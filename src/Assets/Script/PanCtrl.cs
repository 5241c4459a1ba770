/*
 * Turns this sprite into a finger-driven dial. Start converts its position to the dial's
 * screen-space centre through UIcamera and dims the sprite to 60% alpha. While no finger is
 * tracked, the first touch that begins on this collider is captured and the sprite turns opaque.
 * From then on, each frame adds the signed angle between the previous and current centre-relative
 * touch vectors, clamped to ±360°. When that finger lifts, the angle drifts back toward zero at
 * backSpeed degrees per second.
 */
using UnityEngine;

public class PanCtrl : MonoBehaviour {
	
	/// <summary>
	/// Accumulated dial rotation in degrees around z, kept within -360..360 while dragging.
	/// </summary>
	public float angle = 0;
	float nowAngle = 0;
	Vector2 panCenter ;
	Vector2 cPoint;
	Vector2 sPoint;
	public Camera UIcamera;
	bool isTouch = false;
	int fingerId;
	Touch nowTouch;
	public float backSpeed = 50.0f;
	int fingerIndex = -1;
	
	tk2dSprite sprite;
	void Start () {

		Vector3 tempPos = UIcamera.WorldToScreenPoint(transform.position);
		panCenter.Set(tempPos.x, tempPos.y);
		Debug.Log(panCenter);	
		sprite = GetComponent<tk2dSprite>();
		sprite.color = new Color(1f,1f,1f,0.6f);
		
	}
	
	void Update ()
	{
		RaycastHit hit ;
		Ray ray ;
		bool isHit =false;
		Touch newTouch;
		if(isTouch == false)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				 newTouch = Input.GetTouch(i);
				 ray = UIcamera.ScreenPointToRay(newTouch.position);
				 // Ray-casts only against this object's own collider, using a very long range.
				 isHit = collider.Raycast(ray, out hit, 100000000f);
				if(isHit &&newTouch.phase == TouchPhase.Began )
				{
					isTouch = true;
					sprite.color = new Color(1f,1f,1f,1f);
					fingerId = newTouch.fingerId;
					nowTouch = newTouch;
					fingerIndex = i;
					cPoint.Set(nowTouch.position.x,nowTouch.position.y );
					// Touch positions are made relative to the dial centre, so angles are measured
					// around it.
					cPoint -= panCenter; 
					sPoint = cPoint;
					break;
				}
			}
		}
		else
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Ended && touch.fingerId == fingerId)
				{
					isTouch = false;
					sprite.color = new Color(1f,1f,1f,0.6f);
					break;
				}
			}
		} 
		
		
		
		if(isTouch)
		{
			foreach ( Touch temp in Input.touches)
			{
				if(temp.fingerId == fingerId)
				{
					cPoint = temp.position;					
				}
			}
			
			cPoint -= panCenter; 
			int flag =0;
			// Vector2.Angle is unsigned, so the direction comes from comparing atan(y/x) of the
			// two vectors, which grows with counterclockwise motion within the half-plane x > 0 or
			// x < 0.
			float currentPointAngle =Mathf.Atan(cPoint.y / cPoint.x );
			float lastPointAngle = Mathf.Atan(sPoint.y / sPoint.x);
			
			if(currentPointAngle >lastPointAngle)
			{
				flag = 1;
			}
			else
			{
				flag = -1;
			}
			
			nowAngle = flag* Vector2.Angle(cPoint, sPoint);		
			
			angle += nowAngle ;
			
			nowAngle = 0;
			
			// The current vector becomes the reference for next frame, so rotation accumulates
			// frame by frame.
			sPoint = cPoint ;
			
			if(angle > 360f)
			{
				angle = 360f;
			}
			if(angle < -360.0f)
			{
				angle = -360.0f;
			}
		
			transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
		}
		else
		{
			// Ceil decides when to stop returning. With backSpeed 50 and a 0.02 s frame, an angle
			// of 0.5 drops to -0.5; Ceil of that is 0, so neither branch runs and the dial rests
			// just below zero.
			if(Mathf.Ceil(angle)>0)
			{
				angle -= backSpeed * Time.deltaTime;
			}
			if(Mathf.Ceil(angle) <0)
			{
				angle += backSpeed * Time.deltaTime;
			}
			transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
		}
	}
}
