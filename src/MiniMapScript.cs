/*
 * Moves a bike icon across a minimap bar in step with the player bike's speed. Start fixes a scale
 * factor from the level's mission distance and finds the bike's Rigidbody. Update then adds the
 * speed divided by that factor, times the frame time, to the icon's x position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;

public class MiniMapScript : MonoBehaviour {

    public Rigidbody mainMotorCycleBody;

    BikeControl playerbike;
	
	public Transform startpos, endpos;
	public RectTransform BikerUI;
    
    public float normalizationfactor;

    public float yValue;
    

    void Start () {

		// Defaults to the straight-line distance between the level's spawn and end points from
		// LevelManager, keyed by LevelIDTIME in any mode. The listed IDs replace it with fixed
		// values.
		float distance_Mission = Vector3.Distance(LevelManager.StaticInstance.PlayerPos[PlayerPrefs.GetInt ("LevelIDTIME")].position,LevelManager.StaticInstance.EndPos[PlayerPrefs.GetInt ("LevelIDTIME")].position);
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==0)
		{
			distance_Mission=465f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==1)
		{
			distance_Mission=940f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==2)
		{
			distance_Mission=820f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==10)
		{
			distance_Mission=620f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==20)
		{
			distance_Mission=690f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==21)
		{
			distance_Mission=1490f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==22)
		{
			
			distance_Mission=1520f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==23)
		{
			distance_Mission=1130f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==24)
		{
			distance_Mission=1300f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==25)
		{
			distance_Mission=1570f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==26)
		{
			distance_Mission=2210f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==27)
		{
			distance_Mission=2110f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==28)
		{
			distance_Mission=710f;
		}
		if(PlayerPrefs.GetInt ("LevelIDTIME") ==29)
		{
			distance_Mission=2620f;
		}
        // For ID 0, 465 / 478 gives about 0.973, so a speed of 10 units per second moves the icon
        // about 10.3 units per second.
        normalizationfactor = distance_Mission/478f;

        playerbike = FindObjectOfType <BikeControl>();
        mainMotorCycleBody = playerbike.gameObject.GetComponent <Rigidbody>();
		print ("distance between :"+ distance_Mission);
        
        // The y position is captured once so that only x changes afterwards.
        yValue = BikerUI.anchoredPosition.y;

    }

    void Update() {

        if (mainMotorCycleBody != null)
        {

            // Velocity magnitude ignores direction, so the icon only ever moves one way, even when
            // the bike reverses.
            float motorSpeed = mainMotorCycleBody.velocity.magnitude / normalizationfactor;



            float hPos = (motorSpeed * Time.deltaTime) + BikerUI.anchoredPosition.x;

            Vector3 currentPos = new Vector3(hPos, yValue);
            BikerUI.anchoredPosition = currentPos;
        }
    }
}
