/*
 * Signs in to Google Play Games at start and keeps its object alive across scene loads. While a
 * game scene is in its game-over state, OnGUI submits the saved highscore and mvc values to two
 * leaderboards. It then reports every achievement whose threshold they meet and clears the
 * loader's check_once flag. achievement entries 0 to 11 follow highscore thresholds from 250 to
 * 100000, and entries 12 to 23 follow mvc thresholds from 1 to 500.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class googleservice : MonoBehaviour {
	public GUISkin skin;

	public string[] leaderboard ;


	public string[] achievement ;

	/// <summary>
	/// Holds the sign-in result: true after a successful login, false after a failed one.
	/// </summary>
	public bool didnot;




	public int incrementalCount = 5;
	private string incremental="Your unique achievement id";





	
	//Signs user into Google Play Services

	void Start () {
		// Activate runs before the Social calls so that they go through Play Games.
		GooglePlayGames.PlayGamesPlatform.Activate();

		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate( (bool success) => {
				if( success ) {
					didnot =true;
					Debug.Log ("You've successfully logged in");
				}
				else {
					didnot =false;
					Debug.Log ("Login failed for some reason");
				}
			});
		}


		
	}
	void Awake()
	{
		// Kept across scene loads, so Start and its sign-in run once for this object.
		DontDestroyOnLoad(gameObject);
	}




	public void showleaderboard(){

				Social.ShowLeaderboardUI ();
	}


	public void unlockacheivement(string x){
		
	

		// Reports full progress, which unlocks the achievement; the callback only logs the
		// outcome.
		Social.ReportProgress (x, 100.0f, (bool success) => {
			if (success) {
			
				Debug.Log ("You've successfully logged in");
			}
			else {
			
				Debug.Log ("Login failed for some reason");
			}
		});

	}


	


	/// <summary>
	/// OnGUI can run several times per frame, and the check_once flag cleared at the end is what
	/// stops repeat reports.
	/// </summary>
	public void OnGUI(){




		// Runs only in scenes whose build index is above 3 and that contain an object named "watr".
		if (Application.loadedLevel > 3 && GameObject.Find ("watr") != null) {


						// Reporting needs gamestart false, gameover true, a signed-in user and
						// check_once still set.
						if (!GameObject.Find ("watr").GetComponent<bglooper> ().gamestart) {
								if (GameObject.Find ("watr").GetComponent<guiloader> ().gameover && Social.localUser.authenticated && GameObject.Find ("watr").GetComponent<guiloader> ().check_once) {

										Social.ReportScore (PlayerPrefs.GetInt ("highscore"), leaderboard [0], (bool success) => {
												if (success) {
												} else {
												}
										});


					Social.ReportScore (PlayerPrefs.GetInt ("mvc"), leaderboard [1], (bool success) => {
						if (success) {
						} else {
						}
					});


					// Each threshold is checked on its own, so a highscore of 800 reports entries
					// 0, 1 and 2. Achievements already earned are reported again at each game
					// over.
					if(PlayerPrefs.GetInt("highscore") >= 250)
					{
						unlockacheivement (achievement[0]);
					}  

					if(PlayerPrefs.GetInt("highscore") >= 500)
					{
						unlockacheivement (achievement[1]);
					}  

					if(PlayerPrefs.GetInt("highscore") >= 750)
					{
						unlockacheivement (achievement[2]);
					}  

					if(PlayerPrefs.GetInt("highscore") >= 1000)
					{
						unlockacheivement (achievement[3]);
					}  

					if(PlayerPrefs.GetInt("highscore") >= 1500)
					{
						unlockacheivement (achievement[4]);
					}  

					if(PlayerPrefs.GetInt("highscore") >= 2000)
					{
						unlockacheivement (achievement[5]);
					}  

					if(PlayerPrefs.GetInt("highscore") >= 5000)
					{
						unlockacheivement (achievement[6]);
					}  

					if(PlayerPrefs.GetInt("highscore") >= 10000)
					{
						unlockacheivement (achievement[7]);
					}  
					if(PlayerPrefs.GetInt("highscore") >= 20000)
					{
						unlockacheivement (achievement[8]);
					}  

					if(PlayerPrefs.GetInt("highscore") >= 25000)
					{
						unlockacheivement (achievement[9]);
					}  
					if(PlayerPrefs.GetInt("highscore") >= 50000)
					{
						unlockacheivement (achievement[10]);
					} 

					if(PlayerPrefs.GetInt("highscore") >= 100000)
					{
						unlockacheivement (achievement[11]);
					}  


					if(PlayerPrefs.GetInt("mvc") >= 1)
					{
						unlockacheivement (achievement[12]);
					}  

					if(PlayerPrefs.GetInt("mvc") >= 5)
					{
						unlockacheivement (achievement[13]);
					}  

					if(PlayerPrefs.GetInt("mvc") >= 10)
					{
						unlockacheivement (achievement[14]);
					}  

					if(PlayerPrefs.GetInt("mvc") >= 15)
					{
						unlockacheivement (achievement[15]);
					}  

					if(PlayerPrefs.GetInt("mvc") >= 20)
					{
						unlockacheivement (achievement[16]);
					}  

					if(PlayerPrefs.GetInt("mvc") >= 25)
					{
						unlockacheivement (achievement[17]);
					}  
					if(PlayerPrefs.GetInt("mvc") >= 50)
					{
						unlockacheivement (achievement[18]);
					} 

					if(PlayerPrefs.GetInt("mvc") >= 75)
					{
						unlockacheivement (achievement[19]);
					}  
					if(PlayerPrefs.GetInt("mvc") >= 100)
					{
						unlockacheivement (achievement[20]);
					} 
					if(PlayerPrefs.GetInt("mvc") >= 200)
					{
						unlockacheivement (achievement[21]);
					} 
					if(PlayerPrefs.GetInt("mvc") >= 250)
					{
						unlockacheivement (achievement[22]);
					} 
					if(PlayerPrefs.GetInt("mvc") >= 500)
					{
						unlockacheivement (achievement[23]);
					}  








					// Cleared after reporting, so later OnGUI calls skip this block while the flag
					// stays false.
					GameObject.Find ("watr").GetComponent<guiloader>().check_once=false;

				}
			}
		}





	}



}
