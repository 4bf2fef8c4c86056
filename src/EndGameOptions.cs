using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Picks its handler from the button's label text, so renaming either label leaves that button
/// without a listener.
/// </summary>
public class EndGameOptions : MonoBehaviour
{
    public Text buttonText;

    // Start is called before the first frame update
    private void Start()
    {
        // Compared against exact text; a label matching neither string gets no handler.
        if (buttonText.text == "Restart Game")
        {
            gameObject.GetComponent<Button>().onClick.AddListener(() => { RestartGame(); });
        }
        else if (buttonText.text == "Back to Main Menu")
        {
            gameObject.GetComponent<Button>().onClick.AddListener(() => { BackToMainMenu(); });
        }
    }

    /// <summary>
    /// Starts a new game on both programs, as the lobby's Start does.
    /// </summary>
    public void RestartGame()
    {
        GameObject.Find("MessageOutHandler").GetComponent<MessageOutHandler>().StartGame();
        SceneManager.LoadScene("Board");
    }

    /// <summary>
    /// Leaves the game, closing the connection as the lobby's Back does, and loads the menu. The
    /// objects kept from the first menu go, as the menu makes them anew.
    /// </summary>
    public void BackToMainMenu()
    {
        Listener.TurnOff();
        GameObject.Find("Encoder").GetComponent<Encoder>().HostIsOff();
        foreach (string kept in new[] { "GameLogic", "Encoder", "MessageInHandler", "MessageOutHandler" })
        {
            Destroy(GameObject.Find(kept));
        }
        SceneManager.LoadScene(0);
    }
}
