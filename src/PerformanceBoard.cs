using UnityEngine;

/// <summary>
/// The board showing a car's performance, handed to the suspension items.
/// </summary>
public class PerformanceBoard : MonoBehaviour
{
}
