/*
 * Button handlers for the pause and death screens: Pause and Resume swap the pause panel with the
 * hearts display and stop or restart time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeathMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }    
    
    // Update is called once per frame
    void Update()
    {
        
    }

    public GameObject PauseMenu;
    public GameObject heartsUI;

    public void Restart ()
    {
        SceneManager.LoadScene("Game");
        // Time.timeScale survives scene loads, so a scene opened while paused would stay frozen
        // without this.
        Time.timeScale = 1f;
    }

    public void QuitGame()
    {
        SceneManager.LoadScene("Main Menu");
        Time.timeScale = 1f;
    }
    public void Pause()
    {
        PauseMenu.SetActive(true);
        heartsUI.SetActive(false);
        Time.timeScale = 0f;
    }

    public void Resume()
    {
        PauseMenu.SetActive(false);
        heartsUI.SetActive(true);
        Time.timeScale = 1f;
    }
}
