using UnityEngine;

public class ScorePile : MonoBehaviour 
{
	[SerializeField]
	protected GameObject Card;
	
	/// <summary>
	/// Add the Noble's point value to the score.
	/// </summary>
	public int CalculateScore()
	{
		int score = 0;
		foreach (Transform tf in transform) 
		{
			score += tf.GetComponent<GenericNoble>().pointValue;
		}
		return score;
	}

	/// <summary>
	/// Returns the card without removing it. A negative index gives null, and an index at or past
	/// the end throws.
	/// </summary>
	public GameObject TakeCardAt(int index)
	{
		if (index >= 0)
		{
			GameObject card = transform.GetChild(index).gameObject;
			return card;
		} else {
			return null;
		}
	}

}
