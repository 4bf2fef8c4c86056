using UnityEngine;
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

    public void RestartGame()
    {
    }

    public void BackToMainMenu()
    {
    }
}
