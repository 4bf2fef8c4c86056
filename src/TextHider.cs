/*
 * Masks a Text with a Toggle: when on, it saves the text and replaces it with one '*' per
 * character; when off, it restores the saved copy.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextHider : MonoBehaviour {
	// Use this for initialization
	[SerializeField]
	private GameObject textToHideHolder;
	/// <summary>
	/// Holds the unmasked text between toggling on and off.
	/// </summary>
	private string tempHolder = string.Empty;
	void Start () {
		GetComponent<Toggle>().onValueChanged.AddListener (isOn => {
			ShowHideText();
		});
	}
	void ShowHideText(){
		var textObj = textToHideHolder.GetComponent<Text> ();
		if (GetComponent<Toggle> ().isOn) {
			tempHolder = textObj.text;
			textObj.text = string.Empty;
			for (int i = 0; i < tempHolder.Length; i++) {
				textObj.text += "*";
			}
		} else {
			textObj.text = tempHolder;
		}
	}
}
