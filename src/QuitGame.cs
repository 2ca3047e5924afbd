/*
 * Button handlers: Quit exits the application, Cancel hides this dialog.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{

    public QuitGame() { }

    void Quit()
    {
        Application.Quit();
    }

    void Cancel()
    {
        this.gameObject.SetActive(false);
    }

}
