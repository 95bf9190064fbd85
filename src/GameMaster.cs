/*
 * Holds the enemy count, which Scenes.Map sets to 1 and Show prints.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour
{
    public int totalEnemy;
}
