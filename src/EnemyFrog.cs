using UnityEngine;

/// <summary>
/// Marks a frog; it has no behaviour of its own.
/// </summary>
public class EnemyFrog : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
