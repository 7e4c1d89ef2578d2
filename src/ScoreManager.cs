/*
 * Keeps a shared score, shown in a UI text every frame, and a shared points total, both reset on
 * Start; addScore adds to both, but the first call made while any stored mission value equals 10
 * zeroes the score first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    private int count = 1;
    public Text scoreText;

    public static int scoreCount;
    public static int totalPoints;
    // Use this for initialization
    void Start()
    {
        scoreCount = 0;
        totalPoints = 0;

    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = " " + scoreCount;
    }

    public void addScore(int pointsToAdd)
    {
        if(PlayerPrefs.GetInt("missionno") == 10 || 
            PlayerPrefs.GetInt("missionno2") == 10 || 
            PlayerPrefs.GetInt("missionno3") == 10)
        {
            // count starts at 1, so this reset happens at most once per instance.
            if (count == 1)
            {
                count++;
                scoreCount = 0;
            }
        }
        scoreCount += pointsToAdd;
        totalPoints += pointsToAdd;
    }
}
