/*
 * Lobby start button: tells the other program to start through MessageOutHandler, then loads the
 * board scene named in boardName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStarter : MonoBehaviour
{
    [SerializeField] private string boardName;
    [SerializeField] private GameObject messageOutHolder;

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => { MoveToBoardScene(); });
    }

    private void MoveToBoardScene()
    {
        messageOutHolder.GetComponent<MessageOutHandler>().StartGame();
        SceneManager.LoadScene(boardName);
    }
}
