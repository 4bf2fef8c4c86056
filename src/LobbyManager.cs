/*
 * Lobby panel. The setters store address, port, name and host flag, and OnEnable shows them, so
 * they have to be set before the panel is activated. Each activation adds the local name to the
 * list and makes the start button clickable only for the host; UpdateLobby replaces the list with
 * the given queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LobbyManager : MonoBehaviour
{
    [SerializeField] private GameObject ipAddressHolder;
    [SerializeField] private GameObject ipHiderHolder;
    [SerializeField] private GameObject portHolder;
    [SerializeField] private GameObject playerListHolder;
    [SerializeField] private GameObject encoderHolder;
    [SerializeField] private GameObject gameStartHolder;
    private string name;
    private bool isHost;
    /// <summary>
    /// Shown as is if OnEnable runs before IpAddress is set; the port likewise shows -1.
    /// </summary>
    private string ipAddress = "ERROR";
    private int port = -1;

    public string IpAddress
    {
        set {
            this.ipAddress = value;
        }
    }

    public int Port
    {
        set {
            this.port = value;
        }
    }

    public string Name
    {
        set {
            this.name = value;
        }
    }

    public bool IsHost
    {
        set {
            this.isHost = value;
        }
    }

    private void OnEnable()
    {
        ipAddressHolder.GetComponent<Text>().text = this.ipAddress;
        // The hide-address toggle starts off each time the panel opens.
        ipHiderHolder.GetComponent<Toggle>().isOn = false;
        portHolder.GetComponent<Text>().text = this.port.ToString();
        playerListHolder.GetComponent<PlayerListManager>().AddPlayer(name);

        if (isHost) {
            gameStartHolder.GetComponent<Button>().interactable = true;
        }
        else {
            gameStartHolder.GetComponent<Button>().interactable = false;
        }
    }
 
    void OnDisable()
    {
    }

    public void UpdateLobby(Queue<string> players)
    {
        PlayerListManager listManager = playerListHolder.GetComponent<PlayerListManager>();
        listManager.UpdatePlayers(players);
    }
}
