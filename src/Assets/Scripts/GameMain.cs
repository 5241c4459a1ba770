/*
 * Runs a level. Start finds the object named "Car", lowers its centre of mass, wires the gas,
 * brake, view and pause buttons, sets up the follow camera and music, and seeds GameData's timer
 * and medal thresholds. Each Update counts the timer down while not paused, turns the steering
 * control into front-wheel steer angles and drives the brake and turn lights. Button handlers only
 * set motor torque and the current brake value; Update turns these into wheel braking and
 * engine-sound fades.
 */
using UnityEngine;

public class GameMain : MonoBehaviour 
{
	public float time = 100;
	
	public Car carTarget;

	public tk2dTextMesh Timetext;
	
	public int winGold = 20;
	public int winGilver = 10;
	public int winCopper = 5;

	public tk2dButton gasButton;
	public tk2dButton breakeButton;
	
	public tk2dUIToggleButton TierodButton;
	public tk2dUIToggleButton changeViewButton;
	public tk2dUIToggleButton stopButton;
	
	public tk2dUIManager uiManager;
	public GameObject winMenu;
	
	public StopMenu stopMenu;
	
	public Camera fistCamera;
	public CameraFollow godCamera;
	
	public AudioSource bgmSound;
	
	public PanCtrl pan;
	
	public GameObject loadingPlayerPrefs;
	
	bool isMotoSoundPlaying = false;
	
	
	void Start () 
	{
		carTarget = GameObject.Find("Car").GetComponent<Car>();
		
		// Keeps x and z of the centre of mass and sets its local y to -1.
		carTarget.rigidbody.centerOfMass = new Vector3(carTarget.rigidbody.centerOfMass.x, -1, carTarget.rigidbody.centerOfMass.z);
		
		gasButton.ButtonUpEvent += this.OnGasUp;
		gasButton.ButtonDownEvent += this.OnGasDown;
		
		breakeButton.ButtonUpEvent += OnBreakUp;
		breakeButton.ButtonDownEvent += OnBreakDown;
		
		changeViewButton.OnToggle += ChangeView;
		stopButton.OnToggle += StopGame;
		
		gasButton.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
		breakeButton.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
		
		
		TierodButton.offStateGO.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
		TierodButton.onStateGO.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
		
		godCamera.target = carTarget.gameObject;
		godCamera.godPoint = carTarget.godPoint;
		
		// The camera may stray up to 5 units from the car's reference point on x and z, and SetIn
		// must run before its LateUpdate moves anything.
		godCamera.changeValue = 5;
		godCamera.isGod = true;
		godCamera.SetIn();
		
		fistCamera = carTarget.fistCamera;
		
		godCamera.enabled = true;
		fistCamera.enabled = false;
		
		if(GameData.isOnBgm)
		{
		bgmSound.volume = GameData.bgmValue;
		bgmSound.loop = true;
		bgmSound.Play();
		}
		
		GameData.gameTime = time;
		
		if(carTarget.rightLight != null)
		{
			carTarget.rightLight.enabled = false;
			carTarget.leftLight.enabled = false;
		}
		
		GameData.winGold = winGold;
		GameData.winGilver = winGilver;
		GameData.winCopper = winCopper;
		
		GameData.Reset();
		
		GameData.loadingPlayerPrefs = loadingPlayerPrefs;
	    
	}
	
	void StopGame(tk2dUIToggleButton obj)
	{
		if(!stopButton.IsOn)
		{
			stopMenu.Show();
		}
		else
		{
			stopMenu.Hide();
		}
	}
	
	void ChangeView(tk2dUIToggleButton obj)
	{
		if(godCamera.enabled)
		{
			godCamera.enabled = false;
			fistCamera.enabled = true;
			fistCamera.gameObject.active = true;
			godCamera.gameObject.active = false;
		}
		else
		{
			godCamera.enabled = true;
			fistCamera.enabled = false;
			fistCamera.gameObject.active = false;
			godCamera.gameObject.active = true;
		}
	}
	
	void OnGasDown(tk2dButton source)
	{
		gasButton.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
		
		int scale = 1;
		// With the toggle off the car reverses: the torque is negated, so maxMoto 10 gives -10 on
		// both front wheels.
		if(!TierodButton.IsOn)
		{
			scale = -1;	
		}
		carTarget.wfr.motorTorque = scale*carTarget.maxMoto;
		carTarget.wfl.motorTorque = scale*carTarget.maxMoto;
		
		if(!isMotoSoundPlaying)
		{
		carTarget.motoSound.Play();
		isMotoSoundPlaying = true;
		}
	}
	
	void OnGasUp(tk2dButton source)
	{
		gasButton.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
		
		carTarget.wfr.motorTorque = 0;
		carTarget.wfl.motorTorque = 0;	
	}
	
	
	void OnBreakDown(tk2dButton source)
	{
		// The value 100 is also the marker that Update checks to switch on the brake lights.
		carTarget.nowCarBreakToque = 100;
		breakeButton.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
	}
	
	void OnBreakUp(tk2dButton source)
	{
		carTarget.nowCarBreakToque = carTarget.carBreakToque;
		breakeButton.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
	}
	
	
	void Update () 
	{
		
		if(GameData.isGameOver)
		{
			bgmSound.Stop();
		}
		
		if(GameData.isWin)
		{
			bgmSound.Stop();
		}
		if(!GameData.isStop)
		{
			GameData.gameTime -= Time.deltaTime;
			// The cast drops the fraction and negatives show as 0, so 12.8 s shows "Time:12s".
			int secondsLeft = (int)GameData.gameTime;
			if(secondsLeft < 0)
				secondsLeft = 0;
			Timetext.text = "Time:"+secondsLeft+"s";
			Timetext.Commit();
		}
		// pan.angle is divided by 360, scaled by maxSteer and negated; for example, 90 with
		// maxSteer 30 gives -7.5.
		carTarget.wfl.steerAngle = -(pan.angle/360) * carTarget.maxSteer;
		carTarget.wfr.steerAngle = -(pan.angle/360) * carTarget.maxSteer;
		// Only leftLight is checked, but both lights are set, so both must be assigned together.
		if(carTarget.leftLight != null)
		{
			if(carTarget.nowCarBreakToque == 100)
			{
				carTarget.leftLight.enabled = true;
				carTarget.rightLight.enabled = true;
			}
			else
			{
				carTarget.leftLight.enabled = false;
				carTarget.rightLight.enabled = false;	
			}
			
			// While driving forward, a steer past 5 either way overrides the brake state and
			// leaves only one side lit.
			if(carTarget.wfl.motorTorque >0)
			{
				if(carTarget.wfl.steerAngle > 5)
				{
					carTarget.rightLight.enabled = true;
					carTarget.leftLight.enabled = false;	
				}
				if(carTarget.wfl.steerAngle < -5)
				{
					carTarget.rightLight.enabled = false;
					carTarget.leftLight.enabled = true;	
				}
			}
		}
		// With the gas released, the current brake torque goes to all four wheels. The engine
		// sound drops 0.01 per frame toward pitch 0.5 and silence, then stops once quiet, so
		// OnGasDown plays it again.
		if(carTarget.wfr.motorTorque == 0)
		{
			carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;
			carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
			carTarget.wbl.brakeTorque = carTarget.nowCarBreakToque;
			carTarget.wbr.brakeTorque = carTarget.nowCarBreakToque;
			
			if(carTarget.motoSound.pitch > 0.5f)
			{
				carTarget.motoSound.pitch -= 0.01f;
			}
			if(carTarget.motoSound.volume > 0.01f)
			{
				carTarget.motoSound.volume -= 0.01f;
			}
			else
			{
				carTarget.motoSound.volume = 0;
				isMotoSoundPlaying = false;
				carTarget.motoSound.Stop();
			}
		}
		else
		{
			// With the gas held, all brakes are released, and pitch and volume rise 0.01 per frame
			// toward 0.95 and GameData.soundValue.
			carTarget.wfl.brakeTorque = 0;
			carTarget.wfr.brakeTorque = 0;
			carTarget.wbl.brakeTorque = 0;
			carTarget.wbr.brakeTorque = 0;
			
			if(carTarget.motoSound.pitch < 0.95f)
			{
				carTarget.motoSound.pitch += 0.01f;
			}
			if(carTarget.motoSound.volume < GameData.soundValue)
			{
				carTarget.motoSound.volume += 0.01f;
			}
		}
	}
}
