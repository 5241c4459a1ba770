/*
 * Runs a horizontally swipeable help screen with a row of dot indicators. Pressing records the
 * pointer and parent positions, and while held the parent follows the pointer's world-space x.
 * Throughout the drag, the lit dot tracks whichever page is nearest world x = 0. On release, a
 * press of 0.3 s or less that moved more than 0.5 world units flips one page. Anything else snaps
 * the parent to -pageInterval × currentPage, so page 2 with an interval of 3.5 sits at x = -7.
 */
using UnityEngine;

public class HelpControl : MonoBehaviour {
	
	// 用上瓣上的红点表示第几页
	public tk2dSprite[] dots;
	
	// 装载帮助界面的数组
	public GameObject[] helpPages;
	
	// 装载帮助界面的父对象
	public GameObject pagesParent;
	
	// 帮助页的间距
	public float pageInterval = 3.5f;
	
	// 返回按钮
	public tk2dUIItem b_Goback;
	
	/// <summary>
	/// True from mouse-down to mouse-up; while set, Update drags the pages every frame.
	/// </summary>
	private bool isTouch;
	
	// 标识当前页面
	private int currentPage;
	
	// 手指按下的时间
	private float deltaTime;
	
	// 定义手指按下的位置和之后的位置
	private Vector3 begin;
	
	// 用来保存手指按下时父对象父对象的位置
	private Vector3 tempPos;
	public static bool scaleFlag = false;

	void OnEnable()
	{
		b_Goback.OnClick += GameData.LoadStartSurface;
	}
	
	void  OnDisable()
	{
		b_Goback.OnClick -= GameData.LoadStartSurface;
	}
	/// <summary>
	/// Applies the saved music on/off flag and volume to the main camera's audio source.
	/// </summary>
	void Start () {
		Camera.main.audio.mute = 	!GameData.isOnBgm;
		Camera.main.audio.volume = GameData.bgmValue;
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			// On Android the hardware back key leaves help for the start screen.
			if( Input.GetKeyUp(KeyCode.Escape) )
			{
				GameData.LoadStartSurface();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			begin = Camera.main.ScreenToWorldPoint (Input.mousePosition)	;
			
			tempPos = pagesParent.transform.position;	
			isTouch = true;
			deltaTime = 0;
		}
		if(isTouch)
		{					
			// Offsets the parent by the pointer's horizontal travel since the press; y and z are
			// forced to 0.
			pagesParent.transform.position = new Vector3(	tempPos.x + (Camera.main.ScreenToWorldPoint (Input.mousePosition).x - begin.x),0,0);
			
			// The old dot is darkened before currentPage changes, so exactly one dot stays lit.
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
				// A positive delta means a drag to the right, which reveals the previous page.
				float deltaPos = Camera.main.ScreenToWorldPoint(Input.mousePosition).x - begin.x;
				if(deltaPos >0.5f)
				{
					PrePage();
				}
				else if(deltaPos < -0.5f)
				{
					NextPage();
				}
				else
				{
					pagesParent.transform.position =  new Vector3(-pageInterval*currentPage ,0,0);
				}
			}
			else
			{
				pagesParent.transform.position =  new Vector3(-pageInterval*currentPage ,0,0);
			}
		
		}
	}
	
	/// <summary>
	/// Clamps at the last page; there it only re-lights the same dot and tweens the parent back
	/// into place over 0.2 s.
	/// </summary>
	private void NextPage()
	{
		dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("DarkDot");
		if(currentPage < helpPages.Length-1)
		{
			currentPage ++;
		}
		dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("LightDot");
		iTween.MoveTo(pagesParent, new Vector3(-pageInterval*currentPage,0,0),0.2f);
	}
	/// <summary>
	/// Mirror of NextPage that stops at page 0.
	/// </summary>
	private void PrePage()
	{
		dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("DarkDot");
		if(currentPage > 0)
		{
			currentPage--;
		}
			dots[currentPage].spriteId = dots[currentPage].GetSpriteIdByName("LightDot");
		iTween.MoveTo(pagesParent, new Vector3(-pageInterval*currentPage,0,0),0.2f);
	}
	
	private void ScalePages(float scale, float time = 0.2f)
	{
		for(int i=0; i < helpPages.Length; i++)
		{
		}
	}
	private void MovePages(float delta, float time)
	{
		for(int i=0; i < helpPages.Length; i++)
		{
		}
	}
	/// <summary>
	/// Returns the index of the page whose world x is closest to 0. A tie keeps the lower index,
	/// and at least one page must exist.
	/// </summary>
	int GetCurrentPage()
	{
		float minpoint =Mathf.Abs(	helpPages[0].transform.position.x);
		int currPageIndex = 0 ;
		for(int i=	1; i < helpPages.Length; i++)
		{
			if(minpoint > Mathf.Abs(	helpPages[i].transform.position.x) )
			{ 
				currPageIndex = i;
				minpoint = Mathf.Abs(	helpPages[i].transform.position.x);
			}
			
		}
		return 	currPageIndex;
	}
	void  OnGUI()
	{
	}
}
