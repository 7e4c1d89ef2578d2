/*
 * Tracks run distance for the HUD and for lane-based missions. Start resets the shared statics,
 * caches the start positions of three UI objects and finds the object tagged "Car"; a coroutine
 * then sets distanceReduce after two seconds so Update begins counting. Each frame Update drains
 * the counter of any active lane mission whose x band the car is in, advances a looping segment
 * distance and a running total, and writes both to the texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DistanceManager : MonoBehaviour
{
    public static float CenterLaneDistance = 500f;
    public static float LeftLaneDistance = 1000f;
    public static float RightLaneDistance = 1000f;

	public static float LeftCenterLaneDistance = 1500f;
	public static float RightCenterLaneDistance = 1500f;

    public Text distanceText;
    /// <summary>
    /// Starts at -1000 and climbs toward 0; Update wraps it back to -1000 once it reaches 0.
    /// </summary>
    public float distance = -1000f;
    public Text totalDistanceText;
    public static float totalDistance;

    public static float distanceIncreaseValue = 1;

	public static bool distanceReduce;
	public static bool endPointCreateValue;

	public GameObject Content;
	public GameObject DistanceText, distanceMovingCar;

	private Vector3 ContentPos, DistanceTextPos;
	private Vector3 distanceMovingCarPos;
	private Transform playerCar;
    // Start is called before the first frame update
    void Start()
    {
		// Statics outlive scene reloads, so Start puts these back to their starting values before
		// each run.
		distanceReduce = false;
		endPointCreateValue = false;
		distanceIncreaseValue = 1;
		endPointCreateValue = false;
		totalDistance = 0;
		ContentPos = Content.transform.position;
		DistanceTextPos = DistanceText.transform.position;
		distanceMovingCarPos = distanceMovingCar.transform.position;
		playerCar = GameObject.FindGameObjectWithTag("Car").transform;

		StartCoroutine(WaitAndActive(2f));
    }

    // Update is called once per frame
    void Update()
    {
		if (distanceReduce == true) {
			// A mission counts as active if its number sits in any of the three PlayerPrefs slots.
			// Each lane counter drops at 35.5 per second times distanceIncreaseValue, the same
			// rate the segment distance climbs, and only while the car's x stays inside that
			// lane's band.
			if(PlayerPrefs.GetInt("missionno")==4 || PlayerPrefs.GetInt("missionno2")==4 || PlayerPrefs.GetInt("missionno3")==4){
				if(playerCar.transform.position.x>=-1 && playerCar.transform.position.x<=1){
					CenterLaneDistance -= distanceIncreaseValue * Time.deltaTime * 35.5f;
				}
			}
			if(PlayerPrefs.GetInt("missionno")==5 || PlayerPrefs.GetInt("missionno2")==5 || PlayerPrefs.GetInt("missionno3")==5){
				if(playerCar.transform.position.x<=-5.9 && playerCar.transform.position.x>=-7){
					LeftLaneDistance -= distanceIncreaseValue * Time.deltaTime * 35.5f;
				}
			}
			if(PlayerPrefs.GetInt("missionno")==6 || PlayerPrefs.GetInt("missionno2")==6 || PlayerPrefs.GetInt("missionno3")==6){
				if(playerCar.transform.position.x>=5.9 && playerCar.transform.position.x<=7){
					RightLaneDistance -= distanceIncreaseValue * Time.deltaTime * 35.5f;
				}
			}
			if(PlayerPrefs.GetInt("missionno")==7 || PlayerPrefs.GetInt("missionno2")==7 || PlayerPrefs.GetInt("missionno3")==7){
				if(playerCar.transform.position.x<=-3 && playerCar.transform.position.x>=-4){
					LeftCenterLaneDistance -= distanceIncreaseValue * Time.deltaTime * 35.5f;
				}
			}
			if(PlayerPrefs.GetInt("missionno")==8 || PlayerPrefs.GetInt("missionno2")==8 || PlayerPrefs.GetInt("missionno3")==8){
				if(playerCar.transform.position.x>=3 && playerCar.transform.position.x<=4){
					RightCenterLaneDistance -= distanceIncreaseValue * Time.deltaTime * 35.5f;
				}
			}

			// At distanceIncreaseValue 1 the segment rises 35.5 per second, so one lap from -1000
			// to 0 takes about 28.2 seconds; the total climbs faster, at 39 per second.
			distance += distanceIncreaseValue * Time.deltaTime * 35.5f;
			distanceText.text =   " " + distance.ToString ("0") + " m";
			totalDistance += distanceIncreaseValue * Time.deltaTime * 39f;
			totalDistanceText.text =   "Total Distance: "+totalDistance.ToString ("0") + " m";

			// On wrap-around the three UI objects snap back to the positions cached in Start, so
			// whatever moved them starts again from its first place with the new segment.
			if (distance >= 0) {
				distance = -1000;
				Content.transform.position = ContentPos;
				DistanceText.transform.position = DistanceTextPos;
				distanceMovingCar.transform.position = distanceMovingCarPos;
			}

		}
	}

	/// <summary>
	/// Holds counting off so the first two seconds of the scene add no distance.
	/// </summary>
	IEnumerator WaitAndActive(float StartwaitTime)
	{
		yield return new WaitForSeconds(StartwaitTime);

		distanceReduce = true;
	}
}
