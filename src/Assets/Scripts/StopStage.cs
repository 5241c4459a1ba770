/*
 * Win check for a stopping stage. Both StopCube zones must have held a vehicle for over one
 * second, and that vehicle's heading must be within 20 degrees of this object's. Then it flags a
 * win, pauses play and spawns the WinMenu prefab under the tk2dUIManager object.
 */
using UnityEngine;

public class StopStage : MonoBehaviour 
{
	public StopCube cube1;
	public StopCube cube2;

	public bool isShowCube;

	bool winOver = false;

	string notice;

	// Use this for initialization
	void Start () {
		if(!isShowCube){
			cube2.renderer.enabled = false;
			cube1.renderer.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(!winOver && !GameData.isGameOver && cube1.time > 1.0f && cube2.time > 1.0f){			
			float cubeY = this.transform.eulerAngles.y;
			float carY = cube2.hitObject.transform.eulerAngles.y;

			// Euler angles lie in 0 to 360, so the raw difference can wrap. For 350 and 5 it is
			// 345, which the >340 test also accepts.
			float distY = Mathf.Abs(cubeY - carY);
			if(distY<20 || distY>340){
				// winOver stops later frames from spawning the menu again.
				winOver = true;

				GameData.isStop = true;
				GameData.isWin = true;

				GameObject root = GameObject.Find("tk2dUIManager");
				GameObject optionGui = (GameObject)Instantiate(Resources.Load("Prefab/WinMenu"));
				optionGui.transform.parent = root.transform;
			}
		}
	}

	void OnGUI(){
	}
}
