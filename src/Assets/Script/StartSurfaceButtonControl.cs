/*
 * Animates a start-screen box. Start stops the animator and hides the picture and caption by
 * scaling them to zero. OpenBox plays "Open" and returns its duration so callers can wait. Halfway
 * through, the caption slides down from 0.08 above its position while the picture grows from zero.
 * For a time of 1, the reveal starts at 0.5 s and ends at 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class StartSurfaceButtonControl : MonoBehaviour{
	
	public  tk2dSprite t_Pic;
	public  tk2dSprite t_txt;
	public tk2dSpriteAnimator animator;
	public float  deltaTime = 1; 
	void Start (){
		HidePic();
	}
	
	void Update (){
	
	}
	public void  HidePic(){
		animator.Stop();
		t_Pic.transform.localScale = new  Vector3(0,0,0);
		t_txt.transform.localScale = new  Vector3(0,0,0);
	}
	
	public float  OpenBox(float time = 1){
		deltaTime = time;
		animator.Play("Open");
		StartCoroutine(ShowPic(deltaTime));
		return deltaTime;
	}
	IEnumerator  ShowPic(float sec){
		yield  return   new WaitForSeconds(sec *0.5f);
		t_txt.transform.localScale =new Vector3(1,1,1);
		iTween.MoveFrom(t_txt.gameObject,new Vector3(t_txt.transform.position.x,t_txt.transform.position.y+0.08f,t_txt.transform.position.z),sec);
		t_Pic.transform.localScale = new Vector3(1,1,1);
		iTween.ScaleFrom(t_Pic.gameObject,new Vector3(0,0,0),sec);
	}
	

}
