using UnityEngine;

public class DontDestroyAttachedTo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive across scene loads; it only takes effect once Start has run.
        DontDestroyOnLoad(this.gameObject);
    }
}
