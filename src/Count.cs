using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Count has no collect effect and is worth 2 points.
/// </summary>
public class Count : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Count";
        cardColor = GenericNoble.Color.purple;
        pointValue = 2;
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
    }
}
