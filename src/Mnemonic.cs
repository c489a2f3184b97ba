using UnityEngine;

public class Mnemonic : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        // Waits three seconds, then loads Home.
        Invoke("load", 3f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void load()
    {
        Application.LoadLevel("Home");
    }
}
