/*
 * Tracks a runner level's state: health, collected stars and disks, and whether the hero died or
 * won. TakeDamage and Heal change health, and the hero is destroyed when health reaches zero or
 * LevelWin is called. OnGUI then draws a win or lose window, whose lose buttons save the disk
 * count to PlayerPrefs.
 */
using UnityEngine;

public class ProgressController : MonoBehaviour
{
	private int currentHealth;
	
	private int distanceFromStart;
	
	public float KillPositionY=-7.0f;
	
	public Transform Hero;
	
	public int StartingHealth = 3;
	
	public float DistanceBeforeSpeedIncrement = 100.0f;
	public float SpeedIncrementAmount = .1f;
	
	public GUISkin _mySkin;
	private GameObject WEBPlayer;
	public Rect windowRect0 = new Rect(Screen.width/2-200, Screen.height/2-100, 400, 175);
	
	private int currentStar;
	private int currentDisk;
	private bool isDead;
	private bool hasWon;
	
	float timeStarted;
	
	
	private float currentOverallSpeedMultiplier = 1.0f;
	
	
	
	void Start () 
	{
		GameObject _hero= GameObject.FindGameObjectWithTag("Player");
		if(_hero)
		{
			Hero=_hero.transform;
			
			// Health comes from the RobotHealth string in PlayerPrefs, StartingHealth when none is
			// saved.
			currentHealth=int.Parse(PlayerPrefs.GetString("RobotHealth", StartingHealth.ToString())); 
			
			distanceFromStart=0;
			
			// GetInt returns 0 for a missing key, so a first run starts with zero disks.
			try{currentDisk = PlayerPrefs.GetInt("currentDisk");}
			catch{currentStar = 0;currentDisk=0;}
			
			timeStarted=Time.time;
			
			isDead = false;
			
			hasWon=false;
			
		}
	}
	
	void KillHero () 
	{
		isDead = true;
		
		Destroy(Hero.gameObject);
	}
	
	void LevelWin()
	{
		hasWon=true; 
		Destroy(Hero.gameObject);
	}
	
	public void TakeDamage() 
	{
		currentHealth--;
		// The check uses <=, so health that starts at zero or below also kills the hero on the
		// first hit.
		if(currentHealth <= 0)
		{
			KillHero();
		}
	}
	
	public void Heal() 
	{
		currentHealth++;
	}
	
	public void AddStart() 
	{
		currentStar++;
	}
	
	public void AddDisk() 
	{
		currentDisk++;
	}
	
	void Update ()
	{
		
		// While the hero is alive but its reference is lost, Update looks up the Player-tagged
		// object again each frame; after death or a win it does nothing.
		if(isDead || hasWon || Hero == null) 
		{
			if(!isDead && !hasWon)
			{
				Hero = GameObject.FindGameObjectWithTag("Player").transform;
			}
			return;
		}
		
		// The start block stands at the origin, so the hero's x is the distance run.
		distanceFromStart=(int)Hero.position.x;
	}
	
	void OnGUI ()
	{
		GUI.skin=_mySkin;
		
		// A win takes precedence over death, and both windows use windowRect0, updated from the
		// value GUI.Window returns.
		if(hasWon) 
		{
			windowRect0 = GUI.Window (0, windowRect0, DoMyWindow0, "");
		}
		else if(isDead) 
		{
			windowRect0 = GUI.Window (1, windowRect0, DoMyWindow1, "");
		}
	}
	
	void DoMyWindow0 (int windowID) 
	{
		GUI.TextArea(new Rect(windowRect0.width / 2 - 160, windowRect0.height/2-50, windowRect0.width - 80, 55),"Ты сделал это! Хорошая работа.");
		if (GUI.Button (new Rect (windowRect0.width / 2 - 100, windowRect0.height/2+10, 200, 40), "Бежать дальше"))
		{
		}
		if (GUI.Button (new Rect (windowRect0.width / 2 - 100, windowRect0.height/2+60, 200, 40), "В ангар"))
		{
		}
		// The quit button appears only outside the web player and the editor.
		if(!Application.isWebPlayer && !Application.isEditor)
		{
			if (GUI.Button (new Rect (windowRect0.width / 2 - 100, windowRect0.height/2+110, 200, 40), "Покинуть игру"))
				Application.Quit();
		}
	}
	
	void DoMyWindow1 (int windowID) 
	{
		GUI.TextArea(new Rect(windowRect0.width / 2 - 160, windowRect0.height/2-50, windowRect0.width - 80, 60),"Ты крутой бегун, но можно было и дальше: \n"+ " пробежал "+distanceFromStart+" метров");
		if (GUI.Button (new Rect (windowRect0.width / 2 - 100, windowRect0.height/2+30, 200, 40), "Перебежать"))
		{
			PlayerPrefs.SetInt("currentDisk", currentDisk);
		}
		if (GUI.Button (new Rect (windowRect0.width / 2 - 100, windowRect0.height/2+60, 200, 40), "В ангар"))
		{
			PlayerPrefs.SetInt("currentDisk", currentDisk);
		}
		if(!Application.isWebPlayer && !Application.isEditor)
		{
			if (GUI.Button (new Rect (windowRect0.width / 2 - 100, windowRect0.height/2+110, 200, 40), "Покинуть игру"))
				Application.Quit();
		}
	}
	
}
