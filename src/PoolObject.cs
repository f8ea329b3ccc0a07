using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses effect objects, so a shot or a broken block does not make a new one each time.
/// </summary>
public class PoolObject : MonoBehaviour
{
    public static PoolObject instance;
    // One prefab per SpeciesEffect, in the enum's order.
    public List<GameObject> effects;
    private List<GameObject> pool = new List<GameObject>();
    // kinds[i] is the SpeciesEffect that pool[i] was made from.
    private List<SpeciesEffect> kinds = new List<SpeciesEffect>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// The object comes back inactive; the caller places it and turns it on.
    /// </summary>
    public GameObject GetObject(SpeciesEffect species)
    {
        for (int i = 0; i < pool.Count; i++)
        {
            // A destroyed object reads as null and is passed over; an active one is still in use.
            if (pool[i] != null && !pool[i].activeSelf && kinds[i] == species)
            {
                return pool[i];
            }
        }
        GameObject obj = Instantiate(effects[(int)species]);
        obj.SetActive(false);
        pool.Add(obj);
        kinds.Add(species);
        return obj;
    }
}
