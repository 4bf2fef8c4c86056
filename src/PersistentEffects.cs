using UnityEngine;
using UnityEngine.UI;

public class PersistentEffects : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Every child must carry a Button or this throws.
    /// </summary>
    public void HighlightAll()
    {
      foreach (Transform child in transform)
      {
        child.transform.GetComponent<Button>().interactable = true;
      }
    }

    public void UnhighlightAll()
		{
      foreach (Transform child in transform)
      {
        child.transform.GetComponent<Button>().interactable = false;
      }
		}
}
