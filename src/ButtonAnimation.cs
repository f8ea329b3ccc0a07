using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scales the button to 110% while the pointer is over it.
/// </summary>
public class ButtonAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnButtonEnter()
    {
        transform.localScale = new Vector3(1.1f, 1.1f, 1f);
    }
    public void OnButtonExit()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
