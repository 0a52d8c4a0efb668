using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingZoom : MonoBehaviour {

	public Animator Animator;						//animator component
	Image logo;

	// Use this for initialization
	void Start () {
		Animator.SetBool("playing", false);
        // Loads scene 1 after a 2 second delay.
        Invoke("loadScene", 2);
    }
	
	// Update is called once per frame
	void Update () {

	}

    void loadScene() {
        SceneManager.LoadScene(1);
    }
}
