/*
 * Reloads the named gameplay scene whenever the Submit button is pressed, and can exit the
 * application through Quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttonscript : MonoBehaviour
{
    void Restart()
    {
        SceneManager.LoadScene("TheMakinsOfGreatness");
    }

    void Update()
    {
        if (Input.GetButtonDown("Submit"))
        {
            Restart();
        }
    }

    void Quit()
    {
        Application.Quit();
    }
}
