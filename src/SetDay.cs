using UnityEngine;
using UnityEngine.UI;

public class SetDay : MonoBehaviour
{
    public GameLogic gameLogic;

    // Start is called before the first frame update
    private void Start()
    {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
    }

    public void SetTheDay(int day)
    {
        // Shows the day out of three; GameLogic.EndDay ends the game once day 3 finishes.
        GetComponent<Text>().text = day.ToString() + " / 3";
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
