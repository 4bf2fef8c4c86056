/*
 * Each GUI pass lays out an empty scroll view with its vertical bar always shown, sized from the
 * screen: at 1600×900, width 300 and height 380 - 36 = 344.
 */
using UnityEngine;
using UnityEngine.UI;

public class SizeScrollBars : MonoBehaviour
{
    private void Start()
    {
        Debug.Log("Hello");
    }
    private void OnGUI()
    {
        float width = Screen.width * 30 / 160;
        float height = Screen.width * 38 / 160 - Screen.height / 25;
        GUILayout.BeginScrollView(
        Vector2.zero,
        false,
        true,
        GUILayout.Width(width),
        GUILayout.Height(height));
        GUILayout.EndScrollView();
    }
}
