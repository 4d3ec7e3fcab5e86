using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Ten seconds of scaled time, then loads "GamePlay1", which must be in Build Settings.
        Invoke("waitloading", 10f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void waitloading()
    {
        SceneManager.LoadSceneAsync("GamePlay1");
    }
}
