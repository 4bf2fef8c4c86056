// Stand-in for the Unity scene "Menu" (build index 0; no .unity file is written): the objects the
// scripts look up or reach through inspector fields, with the values the editor's scene holds.
using UnityEngine;
using UnityEngine.UI;
using static Scenes.SceneData;

namespace Scenes
{
    public static class Menu
    {
        public static void Build()
        {
            GameObject gameLogic = Make("GameLogic", null, typeof(GameLogic), typeof(DontDestroyAttachedTo));
            GameObject encoder = Make("Encoder", null, typeof(Encoder), typeof(DontDestroyAttachedTo));
            GameObject messageIn = Make("MessageInHandler", null, typeof(MessageInHandler), typeof(DontDestroyAttachedTo));
            GameObject messageOut = Make("MessageOutHandler", null, typeof(MessageOutHandler), typeof(DontDestroyAttachedTo));

            GameObject mainMenu = Make("MainMenu", null);
            GameObject hostMenu = Inactive(Make("HostMenu", null));
            GameObject joinMenu = Inactive(Make("JoinMenu", null));
            GameObject lobby = Inactive(Make("Lobby", null, typeof(LobbyManager)));
            GameObject connectionLost = Inactive(Make("ConnectionLostReport", null));

            Set(gameLogic, typeof(GameLogic), "messageOutHolder", messageOut);
            Set(gameLogic, typeof(GameLogic), "lobby", lobby);
            Set(encoder, typeof(Encoder), "messageInHandler", messageIn);
            Set(encoder, typeof(Encoder), "gameLogic", gameLogic);
            Set(messageIn, typeof(MessageInHandler), "gameLogic", gameLogic);
            Set(messageOut, typeof(MessageOutHandler), "gameLogic", gameLogic);

            MenuButton("HostMenuButton", mainMenu, hostMenu);
            MenuButton("JoinMenuButton", mainMenu, joinMenu);
            Make("QuitButton", mainMenu, typeof(Button), typeof(QuitGame));

            GameObject hostName = Make("HostNameField", hostMenu, typeof(InputField));
            GameObject host = Make("HostButton", hostMenu, typeof(Button), typeof(HostingSetup));
            Set(host, typeof(HostingSetup), "encoderHolder", encoder);
            Set(host, typeof(HostingSetup), "hostNameHolder", hostName);
            Set(host, typeof(HostingSetup), "lobbyHolder", lobby);
            Set(host, typeof(HostingSetup), "myMenu", hostMenu);
            Set(host, typeof(HostingSetup), "connectionLostPage", connectionLost);
            Set(host, typeof(HostingSetup), "gameLogicHolder", gameLogic);
            MenuButton("HostBackButton", hostMenu, mainMenu);

            GameObject joinName = Make("JoinNameField", joinMenu, typeof(InputField));
            GameObject address = Make("AddressField", joinMenu, typeof(InputField));
            GameObject port = Make("PortField", joinMenu, typeof(InputField));
            GameObject join = Make("JoinButton", joinMenu, typeof(Button), typeof(ClientSetup));
            Set(join, typeof(ClientSetup), "encoderHolder", encoder);
            Set(join, typeof(ClientSetup), "nameHolder", joinName);
            Set(join, typeof(ClientSetup), "IPAddressHolder", address);
            Set(join, typeof(ClientSetup), "portHolder", port);
            Set(join, typeof(ClientSetup), "connectionLostPage", connectionLost);
            Set(join, typeof(ClientSetup), "messageOutHolder", messageOut);
            Set(join, typeof(ClientSetup), "lobby", lobby);
            Set(join, typeof(ClientSetup), "gameLogic", gameLogic);
            MenuButton("JoinBackButton", joinMenu, mainMenu);

            GameObject addressText = Make("AddressText", lobby, typeof(Text));
            GameObject hider = Make("HideAddressToggle", lobby, typeof(Toggle), typeof(TextHider));
            Set(hider, typeof(TextHider), "textToHideHolder", addressText);
            GameObject portText = Make("PortText", lobby, typeof(Text));
            GameObject playerList = Make("PlayerList", lobby, typeof(PlayerListManager));
            GameObject entry = FrameDriver.AsPrefab(Make("PlayerEntry", null));
            Make("PlayerName", entry, typeof(Text));
            Set(playerList, typeof(PlayerListManager), "playerEntryPrefab", entry);
            GameObject start = Make("StartButton", lobby, typeof(Button), typeof(GameStarter));
            Set(start, typeof(GameStarter), "boardName", "Board");
            Set(start, typeof(GameStarter), "messageOutHolder", messageOut);
            GameObject back = Make("LobbyBackButton", lobby, typeof(Button), typeof(SwitchToMainMenu));
            Set(back, typeof(SwitchToMainMenu), "menuToOpen", mainMenu);
            Set(back, typeof(SwitchToMainMenu), "playerListHolder", playerList);
            Set(lobby, typeof(LobbyManager), "ipAddressHolder", addressText);
            Set(lobby, typeof(LobbyManager), "ipHiderHolder", hider);
            Set(lobby, typeof(LobbyManager), "portHolder", portText);
            Set(lobby, typeof(LobbyManager), "playerListHolder", playerList);
            Set(lobby, typeof(LobbyManager), "encoderHolder", encoder);
            Set(lobby, typeof(LobbyManager), "gameStartHolder", start);

            Label("ConnectionLostText", connectionLost, "Connection lost");
            GameObject dealer = Make("ConnectionLostButton", connectionLost, typeof(Button), typeof(LobbyErrorDisconnectDealer));
            Set(dealer, typeof(LobbyErrorDisconnectDealer), "menusToClose", new[] { lobby, hostMenu, joinMenu, connectionLost });
            Set(dealer, typeof(LobbyErrorDisconnectDealer), "fallBackMenu", mainMenu);
        }

        private static void MenuButton(string name, GameObject menu, GameObject menuToOpen)
        {
            GameObject button = Make(name, menu, typeof(Button), typeof(SwitchToMenuConnected));
            Set(button, typeof(SwitchToMenuConnected), "menuToOpen", menuToOpen);
        }
    }
}
