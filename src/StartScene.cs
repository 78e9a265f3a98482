/*
 * Splash scene: hides the banner, counts down two seconds from Awake, then loads MainMenu as the
 * only scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class StartScene : MonoBehaviour
{

    float startTimer = 1;

    void Awake()
    {
        
        GameManager.hideBanner = true;

        startTimer = 2;
    }

    void Update()
    {
        startTimer -= Time.deltaTime;

        if (startTimer <= 0)
        {

            SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);


        }
    }

}
