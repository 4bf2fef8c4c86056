/*
 * Builds the lobby's list of names, one prefab entry per player, whose first child holds the name
 * text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerListManager : MonoBehaviour
{
    [SerializeField] private GameObject playerEntryPrefab;
    private const short PLAYER_NAME_HOLDER = 0;

    public void AddPlayer(string name)
    {
        GameObject playerEntry = Instantiate(playerEntryPrefab, transform);
        playerEntry.transform.GetChild(PLAYER_NAME_HOLDER).GetComponent<UnityEngine.UI.Text>().text = name;
    }

    /// <summary>
    /// Consumes the queue, leaving it empty, so callers pass a copy.
    /// </summary>
    public void UpdatePlayers(Queue<string> newPlayerQueue)
    {
        // Destroy is deferred to the end of the frame, so old entries still count as children
        // until then.
        ClearPlayers();
        while (newPlayerQueue.Count > 0) {
            string name = newPlayerQueue.Dequeue();
            AddPlayer(name);
        }
    }

    public void ClearPlayers()
    {
        for (int i = transform.childCount - 1; i >= 0; i--) {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
}
