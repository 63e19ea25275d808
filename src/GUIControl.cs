using UnityEngine;
using System.Collections;

public class GUIControl : MonoBehaviour
{
	//Public
	public Texture2D clockIcon;
	public Texture2D hpIcon;
	public Texture2D levelCompleteTitle;
	public Texture2D levelFailTitle;
	public Texture2D levelFailTitle2;
	public Texture2D playerTitle1;
	public Texture2D playerTitle2;
	public Texture2D playerTitle3;
	public GUIStyle contactIcon;
	public GUIStyle replayBtn;
	public GUIStyle homeBtn;
	public GUIStyle moreGamesBtn;
	public GUIStyle textStyle;
	
	public GUIStyle textBlueStyle;
	
	
	//Private. Per Frame Update
	private int roundUpSeconds;
	private int textSeconds;
	private int textMinutes;
	private string timerText;
	private float timer;
	private float initialTimer;
	private string hpText;
	private string levelText;
	private float hitSpeedTemp;
	private float hitSpeed;
	
	/// <summary>
	/// DataCenter fields are static and keep their values across scene loads, so score and every
	/// flag are reset here on each start.
	/// </summary>
	public virtual void  Start (){
		DataCenter.enableCounting = true;//update the timer now
		initialTimer = DataCenter.updateTimer;
		timer = DataCenter.updateTimer;
		DataCenter.score = 0;
		DataCenter.enableBreak = true;
		DataCenter.enableSpawnOnce = true;
		DataCenter.enableSpawnOnceB = true;//enable BomberBoss spawning once
		//Level Win and Level Fail
		DataCenter.levelComplete = false;
		DataCenter.levelFail = false;
		//allDestroyed
		DataCenter.allDestroyed = false;
		StartCoroutine(Blinking());
	}
	
	public virtual void  Update (){
		if (DataCenter.enableCounting){
			//Count-down code
			timer = timer - Time.deltaTime;
		}
		// Win check runs once, since enableSpawnOnce is cleared; the win and fail checks both need
		// it set, so only one of them can fire.
		if (DataCenter.allDestroyed && timer > 0 && DataCenter.enableSpawnOnce){ //if all destroyed and time remain
		//Time remaining
			DataCenter.enableCounting = false; //do not count anymore
			DataCenter.enableSpawnOnce = false;//do not spawn again.
			DataCenter.levelComplete = true;
			// Hits per elapsed second: 30 hits, updateTimer 60, timer 45 gives 30 / 15 = 2.
			hitSpeedTemp = DataCenter.hitCounter/(DataCenter.updateTimer - timer); //hit per second
			// 2.3456 becomes 234.56, rounds to 235, then 2.35.
			hitSpeed = Mathf.Round(hitSpeedTemp*100)/100;//round to 2 decimal places.
			// roundUpSeconds comes from the last OnGUI pass, so the bonus uses whole seconds
			// rounded up: 14.2 s left with multiplier 10 gives 150.
			DataCenter.timeBonus = roundUpSeconds * DataCenter.bonusMultiplier;//roundUpSeconds x bonusMultiplier 
			DataCenter.score = DataCenter.score + DataCenter.levelBonus + DataCenter.timeBonus;
		}
		if (!DataCenter.allDestroyed && timer <= 0 && DataCenter.enableSpawnOnce){ 
		//Game fail, So to stop the game
			timer = 0;
			DataCenter.enableBreak = false;
			DataCenter.enableCounting = false; 
			DataCenter.enableSpawnOnce = false;
			DataCenter.levelFail = true;
		}
	}
	
	public virtual void  OnGUI (){
		GUI.Label(new Rect(0,0,64,64),clockIcon); //a Clock icon, just a decoration.
		GUI.Label(new Rect(Screen.width - 64,0,64,64),hpIcon); //a HP-Box icon, just a decoration.
		if(GUI.Button(new Rect(Screen.width - 64,Screen.height - 64,64,64),"",contactIcon)){
			Application.OpenURL(DataCenter.contactURL);
		}
		if(GUI.Button(new Rect(64,Screen.height - 64,64,64),"",replayBtn)){
			Application.LoadLevel("Game");
		}
		if(GUI.Button(new Rect(0,Screen.height - 64,64,64),"",homeBtn)){
			Application.LoadLevel("Home");
		}
		
		// Rounded up so 0.3 seconds left still reads 1.
		roundUpSeconds = Mathf.CeilToInt(timer);
		textSeconds = roundUpSeconds % 60; // Remainder operator
		textMinutes = roundUpSeconds / 60;
		timerText = roundUpSeconds.ToString();
		GUI.Label(new Rect(-4,48,64,64),string.Format("{0}", timerText), textStyle); //Displayed in top left position. Remaining time is shown by this statement
		hpText = DataCenter.updateHP.ToString();
		GUI.Label(new Rect(Screen.width - 72,48,64,64),string.Format("{0}", hpText), textStyle);
		GUI.Label(new Rect((Screen.width/2) - 128,0,256,64),string.Format("{0}", DataCenter.score), textStyle);
		levelText = DataCenter.updateLevel.ToString();
		GUI.Label(new Rect((Screen.width/2) - 64,Screen.height - 48,128,32),string.Format("LEVEL {0}", levelText), textStyle);
		// OnGUI can run several times per frame; GUI.Button returns true only on the event where
		// it was clicked.
		if(DataCenter.levelComplete){ //If Level Complete Win, Display a UI Panel
			//All destroyed
			GUI.Label(new Rect((Screen.width/2) - 192,128,384,96),levelCompleteTitle);
			GUI.Label(new Rect((Screen.width/2) - 192,224,384,64),string.Format("TIME BONUS: {0}", DataCenter.timeBonus), textStyle); //TIME BONUS:
			GUI.Label(new Rect((Screen.width/2) - 192,256,384,64),string.Format("LEVEL BONUS: {0}", DataCenter.levelBonus), textStyle); //LEVEL BONUS:
			GUI.Label(new Rect((Screen.width/2) - 192,288,384,64),string.Format("HIT SPEED: {0} hits/sec!", hitSpeed), textBlueStyle); //HIT SPEED:
			// Ranks: up to 5 hits/sec Rookie, above 5 up to 7 Trigger Happy, above 7 Super
			// Trainer; drawn only in blink-on phases, so it flashes.
			if(!(hitSpeed > 5) && DataCenter.enableBlinking){
				GUI.Label(new Rect((Screen.width/2) - 192,352,384,96),playerTitle1); //Rookie
			}
			if(!(hitSpeed <= 5) && !(hitSpeed > 7) && DataCenter.enableBlinking){
				GUI.Label(new Rect((Screen.width/2) - 192,352,384,96),playerTitle2); //Trigger Happy
			}
			if(!(hitSpeed <= 7) && DataCenter.enableBlinking){
				GUI.Label(new Rect((Screen.width/2) - 192,352,384,96),playerTitle3); //Super Trainer
			}
			if(GUI.Button(new Rect((Screen.width/2) - 64 - 128, Screen.height - 128 - 64,128,128),"",replayBtn)){ 
				//Replay
				Application.LoadLevel("Game");
			}
			if(GUI.Button(new Rect((Screen.width/2) - 64,Screen.height - 128 - 32,128,57),"",moreGamesBtn)){ 
				//More Games
				Application.OpenURL(DataCenter.fanPageURL);
			}
			if(GUI.Button(new Rect((Screen.width/2) + 64,Screen.height - 128 - 64,128,128),"",contactIcon)){ 
				//Contact
				Application.OpenURL(DataCenter.contactURL);
			}
		}
		if(DataCenter.levelFail){ //If Level Failed, Display a UI Panel
			//TimeUp HP hit 0
			GUI.Label(new Rect((Screen.width/2) - 192,128,384,96),levelFailTitle);
			GUI.Label(new Rect((Screen.width/2) - 192,224,384,96),levelFailTitle2);
			if(GUI.Button(new Rect(((Screen.width/2) - 64), 296,128,128),"",replayBtn)){//Replay
				Application.LoadLevel("Game");
			}
		}
	}
	
	/// <summary>
	/// Flips enableBlinking every blinkingInterval seconds for as long as this object lives.
	/// </summary>
	public virtual IEnumerator  Blinking (){
		while(true){
			DataCenter.enableBlinking = true;
			yield return new WaitForSeconds(DataCenter.blinkingInterval);
			DataCenter.enableBlinking = false;
			yield return new WaitForSeconds(DataCenter.blinkingInterval);
		}
	}
	
	public virtual void  Main (){
	}
}
