/*
 * Start and Update have empty bodies, so attaching this component has no effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    private void Start()
    {
        
    }

    void Update()
    {
        
    }
}
