/*
 * Turns game events into outgoing messages: each public method pairs a NetworkToken with a text
 * payload, or null, and passes it to the Encoder component on the object found by name at Start.
 * Deck syncs split card names into numbered chunks, and player lists are joined with spaces.
 * StartGame also records the sent seed and the host role on GameLogic.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

public class MessageOutHandler : MonoBehaviour
{
    /// <summary>
    /// Public, but Start replaces any assigned value with the scene lookup.
    /// </summary>
    public GameObject encoder;
    [SerializeField]
    public GameObject gameLogic;

    void Start()
    {
        encoder = GameObject.Find("Encoder");
    }

    public void NextTurn()
    {
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.NextTurn, null);
    }

    public void StartGame()
    {
        // The seed goes with the message, so both programs shuffle the action deck alike.
        int seed = Random.Range(0, int.MaxValue);
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.StartGame, seed.ToString());
        // Only the side that calls StartGame is marked as host, and it keeps the same seed it
        // sent.
        gameLogic.GetComponent<GameLogic>().wasHost = true;
        gameLogic.GetComponent<GameLogic>().actionDeckSeed = seed;
    }

    public void SyncNobleDeck(Deck nd) //game start
    {
        int deckSize = nd.transform.childCount;
        int currentDeckIndex = 0;
        // Each chunk starts with "0 " and its chunk number, then each name followed by a space.
        string cardOrder = "0 " + currentDeckIndex + " ";
        for (int i = 0; i < deckSize; i++)
        {
            Transform card = nd.transform.GetChild(i);
            cardOrder += card.name + " ";
            // Chunk 0 carries indices 0 to 10, and later chunks carry ten names each. With 12
            // cards, i = 10 sends 11 names and i = 11 sends "0 1 <name> &". With 11 cards, index
            // 10 is the last, so a single chunk ends in '&'.
            if (i != 0 && i % 10 == 0 && i != deckSize - 1)
            {
                encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.SyncDeck, cardOrder);
                currentDeckIndex++;
                cardOrder = "0 " + currentDeckIndex + " ";
            }
            if (i == deckSize - 1)
            {
                cardOrder += '&';
                encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.SyncDeck, cardOrder);
            }
        }
        // Logs only the last chunk built. An empty deck sends nothing and logs "0 0 ".
        Debug.Log(cardOrder);
    }

    /// <summary>
    /// Sends the action deck in the same chunked form with a "1 " header and "&amp;&amp;" at the
    /// end. This loop has no last-card check, so when the final index is a multiple of 10 that card
    /// goes in a full chunk, and a last chunk holds only its header and "&amp;&amp;".
    /// </summary>
    public void SyncActionDeck(Deck ad) //game start
    {
        int deckSize = ad.transform.childCount;
        int currentDeckIndex = 0;
        string cardOrder = "1 " + currentDeckIndex + " ";
        for (int i = 0; i < deckSize; i++)
        {
            Transform card = ad.transform.GetChild(i);
            cardOrder += card.name + " ";
            // As in SyncNobleDeck, the first chunk holds indices 0 to 10, and later ones ten names
            // each.
            if (i != 0 && i % 10 == 0)
            {
                encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.SyncDeck, cardOrder);
                currentDeckIndex++;
                cardOrder = "1 " + currentDeckIndex + " ";
            }
            if (i == deckSize - 1)
            {
                cardOrder += "&&";
                encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.SyncDeck, cardOrder);
            }
        }
    }

    public void NextDay()
    {
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.NextDay, null);
    }

    public void SetTurnOrder(Queue<string> players) //game start
    {
        string playerList = string.Empty;
        // Each name gets a trailing space, and an empty queue sends an empty string.
        foreach (string player in players)
        {
            playerList += player + " ";
        }
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.PlayerQueueOrder, playerList);
    }

    public void PlayerJoin(string joinPlayer)
    {
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.PlayerJoin, joinPlayer);
    }

    public void PlayerLeave(string leavePlayer)
    {
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.PlayerLeave, leavePlayer);
    }

    public void SyncPlayerQueue(Queue<string> playerQueue)
    {
        Debug.Log("SyncPlayerQueue");
        // Needs at least one player, since Dequeue on an empty queue throws. The loop leaves the
        // caller's queue empty, and names get no trailing space.
        string playerOrder = playerQueue.Dequeue();
        while (playerQueue.Count > 0)
        {
            playerOrder += " " + playerQueue.Dequeue();
        }
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.SyncPlayerQueue, playerOrder);
    }

    public void KillNextNoble()
    {
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.KilledNextNoble, null);
    }

    public void DrewAction()
    {
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.DrewAction, null);
    }

    public void DiscardedAction(int handIndex)
    {
        encoder.GetComponent<Encoder>().EncodeAndSendOut(NetworkToken.DiscardedAction, handIndex.ToString());
    }

    public void PlayedAction(string playedAction, string args = null)
    {
        // A null args still adds the space, so a play with no args sends the name and a trailing
        // space.
        string message = playedAction + " " + args;

        Encoder encoder = this.encoder.GetComponent<Encoder>();
        encoder.EncodeAndSendOut(NetworkToken.PlayedAction, message);
    }

    public void SendChat(string message)
    {
        // For example, myName "P1" and message "hi" give "P1&& hi".
        message = gameLogic.GetComponent<GameLogic>().myName + "&& " + message;
        Encoder encoder = this.encoder.GetComponent<Encoder>();
        encoder.EncodeAndSendOut(NetworkToken.SendChat, message);
    }
}
