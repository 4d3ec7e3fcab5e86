/*
 * Keeps one SoundMng alive across scene loads, holding the button and blast clips that other
 * scripts play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PaperPlaneTools;
using UnityEngine.Purchasing;

public class SoundMng : MonoBehaviour
{
    private static SoundMng _Instance;
    public AudioClip BtnSound; // Button Sound
    public AudioClip CarBlast;
	void Awake ()
	{
        // A later copy destroys its own object, so the first instance survives.
        if (!_Instance){
            _Instance = this;
        }else{
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

	void Start ()
	{

	}

	void Update ()
	{
		
	}
}
