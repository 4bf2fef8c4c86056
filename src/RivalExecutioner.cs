/*
 * Green noble worth 1 point; collecting it also moves the top noble of the noble deck into the
 * collector's score pile, the player's on the collecting board and the opponent's on the other.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

public class RivalExecutioner : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Rival Executioner";
        cardColor = GenericNoble.Color.green;
        pointValue = 1;
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        boardReferences = GameObject.Find("BoardReferences");
    }

    public override void Collect()
    {
        GameObject noble = boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().GiveTopNoble();
        // An empty noble deck gives nothing.
        if (noble == null)
        {
            return;
        }
        noble.transform.SetParent(boardReferences.GetComponent<BoardReferences>().playerScorePile.transform);
        // The first child is where Missed takes the newest noble from, so this one would be the
        // next to go back in line.
        noble.transform.SetAsFirstSibling();
    }

    public override void Collected()
    {
        GameObject noble = boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().GiveTopNoble();
        if (noble == null)
        {
            return;
        }
        noble.transform.SetParent(boardReferences.GetComponent<BoardReferences>().oppScorePile.transform);
        noble.transform.SetAsFirstSibling();
    }

}
