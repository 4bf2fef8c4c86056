/*
 * Recomputes every frame whether the local player may play an action card, and publishes the
 * result and its inputs as public fields for other scripts such as the end-turn button. Play is
 * allowed only when it is this player's turn, no card is collecting arguments, no action has been
 * played this turn, and the front noble is not the Unpopular Judge.
 */
using UnityEngine;
using UnityEngine.UI;

internal class CanPlayActions : MonoBehaviour
{
    public GameObject gameLogic;
    public BoardReferences boardReferences;
    public bool canPlay;
    public bool currentlyTakingArgs;
    public string currentPlayer;
    public string myName;
    public bool myNameIsCurrentPlayer;
    public int playerCount;
    public bool unpopularJudge;
    public string frontNoble;

    // Start is called before the first frame update
    private void Start()
    {
        gameLogic = GameObject.Find("GameLogic");
        boardReferences = GameObject.Find("BoardReferences").GetComponent<BoardReferences>();
    }

    // Update is called once per frame
    private void Update()
    {
        myName = gameLogic.GetComponent<GameLogic>().myName;
        playerCount = gameLogic.GetComponent<GameLogic>().players.Count;
        // With two players the front of the queue is the current player; with any other count the
        // local player is always treated as current.
        if (playerCount == 2)
        {
            currentPlayer = gameLogic.GetComponent<GameLogic>().players.Peek();
        }
        else
        {
            currentPlayer = myName;
        }
        myNameIsCurrentPlayer = (myName == currentPlayer);

        canPlay = myNameIsCurrentPlayer;

        if (canPlay)
        {
            canPlay = !currentlyTakingArgs;
        }

        if (canPlay)
        {
            canPlay = !gameLogic.GetComponent<GameLogic>().hasPlayedAction;
        }

        if (boardReferences.nobleQueue.GetComponent<NobleQueue>().GetNobleCount() > 0)
        {
            // The count check above keeps these GetChild calls off an empty line; the name read is
            // that of the first child's first child.
            frontNoble = boardReferences.nobleQueue.transform.GetChild(0).GetChild(0).name;
            unpopularJudge = boardReferences.nobleQueue.transform.GetChild(0).GetChild(0).name == "Unpopular Judge";
            if (canPlay)
            {
                canPlay = !unpopularJudge;
            }
        }
    }
}
