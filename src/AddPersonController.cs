/*
 * Adds people on a timer. Update counts timeLeft down by the frame time while the game is running
 * and no help is showing. When timeLeft reaches zero, addPerson sets a new interval and asks the
 * PlayGameController on the same GameObject for a random person. The interval depends on
 * GamePublic.current_city and current_level, and it is cut by 10% when a saved unlock-power entry
 * exists for the city. Start sets the first interval. For city 1, Start and addPerson use
 * different rules: Start uses 20 minus n, and addPerson uses detailTimeToAddPerson.
 */
using UnityEngine;

public class AddPersonController : MonoBehaviour {
	public float timeLeft;
	public float n;
	public PlayGameController playgameController;

	/// <summary>
	/// Sets timeLeft for city 1 when addPerson refills the timer, from a level table that runs from
	/// 30 s at level 1 down to 11 s at level 9. Levels 0 and 5, and any level outside 0 to 9, match
	/// no assignment, so timeLeft keeps whatever value it already has.
	/// </summary>
	void detailTimeToAddPerson ()
	{
		switch (GamePublic.current_level) 
		{
		case 0:
			break;
		case 1:
			timeLeft = 30f;
			break;
		case 2:
			timeLeft = 24f;
			break;
		case 3:
			timeLeft =20f;
			break;
		case 4:
			timeLeft =17f;
			break;
		case 5:
			break;
		case 6:
			timeLeft = 15f;
			break;
		case 7:
			timeLeft =13f;
			break;
		case 8:
			timeLeft =12f;
			break;
		case 9:
			timeLeft =11f;
			break;
		}

	}
	void Start () {
		playgameController = gameObject.GetComponent<PlayGameController> ();
		
			// n rises with the level: 0, 3, 6, 8, 9, 9, 10, 11, 12 and 13 for levels 0 to 9. For
			// any other level it keeps its previous value. In this method it only feeds the city 1
			// interval.
			if (GamePublic.current_level == 0)
			{
				n = 0f;
			}
			else
			if (GamePublic.current_level == 1)
				
			{
				n = 3f;
			}
		else
			if (GamePublic.current_level == 2)
			{
				n = 6f;
			}
			else
			if (GamePublic.current_level == 3)
			{
				n = 8f;
			}
			else
			if (GamePublic.current_level == 4)
			{
				n = 9f;
			}
			else
			if (GamePublic.current_level == 5)
			{
				n = 9f;
			}
			else
			if (GamePublic.current_level == 6)
			{
				n = 10f;
			}
			else
			if (GamePublic.current_level == 7)
			{
				n = 11f;
			}
			else
			if (GamePublic.current_level == 8)
			{
				n = 12f;
			}
			else
			if (GamePublic.current_level == 9)
			{
				n = 13f;
			}
		float powerReduction = 0;
		// The key is the scene save file plus "?tag=unlockPower", the city number and "type4". If
		// that entry exists, the chosen interval is shortened by 10% at the end of the method.
		if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + 4))
		{
			powerReduction = 0.1f;
		}
		// City 1 uses 20 minus n, so level 3 gives 20 - 8 = 12 seconds.
		if (GamePublic.current_city == 1) {
			timeLeft = 20-n;
		} else {
			// Cities 2, 3, 6 and 7 upward use three bands of levels. Level 5, and any unlisted
			// level, falls to the else branch and gets the same value as the band for levels 0 to
			// 2.
			if(GamePublic.current_city == 2)
			{
				if(GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
				{
					timeLeft = 7f;
				}else if(GamePublic.current_level == 3 || GamePublic.current_level == 4)
				{
					timeLeft = 6.5f;
				}else if(GamePublic.current_level == 6 || GamePublic.current_level == 7)
				{
					timeLeft = 6f;
				}else if(GamePublic.current_level == 8 || GamePublic.current_level == 9)
				{
					timeLeft = 5.5f;
				}
				else
				{
					timeLeft = 7f;
				}
			}else if(GamePublic.current_city == 3)
			{
				if(GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
				{
					timeLeft = 5f;
				}else if(GamePublic.current_level == 3 || GamePublic.current_level == 4)
				{
					timeLeft = 4.8f;
				}else if(GamePublic.current_level == 6 || GamePublic.current_level == 7)
				{
					timeLeft = 4.6f;
				}else if(GamePublic.current_level == 8 || GamePublic.current_level == 9)
				{
					timeLeft = 4.5f;
				}
				else
				{
					timeLeft = 5f;
				}
			}else if(GamePublic.current_city == 4)
			{
				timeLeft = 4.5f;
			}else if(GamePublic.current_city == 5)
			{
				timeLeft = 4.25f;
			}else if(GamePublic.current_city == 6)
			{
				if(GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
				{
					timeLeft = 4f;
				}else if(GamePublic.current_level == 3 || GamePublic.current_level == 4 || GamePublic.current_level == 6)
				{
					timeLeft = 3.9f;
				}else if(GamePublic.current_level == 7 || GamePublic.current_level == 8 || GamePublic.current_level == 9)
				{
					timeLeft = 3.75f;
				}
				else
				{
					timeLeft = 4f;
				}
			}else if(GamePublic.current_city >= 7)
			{
				if(GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
					{
						timeLeft = 3.75f;
					}else if(GamePublic.current_level == 3 || GamePublic.current_level == 4 || GamePublic.current_level == 6)
					{
						timeLeft = 3.5f;
					}else if(GamePublic.current_level == 7 || GamePublic.current_level == 8 || GamePublic.current_level == 9)
					{
						timeLeft = 3.25f;
					}
					else
					{
						timeLeft = 3.75f;
					}
			}else if(GamePublic.current_level >=0 && GamePublic.current_level < 3 && GamePublic.current_city != 1)
			{
				timeLeft = 12f;
			}else if(GamePublic.current_level >=4 && GamePublic.current_level <= 6 && GamePublic.current_city != 1)
			{ 

				timeLeft = 11f;
			}else if(GamePublic.current_level >= 7 && GamePublic.current_level < 10 && GamePublic.current_city != 1)
			{
				timeLeft = 10f;
			}else  
				timeLeft = GamePublic.time_add_newPerson;
		}
		// The reduction is applied last so it scales whichever interval was chosen: 12 s with the
		// unlock becomes 12 - 1.2 = 10.8 s.
		timeLeft = timeLeft - timeLeft * powerReduction;

		Debug.Log("timeLeft:" + timeLeft);

	}
	
	/// <summary>
	/// Update calls this when the countdown reaches zero. It sets a new timeLeft by the same city
	/// and level rules as Start, except for city 1, and then adds one person. The new timeLeft is
	/// what Update counts down before the next call.
	/// </summary>
	void addPerson ()
	{
		if (GamePublic.current_level == 0)
		{
			n = 0f;
		}
		else
		if (GamePublic.current_level == 1)
			
		{
			n = 3f;
		}
		else
		if (GamePublic.current_level == 2)
		{
			n = 6f;
		}
		else
		if (GamePublic.current_level == 3)
		{
			n = 8f;
		}
		else
		if (GamePublic.current_level == 4)
		{
			n = 9f;
		}
		else
		if (GamePublic.current_level == 5)
		{
			n = 9f;
		}
		else
		if (GamePublic.current_level == 6)
		{
			n = 10f;
		}
		else
		if (GamePublic.current_level == 7)
		{
			n = 11f;
		}
		else
		if (GamePublic.current_level == 8)
		{
			n = 12f;
		}
		else
		if (GamePublic.current_level == 9)
		{
			n = 13f;
		}

		float powerReduction = 0;
		if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + 4))
		{
			powerReduction = 0.1f;
		}

		// For city 1 the interval comes from detailTimeToAddPerson, not from 20 minus n as in
		// Start, so the first wait and the later waits differ. At level 3, the first wait is 12 s
		// and each one after it is 20 s.
		if(GamePublic.current_city == 1)
		{
			detailTimeToAddPerson();
		}else
		{
			if(GamePublic.current_city == 2)
			{
				if(GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
				{
					timeLeft = 7f;
				}else if(GamePublic.current_level == 3 || GamePublic.current_level == 4)
				{
					timeLeft = 6.5f;
				}else if(GamePublic.current_level == 6 || GamePublic.current_level == 7)
				{
					timeLeft = 6f;
				}else if(GamePublic.current_level == 8 || GamePublic.current_level == 9)
				{
					timeLeft = 5.5f;
				}
				else
				{
					timeLeft = 7f;
				}
			}else if(GamePublic.current_city == 3)
			{
				if(GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
				{
					timeLeft = 5f;
				}else if(GamePublic.current_level == 3 || GamePublic.current_level == 4)
				{
					timeLeft = 4.8f;
				}else if(GamePublic.current_level == 6 || GamePublic.current_level == 7)
				{
					timeLeft = 4.6f;
				}else if(GamePublic.current_level == 8 || GamePublic.current_level == 9)
				{
					timeLeft = 4.5f;
				}
				else
				{
					timeLeft = 5f;
				}
			}else if(GamePublic.current_city == 4)
			{
				timeLeft = 4.5f;
			}else if(GamePublic.current_city == 5)
			{
				timeLeft = 4.25f;
			}else if(GamePublic.current_city == 6)
			{
				if(GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
				{
					timeLeft = 4f;
				}else if(GamePublic.current_level == 3 || GamePublic.current_level == 4 || GamePublic.current_level == 6)
				{
					timeLeft = 3.9f;
				}else if(GamePublic.current_level == 7 || GamePublic.current_level == 8 || GamePublic.current_level == 9)
				{
					timeLeft = 3.75f;
				}
				else
				{
					timeLeft = 4f;
				}
			}else if(GamePublic.current_city >= 7)
			{
				if(GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
				{
					timeLeft = 3.75f;
				}else if(GamePublic.current_level == 3 || GamePublic.current_level == 4 || GamePublic.current_level == 6)
				{
					timeLeft = 3.5f;
				}else if(GamePublic.current_level == 7 || GamePublic.current_level == 8 || GamePublic.current_level == 9)
				{
					timeLeft = 3.25f;
				}
				else
				{
					timeLeft = 3.75f;
				}
			}else if(GamePublic.current_level >=0 && GamePublic.current_level < 3 && GamePublic.current_city != 1)
			{
				timeLeft = 12f;
			}else if(GamePublic.current_level >=4 && GamePublic.current_level <= 6 && GamePublic.current_city != 1)
			{ 
				
				timeLeft = 11f;
			}else if(GamePublic.current_level >= 7 && GamePublic.current_level < 10 && GamePublic.current_city != 1)
			{
				timeLeft = 10f;
			}else  
				timeLeft = GamePublic.time_add_newPerson;
		}
		timeLeft = timeLeft - timeLeft * powerReduction;

		// Fetches the PlayGameController again instead of using the field filled in Start. The
		// call to addPersonRandom(0) is what adds the person.
		PlayGameController playGameController = gameObject.GetComponent<PlayGameController> ();

		playGameController.addPersonRandom (0);

		// On level 0 of city 1, once PlayGameController.totalPerson is exactly 2, this component
		// removes itself, so no more timed people are added there. Unity carries out the Destroy
		// at the end of the current frame.
		if (PlayGameController.totalPerson == 2 && GamePublic.current_level == 0 && GamePublic.current_city == 1) 
		{
			Destroy(gameObject.GetComponent<AddPersonController>());
		}
	}
	// Update is called once per frame
	void Update () {
				// The countdown only runs in the GameRunning state and while
				// PlayGameController.isHelp is false, so paused time and help time do not count.
				// Example: with timeLeft at 0.01 and a 0.02 s frame, timeLeft goes to -0.01 and
				// addPerson runs in that same frame.
				if (GamePublic.currentState == GamePublic.GameState.GameRunning) {
						if (!PlayGameController.isHelp) {
								timeLeft -= Time.deltaTime;
				
								if (timeLeft <= 0) {
										addPerson ();
								}
						}
				}
		}
}
