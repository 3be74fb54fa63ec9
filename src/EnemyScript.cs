/*
 * Holds only an enemy's hit points, set by whoever adds it.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public float hp;
}
