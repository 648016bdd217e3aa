/*
 * Tracks win and loss for one hero. While the hero touches a LevelComplete-layer object, Update
 * adds up the contact time. After CompleteWaitTime seconds of unbroken contact the hero counts as
 * complete, and checkAllHeroComplete spawns the win animation once every hero tagged Hero1 to
 * Hero3 is complete. Falling below y -5, running past the level time, or an outside setGameOver
 * call spawns the fail animation. Either outcome stops the shared clock and destroys this hero.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	public  int MaxLevelNum=0;
	public float CompleteWaitTime=3f;		
	
	public GameObject Animation_Win;	
	public GameObject Animation_Fail;
	public AudioClip GameSound;
	public AudioClip GameSound_Christmas;
	private float curCompleteTime=0;
	private bool isTimeing=false;

	private Transform trans ;
	private   bool  isGameOver=false;
	private bool isAllComplete=false;
	private bool ThisHeroISComplete=false;
	// Use this for initialization
	void Start () {
		// Levels from 55 up get the alternate music and the ChristmasWin check in Update.
		if(GameData.getGameLevel()>=55)
		{
			Debug.Log ("playsound: merryChristmas");
			SoundManager.playSound ("GameSound", GameSound_Christmas, true,false);
		}
		else
		{
			SoundManager.playSound ("GameSound", GameSound, true,false);
		}
		trans=transform;
		// Every instance resets the shared clock when it starts.
		GameData.setCurTime(0);
	}
	
	// Update is called once per frame
	void Update () {
		if(!isGameOver)
		{
			if(isTimeing)
			{
				curCompleteTime+=Time.deltaTime;
			}
			
			// Stays true each frame once reached, so checkAllHeroComplete reruns until every hero
			// is done.
			if(curCompleteTime>=CompleteWaitTime)
			{
				ThisHeroISComplete=true;
				checkAllHeroComplete();
			}

			GameOver();	
		}
		// Runs regardless of isGameOver, until this object is destroyed.
		if(GameData.getGameLevel()>=55)
		{
			checkChristmasComplete();
		}
	}
	
	void OnGUI()
	{
		if(isAllComplete)
		{
					GUI.BeginGroup( new Rect( Screen.width/2 - 50, Screen.height/2 - 50, 100, 100 ) );
					GUI.Label(new Rect(0, 0, 100, 50),"congratulation !!");
					
					if( GUI.Button(new Rect(0, 40 ,100, 50), "OK") )
					{
						isAllComplete = false;
					}
					
					GUI.EndGroup();
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.layer==LayerMask.NameToLayer("LevelComplete") )
		{
			isTimeing=true;
		}	

		if(collision.gameObject.layer==LayerMask.NameToLayer("Christmas_Rab") )
		{
			Debug.Log ("collision Christmas_Rab");
			Item item = collision.gameObject.GetComponent<Item>();
			// Touching a Christmas_Rab-layer object breaks it through Item.RunBreak.
			item.RunBreak();
		}	
	}
	
	/// <summary>
	/// Leaving the goal resets the timer, so contact must be unbroken for the full wait.
	/// </summary>
	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.layer==LayerMask.NameToLayer("LevelComplete") )
		{
			isTimeing=false;
			
			curCompleteTime=0;	
		}	
	}


	void GameOver ()
	{
		// The fall check comes first; the timeout fires only when the clock is strictly above
		// LEVEL_TIME.
		if (trans.position.y < -5)
		{
			setGameOver(true);

			
		}
		else if(GameData.getCurTime()>GameData.LEVEL_TIME)
		{
			setGameOver(true);
		}
	}
	/// <summary>
	/// Passing false only clears the flag. Passing true stops timing, spawns the fail animation
	/// offset by its prefab position, and destroys this hero.
	/// </summary>
	public void setGameOver(bool gameOver)
	{
		isGameOver=gameOver; 
		if(isGameOver)
		{	
			GameData.setIsRunTiming(false);
			Vector3 fpos = transform.position + Animation_Fail.transform.position;
			
			Instantiate (Animation_Fail, fpos, Animation_Fail.transform.rotation);
			
			Destroy(gameObject);
		}
	}


	/// <summary>
	/// Hero tags with no object count as complete. For example, if only Hero1 exists and is
	/// complete, the flags are true, true, true and the win animation spawns.
	/// </summary>
	void checkAllHeroComplete()
	{
		//获得所有的hero
		GameObject hero1 = GameObject.FindWithTag ("Hero1");
		GameObject	hero2 =GameObject.FindWithTag ("Hero2");
		GameObject	hero3 = GameObject.FindWithTag ("Hero3");

	
		LevelComplete complete1,complete2,complete3;
		bool isComplete_h1=false,isComplete_h2=false,isComplete_h3=false;
		Debug.Log (hero1+"  "+hero2+"  "+hero3+"  ");
		if(hero1!=null)
		{
			complete1=hero1.GetComponent<LevelComplete>();
			isComplete_h1=complete1.ThisHeroISComplete;
		}else{
			isComplete_h1=true;
		}
		
		if(hero2!=null)
		{
			complete2=hero2.GetComponent<LevelComplete>();
			isComplete_h2=complete2.ThisHeroISComplete;
		}else{
			isComplete_h2=true;
		}

		if(hero3!=null)
		{
			complete3=hero3.GetComponent<LevelComplete>();
			isComplete_h3=complete3.ThisHeroISComplete;
		}else{
			isComplete_h3=true;
		}
		
		Debug.Log (isComplete_h1+"  "+isComplete_h2+"  "+isComplete_h3+"  ");
		
		if(isComplete_h1 &&isComplete_h2&&isComplete_h3)
		{
			GameData.setIsRunTiming(false);
			Vector3 cpos = transform.position + Animation_Win.transform.position;
			
			Instantiate (Animation_Win, cpos, Animation_Win.transform.rotation);
			
			Destroy(gameObject);
		}
	}

	void checkChristmasComplete()
	{

		GameObject[] rabobjs=GameObject.FindGameObjectsWithTag("ChristmasWin");
		// With no ChristmasWin objects left, the Excellent level is loaded; any that fall below y
		// -5 end the game.
		if(rabobjs.Length==0)
		{
			GameData.LoadLevel("Excellent");
		}
		foreach(GameObject rabobj in rabobjs)
		{
			if(rabobj.transform.position.y<-5)
			{
				setGameOver(true);
			}
		}

		
	}
}
