/*
 * Drives one enemy vehicle and resolves its collisions. Every frame it moves along its local left
 * at the shared CarMoveSpeed picked from MenuManager.SceneNumber and is destroyed once its world z
 * drops below -10. Hits from other traffic push it 20 to 39 units ahead. A hit from the player car
 * either knocks it away and counts mission kills (boost or dynamite active) or counts as a crash
 * that costs timer time and briefly reverses all traffic. Contacts with the player's front and
 * side colliders move the player into another lane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyCarMove : MonoBehaviour
{
    
    /// <summary>
    /// Static, so one value drives every enemy at once; a crash on any one car changes it for all
    /// of them.
    /// </summary>
    public static float CarMoveSpeed = 60f;
	public AudioSource audioSource;
	public AudioClip audioClip;
	Transform playerCarTransform;

    public GameObject collideEffect1,collideEffect2,DinamiteEffect;
    /// <summary>
    /// Mission tallies shared by all enemies; each grows only while its mission number is in one of
    /// the three PlayerPrefs slots.
    /// </summary>
    public static int leftAnimation, noOfDestroyVehicle, noOfDestroyBus,noOfDestroyTruck;
    public static bool collide;
    public static int PlayerCarCollideValue;
    // Start is called before the first frame update
    void Start()
    {
        PlayerCarCollideValue =0;
        // Scenes 1, 2 and 3 give 60, 80 and 100; any other scene number leaves the shared speed as
        // it was.
        if (MenuManager.SceneNumber == 1)
        {
            CarMoveSpeed = 60f;
        }
        if (MenuManager.SceneNumber == 2)
        {
            CarMoveSpeed = 80f;
        }
        if (MenuManager.SceneNumber == 3)
        {
            CarMoveSpeed = 100f;
        }

		audioSource = GetComponent<AudioSource>();
		leftAnimation = 0;
		playerCarTransform = GameObject.FindGameObjectWithTag("Car").transform;
		// A stored value of 1 mutes this car and 0 unmutes it; any other value keeps the
		// AudioSource's own setting.
		if(PlayerPrefs.GetInt("MuteGameMusic")==1){
			audioSource.mute = true;
		}
		if(PlayerPrefs.GetInt("MuteGameMusic")==0){
			audioSource.mute = false;
		}
	}
    // Update is called once per frame
    void Update()
    {
        // Translate defaults to local space, so the prefab's rotation decides the travel
        // direction, while the despawn test uses world z.
        transform.Translate(Vector3.left*CarMoveSpeed*Time.deltaTime);
        if(transform.position.z<-10)
        {
            Destroy(gameObject);
        }
    }

	 void OnCollisionEnter(Collision coll)
	 {
        if(coll.gameObject.tag == "Bus" || coll.gameObject.tag == "Truck" || coll.gameObject.tag=="OtherVehicle")
        {
            audioSource.clip = audioClip;
			audioSource.Play();
            // Random.Range with ints gives 20 to 39, so the struck car jumps that far ahead in z
            // to separate the pair.
            Vector3 EnemyCarPos = new Vector3(gameObject.transform.position.x ,gameObject.transform.position.y ,gameObject.transform.position.z+Random.Range(20,40));
            gameObject.transform.position =EnemyCarPos;
        }

		if (coll.gameObject.tag == "Car") {

            // Boost needs three or more nos pickups and is tested before dynamite, so with both
            // active the car gets EnemyCarMoveUp plus the dynamite effect rather than
            // EnemyCarMoveUp2.
            if(NosController.nosPickupValue >=3)
            {
                if(gameObject.tag == "OtherVehicle" || gameObject.tag == "Bus" || gameObject.tag == "Truck" ){
                    // PlayerPrefs.GetInt returns 0 for a missing key, so a player with no stored
                    // missions still counts toward mission 0.
                    if(PlayerPrefs.GetInt("missionno")==0||PlayerPrefs.GetInt("missionno2")==0||PlayerPrefs.GetInt("missionno3")==0){
                        noOfDestroyVehicle++;
                    }
                }

                if(gameObject.tag == "Bus" ){
                    if(PlayerPrefs.GetInt("missionno")==2 || PlayerPrefs.GetInt("missionno2")==2 || PlayerPrefs.GetInt("missionno3")==2){
                        noOfDestroyBus++;
                    }
                }

                if(gameObject.tag == "Truck" ){
                    if(PlayerPrefs.GetInt("missionno")==3 || PlayerPrefs.GetInt("missionno2")==3 || PlayerPrefs.GetInt("missionno3")==3){
                        noOfDestroyTruck++;
                    }
                }

				// Here dynamite only adds the explosion effect, raised one unit above the first
				// contact point.
				if(DinamiteController.DinamitePickupValue >=1){
                ContactPoint contact = coll.contacts[0];
				Vector3 collidePoint = contact.point;
				collidePoint.y+=1f;
				Instantiate(DinamiteEffect,collidePoint,gameObject.transform.rotation);
				}

                audioSource.Play();
                // Disabling this script stops its movement and despawn check; the enabled fly-off
                // script moves the car from now on.
                gameObject.GetComponent<EnemyCarMove>().enabled = false;
                gameObject.GetComponent<EnemyCarMoveUp>().enabled = true;
                
                
            }
			else if(DinamiteController.DinamitePickupValue >=1)
			{
				 if(gameObject.tag == "OtherVehicle" || gameObject.tag == "Bus" || gameObject.tag == "Truck" ){
                    if(PlayerPrefs.GetInt("missionno")==0||PlayerPrefs.GetInt("missionno2")==0||PlayerPrefs.GetInt("missionno3")==0){
                        noOfDestroyVehicle++;
                    }
                }

                if(gameObject.tag == "Bus" ){
                    if(PlayerPrefs.GetInt("missionno")==2 || PlayerPrefs.GetInt("missionno2")==2 || PlayerPrefs.GetInt("missionno3")==2){
                        noOfDestroyBus++;
                    }
                }

                if(gameObject.tag == "Truck" ){
                    if(PlayerPrefs.GetInt("missionno")==3 || PlayerPrefs.GetInt("missionno2")==3 || PlayerPrefs.GetInt("missionno3")==3){
                        noOfDestroyTruck++;
                    }
                }

				audioSource.Play();
				ContactPoint contact = coll.contacts[0];
				Vector3 collidePoint = contact.point;
				collidePoint.y+=1f;
				Instantiate(DinamiteEffect,collidePoint,gameObject.transform.rotation);
                gameObject.GetComponent<EnemyCarMove>().enabled = false;
                gameObject.GetComponent<EnemyCarMoveUp2>().enabled = true;
			}
			else{
                // Ordinary crash: counts toward mission 9, and takes one second off
                // TimerBar.waitTime only while it is above 2, so a value of 2 or less is left
                // alone.
                if(PlayerPrefs.GetInt("missionno")==9 || PlayerPrefs.GetInt("missionno2")==9 || PlayerPrefs.GetInt("missionno3")==9){
                    PlayerCarCollideValue++;
                }
                if(TimerBar.waitTime>2){
                     TimerBar.waitTime--;
                }
				audioSource.clip = audioClip;
				audioSource.Play ();
				leftAnimation = 1;
				collide = true;
				ContactPoint contact = coll.contacts[0];
				Vector3 collidePoint = contact.point;
				Instantiate(collideEffect1,collidePoint,gameObject.transform.rotation);
				Instantiate(collideEffect2,collidePoint,gameObject.transform.rotation);
				// Setting the shared speed to -15 sends every enemy the other way for a moment;
				// WaitAndMove on this car restores the scene speed one second later.
				CarMoveSpeed =-15;
				StartCoroutine(WaitAndMove(1f));
			}
            

        }

        // The lane shifts below run only when nosPickupValue is not exactly 3 and
        // DinamitePickupValue is not exactly 1.
        if(coll.gameObject.tag == "carFront" && NosController.nosPickupValue !=3 && DinamiteController.DinamitePickupValue!=1){
            Vector3 playerCarPos = playerCarTransform.position;

            // The player's own x picks the target: -6..-3.6 goes to -3, -3.6..-1.2 to -6,
            // -1.2..1.2 to 3, 1.2..3.6 to 6, 3.6..6 to 3, anything else to 0. Bands are tested in
            // order, so a boundary such as -3.6 takes the earlier band.
            if (playerCarPos.x >=-6 && playerCarPos.x <=-3.6)
            {
                playerCarTransform.position = new Vector3(-3, playerCarTransform.position.y, playerCarTransform.position.z);
            }
            else if(playerCarPos.x >=-3.6 && playerCarPos.x <=-1.2 )
            {
                playerCarTransform.position = new Vector3(-6, playerCarTransform.position.y, playerCarTransform.position.z);
            }
            else if(playerCarPos.x >=-1.2 && playerCarPos.x <= 1.2)
            {
                playerCarTransform.position = new Vector3(3, playerCarTransform.position.y, playerCarTransform.position.z);
            }
            else if(playerCarPos.x >=1.2 && playerCarPos.x <= 3.6)
            {
                playerCarTransform.position = new Vector3(6, playerCarTransform.position.y, playerCarTransform.position.z);
            }
            else if(playerCarPos.x >=3.6 && playerCarPos.x <=6 )
            {
                playerCarTransform.position = new Vector3(3, playerCarTransform.position.y, playerCarTransform.position.z); 
            }
            else
            {
               playerCarTransform.position = new Vector3(0, playerCarTransform.position.y, playerCarTransform.position.z); 
            }
          
        }

        if(coll.gameObject.tag == "carLeft" && NosController.nosPickupValue !=3 && DinamiteController.DinamitePickupValue!=1){
            // An enemy in the leftmost band is lifted off the road and the player set to -6; in
            // the three middle bands the player snaps to -3, 0 or 3 and the enemy slides 3 left;
            // the rightmost band changes nothing.
            if(gameObject.transform.position.x >=-6 && gameObject.transform.position.x <=-3.6)
            {
                playerCarTransform.position = new Vector3(-6, playerCarTransform.position.y, playerCarTransform.position.z);
                gameObject.GetComponent<EnemyCarMove>().enabled = false;
                gameObject.GetComponent<EnemyCarMoveUp>().enabled = true;
            }
            else if(gameObject.transform.position.x >=-3.6 && gameObject.transform.position.x <=-1.2)
            {
                playerCarTransform.position = new Vector3(-3, playerCarTransform.position.y, playerCarTransform.position.z);
                gameObject.transform.position = new Vector3(gameObject.transform.position.x -3 ,gameObject.transform.position.y, gameObject.transform.position.z );
            }
            else if (gameObject.transform.position.x >=-1.2 && gameObject.transform.position.x <=1.2)
            {
                playerCarTransform.position = new Vector3(0, playerCarTransform.position.y, playerCarTransform.position.z);
                gameObject.transform.position = new Vector3(gameObject.transform.position.x -3 ,gameObject.transform.position.y, gameObject.transform.position.z );
            }
            else if (gameObject.transform.position.x >=1.2 && gameObject.transform.position.x <=3.6)
            {
                playerCarTransform.position = new Vector3(3, playerCarTransform.position.y, playerCarTransform.position.z);
                gameObject.transform.position = new Vector3(gameObject.transform.position.x -3 ,gameObject.transform.position.y, gameObject.transform.position.z );
            }
            else if (gameObject.transform.position.x >=3.6 && gameObject.transform.position.x <=6)
            {
            }
            else
            {
                playerCarTransform.position = new Vector3(playerCarTransform.position.x, playerCarTransform.position.y, playerCarTransform.position.z);
            }

        }
        // Mirrors the left side: every band tests the enemy's x.
        if(coll.gameObject.tag == "carRight" && NosController.nosPickupValue !=3 && DinamiteController.DinamitePickupValue!=1){
            // The leftmost band does nothing; middle bands snap the player to -3, 0 or 3 and slide
            // the enemy 3 right; the rightmost band sets the player to 6 and lifts the enemy away.
            if(gameObject.transform.position.x >=-6 && gameObject.transform.position.x <=-3.6)
            {
            }
            else if(gameObject.transform.position.x >=-3.6 && gameObject.transform.position.x <=-1.2)
            {
                playerCarTransform.position = new Vector3(-3, playerCarTransform.position.y, playerCarTransform.position.z);
                gameObject.transform.position = new Vector3(gameObject.transform.position.x +3 ,gameObject.transform.position.y, gameObject.transform.position.z );
            }
            else if (gameObject.transform.position.x >=-1.2 && gameObject.transform.position.x <=1.2)
            {
                playerCarTransform.position = new Vector3(0, playerCarTransform.position.y, playerCarTransform.position.z);
                gameObject.transform.position = new Vector3(gameObject.transform.position.x +3 ,gameObject.transform.position.y, gameObject.transform.position.z );
            }
            else if (gameObject.transform.position.x >=1.2 && gameObject.transform.position.x <=3.6)
            {
                playerCarTransform.position = new Vector3(3, playerCarTransform.position.y, playerCarTransform.position.z);
                 gameObject.transform.position = new Vector3(gameObject.transform.position.x +3 ,gameObject.transform.position.y, gameObject.transform.position.z );
                
            }
             else if (gameObject.transform.position.x >=3.6 && gameObject.transform.position.x <=6)
            {
                playerCarTransform.position = new Vector3(6, playerCarTransform.position.y, playerCarTransform.position.z);
                gameObject.GetComponent<EnemyCarMove>().enabled = false;
                gameObject.GetComponent<EnemyCarMoveUp>().enabled = true;
                
            }
           
            else
            {
                     playerCarTransform.position = new Vector3(playerCarTransform.position.x, playerCarTransform.position.y, playerCarTransform.position.z);
            }
           
          
        }


        

    }
    /// <summary>
    /// After the wait it puts the shared speed back to 60, 80 or 100 according to the scene number.
    /// </summary>
    IEnumerator WaitAndMove(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		if(MenuManager.SceneNumber==1)
        {
             CarMoveSpeed = 60f;
        }
         if (MenuManager.SceneNumber == 2)
        {
            CarMoveSpeed = 80f;
        }
       if (MenuManager.SceneNumber == 3)
        {
            CarMoveSpeed = 100f;
        }
	}
}
