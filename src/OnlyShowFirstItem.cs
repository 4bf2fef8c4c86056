using UnityEngine;

public class OnlyShowFirstItem : MonoBehaviour {

	/// <summary>
	/// Runs every frame, so any card added later is hidden again unless it is first.
	/// </summary>
	void Update()
    {
        int totalChildren = this.transform.childCount;

        if (totalChildren >= 1)
        {
            this.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
        }

        for (int i = 1; i < totalChildren; i++)
        {
            this.transform.GetChild(i).transform.localScale = new Vector3(0, 0, 0);
        }
    }
}
