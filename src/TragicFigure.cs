using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TragicFigure : GenericNoble
{
    private void Start()
    {
        base.name = "Tragic Figure";
        cardColor = Color.grey;
        // Worth zero, but a grey card, so a Tragic Hero in the same pile still takes one point off
        // for it.
        pointValue = 0;

        gameObject.GetComponent<Button>().onClick.AddListener(() => { AddToCardArgs(); });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
