using UnityEngine;

/// <summary>
/// Scoring comes from ScorePile. The empty Start and Update hide nothing in the base class.
/// </summary>
public class OpponentScorePile : ScorePile 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}	
}
