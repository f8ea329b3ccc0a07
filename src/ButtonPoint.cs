using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the button at full alpha while pressed and half alpha after release.
/// </summary>
public class ButtonPoint : MonoBehaviour
{
    Image image;

    Color m_color;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        // Keeps the starting colour so only alpha changes on press and release.
        m_color = GetComponent<Image>().color;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Press()
    {
        m_color.a = 1f;
        image.color = m_color;
    }

    public void EndPress()
    {
        m_color.a = 0.5f;
        image.color = m_color;
    }
}
