using UnityEngine;

/// <summary>
/// Marks the HUD blood image: DinoAi plays its Animation on a bite and lookAtdino fills its Image
/// as the health bar.
/// </summary>
public class bloodFind : MonoBehaviour
{
}
