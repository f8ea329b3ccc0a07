/*
 * Forwards Unity's OnGUI callback to the Reporter component on this GameObject, found once in
 * Awake.
 */
using UnityEngine;
public class ReporterGUI : MonoBehaviour {
    private Reporter reporter;
    private void Awake()
    {
        reporter = gameObject.GetComponent<Reporter>();
    }
    private void OnGUI()
    {
        reporter.OnGUIDraw();
    }
}
