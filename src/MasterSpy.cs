/*
 * Red noble worth 4 points that moves itself to the last place of the noble queue, checked each
 * frame in Update.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

public class MasterSpy : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Master Spy";
        cardColor = GenericNoble.Color.red;
        pointValue = 4;
        gameLogic = GameObject.Find("GameLogic");
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        boardReferences = GameObject.Find("BoardReferences");
    }

    void Update()
    {
        // Cards sit one level below the queue object; the move happens only on frames where
        // GameLogic's hasPlayedAction is set, and repeats while it stays set, so with five nobles
        // it goes to index 4.
        if (this.transform.parent.parent == boardReferences.GetComponent<BoardReferences>().nobleQueue.transform && gameLogic.GetComponent<GameLogic>().hasPlayedAction)
        {
            NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
            int masterIdx = nobleQueue.GetOverallIndex(this.gameObject);
            nobleQueue.MoveNobleFromTo(masterIdx, nobleQueue.GetNobleCount() - 1);
        }
    }

}
