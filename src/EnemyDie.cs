/*
 * Plain component holding four public serialized fields and no behaviour.
 */
using UnityEngine;

public class EnemyDie : MonoBehaviour
{
    public GameObject parent;
    public SpeciesEnemy speciesEnemy;
    public int enemyNumber;
    public bool checkDie;
}
