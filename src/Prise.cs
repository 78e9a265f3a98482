using UnityEngine;
using UnityEngine.SceneManagement;


public class Prise : MonoBehaviour
{

    public GameObject BonusPrizeObject;


    // Use this for initialization

    void Start()
    {

        BonusPrizeObject.SetActive(false);

        if (GameManager.BonusGameEn > 0)
        {
            BonusPrizeObject.SetActive(true);
        }
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }



}
