/*
 * Runs a level countdown with lives. OnEnable resets lives to 5 and picks the time limit from the
 * saved "level" number. Each frame, Update shows the lives, subtracts frame time from levelTime,
 * calls levelFailed once time or lives reach zero while the game-over dialog is not yet shown,
 * and writes the remaining time to two text meshes.
 */
using UnityEngine;

public class LevelTime : MonoBehaviour {
	
	public TextMesh levelBarTime;

	private float levelTime;
	private float minutes;
	private float seconds;
	private float hours;

	private TextMesh textMesh;
	public TextMesh lifetextMesh;

    public LevelManager levelManager;
    private float miliseconds;
	private string life;
	// Use this for initialization
	void OnEnable() {
		GameConstants.life = 5;
		textMesh = gameObject.GetComponent<TextMesh> ();
	    setLevelTime();
	}
	
	// Update is called once per frame
	void Update () {
		life = string.Empty;
		life += GameConstants.life;
		lifetextMesh.text = life;
		if (miliseconds <= 0) {
						if (seconds <= 0) {
								minutes--;
								seconds = 59;
						} else if (seconds >= 0) {
								seconds--;
						}
						miliseconds = 100;
				}
		// miliseconds falls by 100 per second and refills to 100 at zero, so it cycles about once
		// a second.
		miliseconds -= Time.deltaTime * 100;
		levelTime -= Time.deltaTime;

		if ((levelTime <= 0 || GameConstants.life == 0) && !levelManager.gameOverDialouge.activeSelf) {
            levelManager.levelFailed(null);
				}
		
		// Rebuilds minutes, hours and seconds from levelTime every frame. For example, 200 s gives
		// minutes 3.33 and seconds 20, so with miliseconds at 57 the text reads "3:20:57".
		calculateTimeValeus ();
		
		string t = string.Empty;
		
		// Hours show only above 3600 s and minutes only above 60 s, since each value must exceed
		// 1.
		if (hours > 1) {
			t += (int)hours + ":";
		}
		
		if (minutes > 1) {
			t += (int)minutes + ":";
		}
		
		t += (int)seconds + ":";
		
		t += (int)miliseconds ;
		
		textMesh.text = t;
		levelBarTime.text = t;
	}
	
	private void calculateTimeValeus(){
		
		minutes = levelTime / 60;

		hours = minutes / 60;
		
		seconds = levelTime % 60;
	}
	
	private void setLevelTime(){
		
		int levelNum = PlayerPrefs.GetInt("level");
		
		switch(levelNum){
	
		case 0:
			levelTime = 1f;
		break;
				 
		case 1:
			levelTime = 200f;
		break;
	
		case 2:
			levelTime = 250f;
		break;
		
		case 3:
			levelTime = 300f;
		break;
				
		case 4:
			levelTime = 330f;
		break;
		
		case 5:
			levelTime = 420f;
		break;
			
		case 6:
			levelTime = 400;
		break;
		
		case 7:
			levelTime = 420;
		break;
		
		case 8:
			levelTime = 500;
		break;
		
		case 9:
			levelTime = 550;
		break;
			
		case 10:
			levelTime = 600;
		break;		
			
		default:
		break;			
		}
	
		PlayerPrefs.SetInt("Time",(int) levelTime);
	}
	
}
