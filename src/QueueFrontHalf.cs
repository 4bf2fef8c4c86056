using System.Collections.Generic;
using UnityEngine;

public class QueueFrontHalf : MonoBehaviour
{
    /// <summary>
    /// Nothing in QueueFH is read by NobleQueue, which goes by child order.
    /// </summary>
    public List<GameObject> QueueFH;  // front of the queue, index of 0

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
