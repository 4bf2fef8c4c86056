using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TragicFigure : GenericNoble
{
    private void Start()
    {
        base.name = "Tragic Figure";
        cardColor = Color.grey;
        // Worth zero, but a grey card, and the score rules take one point off for each grey noble
        // in its pile.
        pointValue = 0;

        gameObject.GetComponent<Button>().onClick.AddListener(() => { AddToCardArgs(); });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
