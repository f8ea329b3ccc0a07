using UnityEngine;

/// <summary>
/// Sits on each level's map, so GamePlay can find the point the player walks to on winning.
/// </summary>
public class MapManager : MonoBehaviour
{
    public static MapManager instance;
    public Transform winTarget;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
}
