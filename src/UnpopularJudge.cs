/*
 * Green noble worth 2; while it heads the line, CanPlayActions blocks action cards by matching
 * this name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UnpopularJudge : GenericNoble
{
    private void Start()
    {
        base.name = "Unpopular Judge";
        cardColor = GenericNoble.Color.green;
        pointValue = 2;

        gameObject.GetComponent<Button>().onClick.AddListener(() => { AddToCardArgs(); });
    }
}
