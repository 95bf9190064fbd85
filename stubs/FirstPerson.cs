// Stand-in for the first-person asset's player and hit-point components: they only hold hit points.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
}

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100;
}
