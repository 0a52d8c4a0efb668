/*
 * Menu buttons call these methods to set the Animator's float "Anim" to one fixed value per screen
 * position, or to load the scene at build index 1 or 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayAnim : MonoBehaviour {

	public Animator animator;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	//PrevBtn Event
	public void InstructionsPos() {
		animator.SetFloat("Anim", 1);
	}

	public void MenuPos() {
		animator.SetFloat("Anim", 0);
	}

	public void MenuPos2() {
		animator.SetFloat("Anim", 0.85f);
	}

	public void CustomPos() {
		animator.SetFloat("Anim", 0.25f);
	}

    public void ShopPos() {
		animator.SetFloat("Anim", 0.45f);
	}

    public void CustomPos2() {
		animator.SetFloat("Anim", 0.75f);
	}

	/// <summary>
	/// Loads by build index, so reordering the scenes in the build list changes which scene opens.
	/// </summary>
	public void StartGame() {
		SceneManager.LoadScene(2);
	}

	public void LoadMainMenu() {
        SceneManager.LoadScene(1);
    }
}
