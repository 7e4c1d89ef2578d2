/*
 * Every frame, reapplies a 30 fps target, no vsync or antialiasing, fixed shadow settings and no
 * screen sleep. It plays the Animator's "CameraAnimation" state once for each raised
 * EnemyCarMove.collide flag, then clears the flag.
 */
using UnityEngine;

public class CameraAnimation : MonoBehaviour
{

    private Animator cameraAnimation;
    // Use this for initialization
    void Start()
    {

        cameraAnimation = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Application.targetFrameRate = 30;
        QualitySettings.vSyncCount = 0;
        QualitySettings.antiAliasing = 0;
        // Later assignments win, so shadows end up with 2 cascades and distance 70.
        QualitySettings.shadowCascades = 0;
        QualitySettings.shadowDistance = 15;
        QualitySettings.shadowCascades = 2;
        QualitySettings.shadowDistance = 70;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (EnemyCarMove.collide == true)
        {
            cameraAnimation.PlayInFixedTime("CameraAnimation");
            EnemyCarMove.collide = false;
        }

    }
}
