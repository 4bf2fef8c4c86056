/*
 * Applies decoded network messages from Encoder to the local game. Each method forwards to
 * GameLogic, to a board component (deck, noble queue or hand), or to the chat box. Only the
 * players queue in GameLogic is changed here directly: NextTurn rotates it, and PlayerLeave
 * rebuilds it through SyncPlayerQueue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MessageInHandler : MonoBehaviour
{
	[SerializeField]
	public GameObject boardReferences;
	[SerializeField]
	public GameObject gameLogic;
	public GameObject chatBox;

	public string arg1;
	public string arg2;
	public string cardName;

	public void NextTurn(){
		Queue<string> players = gameLogic.GetComponent<GameLogic> ().players;
		// Moves the current player to the back: [A, B, C] becomes [B, C, A].
		players.Enqueue (players.Dequeue ());
		gameLogic.GetComponent<GameLogic> ().hasPlayedAction = false;
		OpponentDisplay opponentDisplay = gameLogic.GetComponent<GameLogic> ().opponentDisplay.GetComponent<OpponentDisplay> ();
		gameLogic.GetComponent<GameLogic> ().UpdateOpponentCards ();
		opponentDisplay.SetScore (gameLogic.GetComponent<GameLogic> ().CalculateOpponentScore ());
	}
	
	public void StartGame(int seed){
		// LoadScene finishes on the next frame, so the two fields below are set before the Board
		// scene is running.
		SceneManager.LoadScene ("Board", LoadSceneMode.Single);
		gameLogic.GetComponent<GameLogic>().wasHost = false;
		gameLogic.GetComponent<GameLogic>().actionDeckSeed = seed;
		
	}
	
	public void SyncNobleDeck(string[] cardNames){
		// An empty array makes this index throw.
		cardName = cardNames[0];
		foreach(string s in cardNames)
			Debug.Log(s);
		boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().SetDeckOrder(cardNames);
	}

	public void SyncActionDeck(string[] cardNames){
		cardName = cardNames[0];
		boardReferences.GetComponent<BoardReferences>().actionDeck.GetComponent<ActionDeck>().SetDeckOrder(cardNames);
	}
	
	public void NextDay(){
		gameLogic.GetComponent<GameLogic>().EndDay();
	}
	
	public void SetTurnOrder(Queue<string> players){
		gameLogic.GetComponent<GameLogic>().players = players;
	}
	
	public void PlayerJoin(string joinPlayer)
	{
		Debug.Log ("msgin: " + joinPlayer);
		gameLogic.GetComponent<GameLogic> ().AcceptNewPlayer (joinPlayer);
	}
	
	public void PlayerLeave(string leavePlayer)
	{
		// The rest of the players, through the queue sync that also updates the lobby.
		List<string> players = new List<string> (gameLogic.GetComponent<GameLogic> ().players);
		// Removes only the first matching name; an unknown name leaves the list unchanged.
		players.Remove (leavePlayer);
		gameLogic.GetComponent<GameLogic> ().SyncPlayerQueue (players.ToArray ());
	}
	
	public void SyncPlayerQueue(string[] queueOfPlayers)
	{
		gameLogic.GetComponent<GameLogic> ().SyncPlayerQueue (queueOfPlayers);
	}
	
	public void KillNextNoble()
	{
		boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().OpponentKillNoble();
		// The kill comes after NextTurn, so the panel shows the score the passed turn ended with.
		gameLogic.GetComponent<GameLogic>().opponentDisplay.GetComponent<OpponentDisplay>().SetScore(gameLogic.GetComponent<GameLogic>().CalculateOpponentScore());
	}
	
	public void DrewAction()
	{
		boardReferences.GetComponent<BoardReferences>().actionDeck.GetComponent<ActionDeck>().OpponentDraw();
		gameLogic.GetComponent<GameLogic>().UpdateOpponentCards();
	}
	
	public void DiscardedAction(int handIndex)
	{
		boardReferences.GetComponent<BoardReferences>().oppHand.GetComponent<Hand>().DiscardNonRandom(handIndex);
		gameLogic.GetComponent<GameLogic>().UpdateOpponentCards();
	}
	
	public void PlayedAction(string playedAction, string[] args)
	{
		// The opponent's play counts as played for this turn, as on its own board.
		gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
		Debug.Log ("playedAction: " + playedAction);
		// If no object has this name, Find returns null and the next line throws.
		GameObject playedCard = GameObject.Find(playedAction);
		Debug.Log ("Object: " + playedCard.name);
		// One trailing digit is dropped to get the component type name, so object "Card2" is
		// searched for component "Card", and "Card12" for "Card1".
		if(int.TryParse(playedAction[playedAction.Length - 1].ToString(), out _))
		{
			playedAction = playedAction.Substring(0, playedAction.Length - 1);
		}
		GenericAction action = (GenericAction)playedCard.GetComponent(playedAction);
		action.ActionPlayed (args);
		gameLogic.GetComponent<GameLogic>().UpdateOpponentCards();
	}

	public void ChatSent(string player, string message)
	{
		chatBox.GetComponent<ChatBox>().DisplayNewChat(player, message);
	}
}
