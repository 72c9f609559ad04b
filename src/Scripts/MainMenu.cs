using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
                                        //When start button is pressed
    public void PlayGame()
    {
        SceneManager.LoadScene ("Game");
    }
                                        //When quit button is pressed
    public void QuitGame()
    {
        Debug.Log("QUIT!");
        // Application.Quit does nothing in the editor, so the log shows the button worked.
        Application.Quit();
    }
}
