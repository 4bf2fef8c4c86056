/*
 * Purple noble worth 2 points; collecting it kills one more noble for the same player, as Collect
 * calls PlayerKillNoble on the collecting board and Collected calls OpponentKillNoble on the
 * other.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

public class FastNoble : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Fast Noble";
        cardColor = GenericNoble.Color.purple;
        pointValue = 2;
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        // Collect and Collected need this reference, and this Start replaces the base one, which
        // would have set it.
        boardReferences = GameObject.Find("BoardReferences");
    }

    public override void Collect()
    {
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().PlayerKillNoble();
    }

    public override void Collected()
    {
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().OpponentKillNoble();
    }

}
