/*
 * Runs a level-select pager that is swiped sideways. While the button is held, pagesParent follows
 * the pointer and the page nearest x = 0 gets the lit dot. On release, a quick flick changes the
 * page and a slow drag snaps back to the current page. Pages sit pageInterval apart, so page n is
 * centred when pagesParent is at -pageInterval*n. Start copies the music settings from GameData
 * onto the main camera's audio, and the back button is hooked to the start screen only while this
 * component is enabled.
 */
using UnityEngine;

public class ChooseLevelControl : MonoBehaviour 
{
	public float pageInterval = 3.5f;
	
	public tk2dSprite[] dots;
	public GameObject[] pages;
	public GameObject pagesParent;
	int currentPage = 0;
	
	Vector3 begin;
	Vector3 tempPos;
	bool isTouch = false;
	/// <summary>
	/// Seconds the current press has lasted; a release within 0.3 s counts as a flick.
	/// </summary>
	float deltaTime = 0.05f;
	int interval = 100;
	
	public tk2dUIItem b_Goback;
	[HideInInspector]
	public GameObject loadingPlayerPrefs;
	
	
	void OnEnable ()
	{
		b_Goback.OnClick += GameData.LoadStartSurface;
	}
	
	void OnDisable ()
	{
		b_Goback.OnClick -= GameData.LoadStartSurface;
	}
	
	// Use this for initialization
	void Start ()
	{
		GameData.loadingPlayerPrefs = loadingPlayerPrefs;
		Camera.main.audio.mute = !GameData.isOnBgm;
		Camera.main.audio.volume = GameData.bgmValue;
		// A zero-duration move snaps straight to the current page at startup.
		iTween.MoveTo(pagesParent, new Vector3(-pageInterval*currentPage, 0, 0), 0);
	}
	// Update is called once per frame
	void Update ()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				Application.LoadLevel("StartSurface");	
			}
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			begin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			tempPos = pagesParent.transform.position;
			isTouch = true;
			deltaTime = 0;
		}
		
		if(isTouch)
		{
			// Only x follows the pointer, offset by the world-space distance dragged since the
			// press.
			pagesParent.transform.position = new Vector3(tempPos.x + Camera.main.ScreenToWorldPoint(Input.mousePosition).x - begin.x, 0, 0);
			dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("DarkDot");
			currentPage = GetCurrentPage();
			dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("LightDot");
			deltaTime += Time.deltaTime;
		}
		
		if(Input.GetMouseButtonUp(0))
		{	
			isTouch = false;
			if(deltaTime <= 0.3f)
			{
				float distance = Camera.main.ScreenToWorldPoint(Input.mousePosition).x - begin.x;
				// A flick of more than 0.5 world units to the right goes back a page and one to
				// the left goes forward; smaller moves snap back.
				if(distance > 0.5f)
				{
					PrePage();
				}
				else if(distance < -0.5f)
				{
					NextPage();
				}
				else
				{
					pagesParent.transform.position = new Vector3(-pageInterval*currentPage, 0, 0);
				}
			}
			else
			{
				pagesParent.transform.position = new Vector3(-pageInterval*currentPage, 0, 0);
			}
		}
	}
	
	void NextPage()
	{
			dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("DarkDot");
			// Clamped at the last page, so a flick past the end re-centres it.
			if(currentPage < pages.Length-1)
			currentPage ++;
			dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("LightDot");
			iTween.MoveTo(pagesParent, new Vector3(-pageInterval*currentPage, 0, 0), 0.2f);
	}
	
	void PrePage()
	{
			dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("DarkDot");
			if(currentPage > 0)
			currentPage --;
			dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("LightDot");
			iTween.MoveTo(pagesParent, new Vector3(-pageInterval*currentPage, 0, 0), 0.2f);
	}
	
	void ScalePages(float scale, float time = 0.2f)
	{
		for(int i=0; i<pages.Length; i++)
		{
			iTween.ScaleTo(pages[i], new Vector3(scale, scale, scale), 0.2f);
		}
	}
	
	void MovePages(float delta, float time)
	{
		for(int i=0; i<pages.Length; i++)
		{
			iTween.MoveAdd(pages[i], new Vector3(delta, 0, 0), time);
		}
	}
	
	int GetCurrentPage()
	{
		// Picks the page whose world x is closest to zero, keeping the first one on ties.
		float min = Mathf.Abs(pages[0].transform.position.x);
		int index = 0;
		for(int i=1; i<pages.Length; i++)
		{
			if(min > Mathf.Abs(pages[i].transform.position.x))
			{
				index = i;
				min = Mathf.Abs(pages[i].transform.position.x);
			}
		}
		return index;
	}
	
	void OnGUI()
	{
	}
}
