using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Palace Guard has no collect effect and is worth 0 points.
/// </summary>
public class PalaceGuard : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Palace Guard";
        cardColor = GenericNoble.Color.red;
        pointValue = 0;
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
    }

}
