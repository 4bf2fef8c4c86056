using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TheClown : GenericNoble
{
    private void Start()
    {
        base.name = "The Clown";
        cardColor = Color.grey;
        // Counts minus two toward its owner's score unless an IndifferentPublic effect applies,
        // which scores every grey noble as one.
        pointValue = -2;

        gameObject.GetComponent<Button>().onClick.AddListener(() => { AddToCardArgs(); });
    }

    /// <summary>
    /// Left empty so that clicking this card never collects it.
    /// </summary>
    public override void Collect()
    {
        // Do Nothing on click
    }

    // Update is called once per frame
    void Update()
    {

    }
}
