using System.Collections.Generic;
using UnityEngine;

public class QueueBackHalf : MonoBehaviour
{
    /// <summary>
    /// Nothing in QueueBH is read by NobleQueue, which goes by child order.
    /// </summary>
    public List<GameObject> QueueBH;  // index 0 is the front

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
